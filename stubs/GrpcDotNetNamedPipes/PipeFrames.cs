/*
 * Stand-in for the named-pipe gRPC transport library, which isn't available here.
 * The wire format shared by NamedPipeServer and NamedPipeChannel: one call per connection, each
 * side sends one frame (a little-endian int32 length, then the body).
 * Request body: method full name, deadline (UTC ticks), headers, payload.
 * Reply body: status code, status detail, payload.
 * Payloads go through the marshallers' contextual form, the one generated code fills in.
 */
using System;
using System.Buffers;
using System.Buffers.Binary;
using System.IO;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Grpc.Core;

namespace ZaltaVan.Core.External.GrpcDotNetNamedPipes
{
    internal static class PipeFrames
    {
        public static async Task WriteAsync(Stream pipe, Action<BinaryWriter> writeBody, CancellationToken token)
        {
            var body = new MemoryStream();
            using (var writer = new BinaryWriter(body))
            {
                writer.Write(0);
                writeBody(writer);
            }

            var frame = body.ToArray();
            BinaryPrimitives.WriteInt32LittleEndian(frame, frame.Length - 4);
            await pipe.WriteAsync(frame, token).ConfigureAwait(false);
            await pipe.FlushAsync(token).ConfigureAwait(false);
        }

        public static async Task<BinaryReader> ReadAsync(Stream pipe, CancellationToken token)
        {
            var length = new byte[4];
            await pipe.ReadExactlyAsync(length, token).ConfigureAwait(false);
            var body = new byte[BinaryPrimitives.ReadInt32LittleEndian(length)];
            await pipe.ReadExactlyAsync(body, token).ConfigureAwait(false);
            return new BinaryReader(new MemoryStream(body));
        }

        public static void WriteBytes(this BinaryWriter writer, byte[] bytes)
        {
            writer.Write(bytes.Length);
            writer.Write(bytes);
        }

        public static byte[] ReadBytes(this BinaryReader reader) => reader.ReadBytes(reader.ReadInt32());

        public static void WriteMetadata(this BinaryWriter writer, Metadata metadata)
        {
            writer.Write(metadata?.Count ?? 0);
            foreach (var entry in metadata ?? new Metadata())
            {
                writer.Write(entry.Key);
                writer.WriteBytes(entry.ValueBytes);
            }
        }

        public static Metadata ReadMetadata(this BinaryReader reader)
        {
            var metadata = new Metadata();
            for (var count = reader.ReadInt32(); count > 0; count--)
            {
                var key = reader.ReadString();
                var value = reader.ReadBytes();
                if (key.EndsWith(Metadata.BinaryHeaderSuffix))
                    metadata.Add(key, value);
                else
                    metadata.Add(key, Encoding.ASCII.GetString(value));
            }
            return metadata;
        }

        // Cancels the source when the deadline passes; deadlines beyond a timer's reach never fire.
        public static void CancelAt(this CancellationTokenSource source, DateTime deadline)
        {
            var remaining = deadline - DateTime.UtcNow;
            if (remaining < TimeSpan.FromDays(24))
                source.CancelAfter(remaining > TimeSpan.Zero ? remaining : TimeSpan.Zero);
        }

        public static byte[] Serialize<T>(this Marshaller<T> marshaller, T value)
        {
            var context = new Serialization();
            marshaller.ContextualSerializer(value, context);
            return context.Payload;
        }

        public static T Deserialize<T>(this Marshaller<T> marshaller, byte[] payload) => marshaller.ContextualDeserializer(new Deserialization(payload));

        private sealed class Serialization : SerializationContext
        {
            private readonly ArrayBufferWriter<byte> _buffer = new();

            public byte[] Payload { get; private set; }

            public override void SetPayloadLength(int payloadLength)
            {
            }

            public override IBufferWriter<byte> GetBufferWriter() => _buffer;

            public override void Complete() => Payload = _buffer.WrittenSpan.ToArray();

            public override void Complete(byte[] payload) => Payload = payload;
        }

        private sealed class Deserialization(byte[] payload) : DeserializationContext
        {
            public override int PayloadLength => payload.Length;

            public override byte[] PayloadAsNewBuffer() => (byte[])payload.Clone();

            public override ReadOnlySequence<byte> PayloadAsReadOnlySequence() => new(payload);
        }
    }
}
