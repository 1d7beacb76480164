/*
 * Represents the client hello request as a protobuf message with three fields: a client version
 * string, a client app name string and a protocol version enum. Parser and
 * MergeFrom(CodedInputStream) reach InternalMergeFrom, which fills the fields from encoded tags.
 * WriteTo reaches InternalWriteTo, and CalculateSize must give exactly the byte count that method
 * emits. The two strings use implicit presence, so an empty string counts as absent and is not
 * written. The protocol version records presence in bit 0 of _hasBits0 and reads as
 * ProtocolVersionDefaultValue while that bit is clear.
 */
using System;
using System.Diagnostics;
using Google.Protobuf;
using Google.Protobuf.Reflection;

namespace NorroZa;

[DebuggerDisplay("{ToString(),nq}")]
public sealed class RpcClientHelloRequest : IMessage<RpcClientHelloRequest>, IMessage, IEquatable<RpcClientHelloRequest>, IDeepCloneable<RpcClientHelloRequest>, IBufferMessage
{
    /// <summary>
    /// Stays null until a tag with no matching case arrives; those raw fields are then kept here
    /// and written back after the known fields.
    /// </summary>
    private UnknownFieldSet _unknownFields;
    /// <summary>
    /// Only bit 0 is read or written in this class, and it marks ProtocolVersion as explicitly set.
    /// </summary>
    private int _hasBits0;
    public const int ClientVersionFieldNumber = 1;
    private string clientVersion_ = "";
    public const int ClientAppNameFieldNumber = 2;
    private string clientAppName_ = "";
    public const int ProtocolVersionFieldNumber = 3;
    private ProtocolVersion protocolVersion_;

    /// <summary>
    /// Each parse gets a fresh, empty instance from this factory and merges the input into it.
    /// </summary>
    public static MessageParser<RpcClientHelloRequest> Parser { get; } = new(() => new RpcClientHelloRequest());
    /// <summary>
    /// Index 0 selects this message by its position in the file descriptor's message list, so it
    /// depends on the declaration order in the schema.
    /// </summary>
    public static MessageDescriptor Descriptor => ZaltavanReflection.Descriptor.MessageTypes[0];
    MessageDescriptor IMessage.Descriptor => Descriptor;

    public RpcClientHelloRequest()
    {
    }

    /// <summary>
    /// The presence bits are copied with the values, so a clone gives the same HasProtocolVersion
    /// answer. Strings are immutable and can be shared; the unknown fields are cloned so the copy
    /// owns its own set.
    /// </summary>
    public RpcClientHelloRequest(RpcClientHelloRequest other) : this()
    {
        _hasBits0 = other._hasBits0;
        clientVersion_ = other.clientVersion_;
        clientAppName_ = other.clientAppName_;
        protocolVersion_ = other.protocolVersion_;
        _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
    }

    public RpcClientHelloRequest Clone() => new RpcClientHelloRequest(this);

    /// <summary>
    /// Setters reject null through CheckNotNull, so both strings are never null and the Length
    /// checks below cannot throw.
    /// </summary>
    public string ClientVersion { get => clientVersion_; set => clientVersion_ = ProtoPreconditions.CheckNotNull(value, nameof(value)); }
    public string ClientAppName { get => clientAppName_; set => clientAppName_ = ProtoPreconditions.CheckNotNull(value, nameof(value)); }
    /// <summary>
    /// The getter returns ProtocolCurrent whenever bit 0 is clear, even if protocolVersion_ still
    /// holds an earlier value. Any assignment, including one of ProtocolCurrent, marks the field
    /// present.
    /// </summary>
    public ProtocolVersion ProtocolVersion { get => (_hasBits0 & 1) != 0 ? protocolVersion_ : ProtocolVersionDefaultValue; set { _hasBits0 |= 1; protocolVersion_ = value; } }
    private static readonly ProtocolVersion ProtocolVersionDefaultValue = ProtocolVersion.ProtocolCurrent;

    public bool HasProtocolVersion => (_hasBits0 & 1) != 0;

    public void ClearProtocolVersion()
    {
        // Only the presence bit is cleared; the old value stays in protocolVersion_ but is hidden
        // by the getter and skipped on write.
        _hasBits0 &= ~1;
    }

    public override bool Equals(object other) => Equals(other as RpcClientHelloRequest);

    /// <summary>
    /// Compares through the getters, so an unset protocol version is treated the same as one
    /// holding ProtocolCurrent.
    /// </summary>
    public bool Equals(RpcClientHelloRequest other)
    {
        if (other == null)
            return false;
        if (ReferenceEquals(other, this))
            return true;
        if (ClientVersion != other.ClientVersion)
            return false;
        if (ClientAppName != other.ClientAppName)
            return false;
        if (ProtocolVersion != other.ProtocolVersion)
            return false;
        return Equals(_unknownFields, other._unknownFields);
    }

    /// <summary>
    /// Starts at 1 and XORs in only non-empty strings, a present protocol version and any unknown
    /// fields, so a fresh instance hashes to 1.
    /// </summary>
    public override int GetHashCode()
    {
        int hash = 1;
        if (ClientVersion.Length != 0)
            hash ^= ClientVersion.GetHashCode();
        if (ClientAppName.Length != 0)
            hash ^= ClientAppName.GetHashCode();
        if (HasProtocolVersion)
            hash ^= ProtocolVersion.GetHashCode();
        if (_unknownFields != null)
            hash ^= _unknownFields.GetHashCode();
        return hash;
    }

    public override string ToString() => JsonFormatter.ToDiagnosticString(this);

    /// <summary>
    /// Hands this message to the stream's buffer-based writer, which in turn calls InternalWriteTo.
    /// </summary>
    public void WriteTo(CodedOutputStream output)
    {
        output.WriteRawMessage(this);
    }

    void IBufferMessage.InternalWriteTo(ref WriteContext output)
    {
        // Tag 10 is field 1 with wire type 2 (length-delimited): (1 << 3) | 2. Empty strings are
        // skipped and read back as empty.
        if (ClientVersion.Length != 0)
        {
            output.WriteRawTag(10);
            output.WriteString(ClientVersion);
        }
        if (ClientAppName.Length != 0)
        {
            output.WriteRawTag(18);
            output.WriteString(ClientAppName);
        }
        // Tag 24 is field 3 as a varint: (3 << 3) | 0. Presence decides the write, not the value,
        // so an explicitly set ProtocolCurrent is still sent.
        if (HasProtocolVersion)
        {
            output.WriteRawTag(24);
            output.WriteEnum((int)ProtocolVersion);
        }
        if (_unknownFields != null)
            _unknownFields.WriteTo(ref output);
    }

    /// <summary>
    /// Mirrors InternalWriteTo field for field. For example, ClientVersion "1.2" adds 1 tag byte
    /// plus 1 length byte plus 3 bytes, which is 5.
    /// </summary>
    public int CalculateSize()
    {
        int size = 0;
        if (ClientVersion.Length != 0)
            size += 1 + CodedOutputStream.ComputeStringSize(ClientVersion);
        if (ClientAppName.Length != 0)
            size += 1 + CodedOutputStream.ComputeStringSize(ClientAppName);
        if (HasProtocolVersion)
            size += 1 + CodedOutputStream.ComputeEnumSize((int)ProtocolVersion);
        if (_unknownFields != null)
            size += _unknownFields.CalculateSize();
        return size;
    }

    /// <summary>
    /// Only non-empty strings and a present protocol version overwrite this message, so a merge
    /// cannot reset a field to empty. Unknown fields from both sides are combined.
    /// </summary>
    public void MergeFrom(RpcClientHelloRequest other)
    {
        if (other == null)
            return;
        if (other.ClientVersion.Length != 0)
            ClientVersion = other.ClientVersion;
        if (other.ClientAppName.Length != 0)
            ClientAppName = other.ClientAppName;
        if (other.HasProtocolVersion)
            ProtocolVersion = other.ProtocolVersion;
        _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(CodedInputStream input)
    {
        input.ReadRawMessage(this);
    }

    void IBufferMessage.InternalMergeFrom(ref ParseContext input)
    {
        uint tag;
        // ReadTag returns 0 at the end of the input, which ends the loop.
        while ((tag = input.ReadTag()) != 0)
        {
            // Wire type 4 is an end-group tag; returning here stops at the end of this message
            // when it is embedded as a group.
            if ((tag & 7) == 4)
                return;
            // Cases match the whole tag, so a known field number that arrives with a different
            // wire type falls to default and is kept as an unknown field.
            switch (tag)
            {
                case 10:
                    ClientVersion = input.ReadString();
                    break;
                case 18:
                    ClientAppName = input.ReadString();
                    break;
                case 24:
                    // The int is cast without a range check, so enum numbers with no named member
                    // are kept as they are.
                    ProtocolVersion = (ProtocolVersion)input.ReadEnum();
                    break;
                default:
                    _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                    break;
            }
        }
    }
}
