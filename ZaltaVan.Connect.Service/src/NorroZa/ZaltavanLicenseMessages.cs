/*
 * Defines three protobuf message types for licenses, in the form protoc generates for
 * Google.Protobuf. RpcLicense holds a base license string and a list of overlay strings.
 * RpcEffectiveLicense holds a license id, a Timestamp, a seat count and a metric.
 * RpcLicenseListResponse holds an optional active license id and a list of nested RpcLicense
 * messages, which it reads and writes through RpcLicense.Parser. In each class, WriteTo and
 * MergeFrom(CodedInputStream) pass the message to the stream, and the stream calls back into
 * InternalWriteTo or InternalMergeFrom; CalculateSize must count exactly the bytes InternalWriteTo
 * emits.
 */
using System.CodeDom.Compiler;
using System.Diagnostics;
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.Reflection;
using Google.Protobuf.WellKnownTypes;

namespace NorroZa
{
    /// <summary>
    /// A license made of a base license and its overlays
    /// </summary>
    [DebuggerDisplay("{ToString(),nq}")]
    public sealed class RpcLicense : IMessage<RpcLicense>, IMessage, System.IEquatable<RpcLicense>, IDeepCloneable<RpcLicense>, IBufferMessage
    {
        /// <summary>
        /// Each parse starts from a new empty RpcLicense and merges the wire data into it through
        /// InternalMergeFrom.
        /// </summary>
        private static readonly MessageParser<RpcLicense> _parser = new MessageParser<RpcLicense>(() => new RpcLicense());
        /// <summary>
        /// Tag 18 is (field 2 &lt;&lt; 3) | wire type 2, length-delimited; every overlay is written
        /// as its own tag-18 entry, and the same codec serves writing, sizing and reading so the
        /// three agree.
        /// </summary>
        private static readonly FieldCodec<string> _repeated_overlays_codec = FieldCodec.ForString(18);

        public const int BaseLicenseFieldNumber = 1;
        public const int OverlaysFieldNumber = 2;

        /// <summary>
        /// Holds fields whose tag this class does not handle, and stays null until such a field is
        /// read; they are written back after the known fields, so a parse-then-write round trip
        /// keeps them.
        /// </summary>
        private UnknownFieldSet _unknownFields;
        /// <summary>
        /// Starts as "" rather than null: "" is the proto3 default, so it is skipped on write and
        /// comes back as "" on read.
        /// </summary>
        private string baseLicense_ = "";
        private readonly RepeatedField<string> overlays_ = new RepeatedField<string>();

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public static MessageParser<RpcLicense> Parser { get { return _parser; } }

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public static MessageDescriptor Descriptor { get { return ZaltavanReflection.Descriptor.MessageTypes[31]; } }

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        MessageDescriptor IMessage.Descriptor { get { return Descriptor; } }

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public RpcLicense()
        {
        }

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public RpcLicense(RpcLicense other) : this()
        {
            // Strings are immutable, so sharing the reference is enough; the repeated field is
            // cloned so adding to the copy's overlays leaves the original's list unchanged.
            baseLicense_ = other.baseLicense_;
            overlays_ = other.overlays_.Clone();
            _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
        }

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public RpcLicense Clone()
        {
            return new RpcLicense(this);
        }

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public string BaseLicense
        {
            get { return baseLicense_; }
            // Null throws ArgumentNullException; assign "" to clear the field.
            set { baseLicense_ = ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public RepeatedField<string> Overlays
        {
            // There is no setter: callers change the list in place, and the field always refers to
            // the same RepeatedField instance.
            get { return overlays_; }
        }

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public override bool Equals(object other)
        {
            return Equals(other as RpcLicense);
        }

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public bool Equals(RpcLicense other)
        {
            if (ReferenceEquals(other, null))
                return false;
            if (ReferenceEquals(other, this))
                return true;
            if (BaseLicense != other.BaseLicense)
                return false;
            // Overlays are compared element by element in order, so the same overlays in a
            // different order make the messages unequal.
            if (!overlays_.Equals(other.overlays_))
                return false;
            return Equals(_unknownFields, other._unknownFields);
        }

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public override int GetHashCode()
        {
            // XORs the hashes of fields that hold non-default values, so an empty base license
            // adds nothing, matching what the serializer skips.
            int hash = 1;
            if (BaseLicense.Length != 0)
                hash ^= BaseLicense.GetHashCode();
            hash ^= overlays_.GetHashCode();
            if (_unknownFields != null)
                hash ^= _unknownFields.GetHashCode();
            return hash;
        }

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public override string ToString()
        {
            // Produces the JSON form of the message, which the DebuggerDisplay attribute on the
            // class also uses.
            return JsonFormatter.ToDiagnosticString(this);
        }

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public void WriteTo(CodedOutputStream output)
        {
            output.WriteRawMessage(this);
        }

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        void IBufferMessage.InternalWriteTo(ref WriteContext output)
        {
            // Tag 10 is (field 1 << 3) | wire type 2; the field is left out when empty.
            if (BaseLicense.Length != 0)
            {
                output.WriteRawTag(10);
                output.WriteString(BaseLicense);
            }
            overlays_.WriteTo(ref output, _repeated_overlays_codec);
            if (_unknownFields != null)
                _unknownFields.WriteTo(ref output);
        }

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public int CalculateSize()
        {
            int size = 0;
            // The tag takes one byte because tags below 128 fit in one varint byte;
            // ComputeStringSize adds the length prefix and the UTF-8 bytes, so "abc" costs 1 + 1 +
            // 3 = 5.
            if (BaseLicense.Length != 0)
                size += 1 + CodedOutputStream.ComputeStringSize(BaseLicense);
            size += overlays_.CalculateSize(_repeated_overlays_codec);
            if (_unknownFields != null)
                size += _unknownFields.CalculateSize();
            return size;
        }

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public void MergeFrom(RpcLicense other)
        {
            if (other == null)
                return;
            // An empty base license in other leaves this one unchanged, so a merge cannot clear
            // it.
            if (other.BaseLicense.Length != 0)
                BaseLicense = other.BaseLicense;
            // Overlays are appended, not replaced; merging the same message twice doubles its
            // overlays.
            overlays_.Add(other.overlays_);
            _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public void MergeFrom(CodedInputStream input)
        {
            input.ReadRawMessage(this);
        }

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        void IBufferMessage.InternalMergeFrom(ref ParseContext input)
        {
            uint tag;
            // ReadTag returns 0 at the end of the input or of this message's length limit, which
            // ends the loop.
            while ((tag = input.ReadTag()) != 0)
            {
                // Wire type 4 marks the end of a group; returning here lets the message stop when
                // it is parsed as a group.
                if ((tag & 7) == 4)
                    return;

                switch (tag)
                {
                    case 10:
                        // If tag 10 appears more than once, the last value wins.
                        BaseLicense = input.ReadString();
                        break;
                    case 18:
                        // Each tag-18 entry appends one overlay in wire order.
                        overlays_.AddEntriesFrom(ref input, _repeated_overlays_codec);
                        break;
                    default:
                        // Any tag not matched above is kept, including field 1 or 2 sent with an
                        // unexpected wire type, so it cannot be read into the wrong field.
                        _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                        break;
                }
            }
        }
    }

    /// <summary>
    /// The effective terms of a license
    /// </summary>
    [DebuggerDisplay("{ToString(),nq}")]
    public sealed class RpcEffectiveLicense : IMessage<RpcEffectiveLicense>, IMessage, System.IEquatable<RpcEffectiveLicense>, IDeepCloneable<RpcEffectiveLicense>, IBufferMessage
    {
        /// <summary>
        /// Each parse starts from a new empty RpcEffectiveLicense.
        /// </summary>
        private static readonly MessageParser<RpcEffectiveLicense> _parser = new MessageParser<RpcEffectiveLicense>(() => new RpcEffectiveLicense());

        public const int LicenseIDFieldNumber = 1;
        public const int EffectiveContractUntilFieldNumber = 2;
        public const int EffectiveSeatsFieldNumber = 3;
        public const int MetricFieldNumber = 4;

        private UnknownFieldSet _unknownFields;
        private string licenseID_ = "";
        /// <summary>
        /// Null means the field is absent; unlike the scalar fields this one has presence, and null
        /// is not written.
        /// </summary>
        private Timestamp effectiveContractUntil_;
        /// <summary>
        /// Zero is the default and is not written, so a seat count of 0 cannot be told apart from
        /// an unset one on the wire.
        /// </summary>
        private int effectiveSeats_;
        private int metric_;

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public static MessageParser<RpcEffectiveLicense> Parser { get { return _parser; } }

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public static MessageDescriptor Descriptor { get { return ZaltavanReflection.Descriptor.MessageTypes[32]; } }

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        MessageDescriptor IMessage.Descriptor { get { return Descriptor; } }

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public RpcEffectiveLicense()
        {
        }

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public RpcEffectiveLicense(RpcEffectiveLicense other) : this()
        {
            licenseID_ = other.licenseID_;
            // The Timestamp is cloned when present so the copy and the original do not share one
            // mutable Timestamp.
            effectiveContractUntil_ = other.effectiveContractUntil_ != null ? other.effectiveContractUntil_.Clone() : null;
            effectiveSeats_ = other.effectiveSeats_;
            metric_ = other.metric_;
            _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
        }

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public RpcEffectiveLicense Clone()
        {
            return new RpcEffectiveLicense(this);
        }

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public string LicenseID
        {
            get { return licenseID_; }
            set { licenseID_ = ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public Timestamp EffectiveContractUntil
        {
            get { return effectiveContractUntil_; }
            // Accepts null, which makes the field absent again; unlike LicenseID there is no null
            // check.
            set { effectiveContractUntil_ = value; }
        }

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public int EffectiveSeats
        {
            get { return effectiveSeats_; }
            set { effectiveSeats_ = value; }
        }

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public int Metric
        {
            get { return metric_; }
            set { metric_ = value; }
        }

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public override bool Equals(object other)
        {
            return Equals(other as RpcEffectiveLicense);
        }

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public bool Equals(RpcEffectiveLicense other)
        {
            if (ReferenceEquals(other, null))
                return false;
            if (ReferenceEquals(other, this))
                return true;
            if (LicenseID != other.LicenseID)
                return false;
            // The static object.Equals handles null on either side: two nulls are equal, one null
            // is unequal, otherwise Timestamp equality decides.
            if (!Equals(EffectiveContractUntil, other.EffectiveContractUntil))
                return false;
            if (EffectiveSeats != other.EffectiveSeats)
                return false;
            if (Metric != other.Metric)
                return false;
            return Equals(_unknownFields, other._unknownFields);
        }

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public override int GetHashCode()
        {
            int hash = 1;
            if (LicenseID.Length != 0)
                hash ^= LicenseID.GetHashCode();
            // Checks the field rather than the property so an absent Timestamp adds nothing to the
            // hash.
            if (effectiveContractUntil_ != null)
                hash ^= EffectiveContractUntil.GetHashCode();
            if (EffectiveSeats != 0)
                hash ^= EffectiveSeats.GetHashCode();
            if (Metric != 0)
                hash ^= Metric.GetHashCode();
            if (_unknownFields != null)
                hash ^= _unknownFields.GetHashCode();
            return hash;
        }

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public override string ToString()
        {
            return JsonFormatter.ToDiagnosticString(this);
        }

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public void WriteTo(CodedOutputStream output)
        {
            output.WriteRawMessage(this);
        }

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        void IBufferMessage.InternalWriteTo(ref WriteContext output)
        {
            if (LicenseID.Length != 0)
            {
                // Tags: 10 for the string, 18 for the Timestamp ((2 << 3) | 2, written as a
                // length-delimited submessage), 24 for seats ((3 << 3) | 0, varint) and 32 for the
                // metric ((4 << 3) | 0).
                output.WriteRawTag(10);
                output.WriteString(LicenseID);
            }
            if (effectiveContractUntil_ != null)
            {
                output.WriteRawTag(18);
                output.WriteMessage(EffectiveContractUntil);
            }
            if (EffectiveSeats != 0)
            {
                output.WriteRawTag(24);
                output.WriteInt32(EffectiveSeats);
            }
            if (Metric != 0)
            {
                output.WriteRawTag(32);
                output.WriteInt32(Metric);
            }
            if (_unknownFields != null)
                _unknownFields.WriteTo(ref output);
        }

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public int CalculateSize()
        {
            int size = 0;
            if (LicenseID.Length != 0)
                size += 1 + CodedOutputStream.ComputeStringSize(LicenseID);
            if (effectiveContractUntil_ != null)
                size += 1 + CodedOutputStream.ComputeMessageSize(EffectiveContractUntil);
            if (EffectiveSeats != 0)
                size += 1 + CodedOutputStream.ComputeInt32Size(EffectiveSeats);
            if (Metric != 0)
                size += 1 + CodedOutputStream.ComputeInt32Size(Metric);
            if (_unknownFields != null)
                size += _unknownFields.CalculateSize();
            return size;
        }

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public void MergeFrom(RpcEffectiveLicense other)
        {
            if (other == null)
                return;
            if (other.LicenseID.Length != 0)
                LicenseID = other.LicenseID;
            if (other.effectiveContractUntil_ != null)
            {
                // The other Timestamp is merged into an existing instance rather than replacing
                // it, so one is created first when this field is absent.
                if (effectiveContractUntil_ == null)
                    EffectiveContractUntil = new Timestamp();
                EffectiveContractUntil.MergeFrom(other.EffectiveContractUntil);
            }
            // A zero in other leaves this value as it is, so a merge cannot reset seats or metric
            // to 0.
            if (other.EffectiveSeats != 0)
                EffectiveSeats = other.EffectiveSeats;
            if (other.Metric != 0)
                Metric = other.Metric;
            _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public void MergeFrom(CodedInputStream input)
        {
            input.ReadRawMessage(this);
        }

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        void IBufferMessage.InternalMergeFrom(ref ParseContext input)
        {
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
                if ((tag & 7) == 4)
                    return;

                switch (tag)
                {
                    case 10:
                        LicenseID = input.ReadString();
                        break;
                    case 18:
                        // A second tag-18 entry merges into the same Timestamp instead of
                        // replacing it.
                        if (effectiveContractUntil_ == null)
                            EffectiveContractUntil = new Timestamp();
                        input.ReadMessage(EffectiveContractUntil);
                        break;
                    case 24:
                        // ReadInt32 reads a varint and keeps its low 32 bits.
                        EffectiveSeats = input.ReadInt32();
                        break;
                    case 32:
                        Metric = input.ReadInt32();
                        break;
                    default:
                        _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                        break;
                }
            }
        }
    }

    /// <summary>
    /// The list of licenses together with the active license id
    /// </summary>
    [DebuggerDisplay("{ToString(),nq}")]
    public sealed class RpcLicenseListResponse : IMessage<RpcLicenseListResponse>, IMessage, System.IEquatable<RpcLicenseListResponse>, IDeepCloneable<RpcLicenseListResponse>, IBufferMessage
    {
        private static readonly MessageParser<RpcLicenseListResponse> _parser = new MessageParser<RpcLicenseListResponse>(() => new RpcLicenseListResponse());
        /// <summary>
        /// Returned by the getter while the id is unset.
        /// </summary>
        private static readonly string ActiveLicenseIdDefaultValue = "";
        /// <summary>
        /// Tag 18 with RpcLicense.Parser: each entry is a length-delimited RpcLicense parsed into a
        /// new instance.
        /// </summary>
        private static readonly FieldCodec<RpcLicense> _repeated_licenses_codec = FieldCodec.ForMessage(18, RpcLicense.Parser);

        public const int ActiveLicenseIdFieldNumber = 1;
        public const int LicensesFieldNumber = 2;

        private UnknownFieldSet _unknownFields;
        /// <summary>
        /// Null means unset; unlike the other string fields this one has explicit presence, so an
        /// explicitly set "" is kept and written.
        /// </summary>
        private string activeLicenseId_;
        private readonly RepeatedField<RpcLicense> licenses_ = new RepeatedField<RpcLicense>();

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public static MessageParser<RpcLicenseListResponse> Parser { get { return _parser; } }

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public static MessageDescriptor Descriptor { get { return ZaltavanReflection.Descriptor.MessageTypes[33]; } }

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        MessageDescriptor IMessage.Descriptor { get { return Descriptor; } }

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public RpcLicenseListResponse()
        {
        }

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public RpcLicenseListResponse(RpcLicenseListResponse other) : this()
        {
            activeLicenseId_ = other.activeLicenseId_;
            licenses_ = other.licenses_.Clone();
            _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
        }

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public RpcLicenseListResponse Clone()
        {
            return new RpcLicenseListResponse(this);
        }

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public string ActiveLicenseId
        {
            // Reading an unset id yields "" rather than null; use HasActiveLicenseId to tell the
            // two apart.
            get { return activeLicenseId_ ?? ActiveLicenseIdDefaultValue; }
            set { activeLicenseId_ = ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public bool HasActiveLicenseId
        {
            get { return activeLicenseId_ != null; }
        }

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public void ClearActiveLicenseId()
        {
            // Returns the field to the unset state, so it is no longer written.
            activeLicenseId_ = null;
        }

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public RepeatedField<RpcLicense> Licenses
        {
            get { return licenses_; }
        }

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public override bool Equals(object other)
        {
            return Equals(other as RpcLicenseListResponse);
        }

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public bool Equals(RpcLicenseListResponse other)
        {
            if (ReferenceEquals(other, null))
                return false;
            if (ReferenceEquals(other, this))
                return true;
            // Compares through the getter, so an unset id and an explicit "" compare equal here.
            if (ActiveLicenseId != other.ActiveLicenseId)
                return false;
            if (!licenses_.Equals(other.licenses_))
                return false;
            return Equals(_unknownFields, other._unknownFields);
        }

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public override int GetHashCode()
        {
            int hash = 1;
            // The id adds to the hash only when it has been set.
            if (HasActiveLicenseId)
                hash ^= ActiveLicenseId.GetHashCode();
            hash ^= licenses_.GetHashCode();
            if (_unknownFields != null)
                hash ^= _unknownFields.GetHashCode();
            return hash;
        }

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public override string ToString()
        {
            return JsonFormatter.ToDiagnosticString(this);
        }

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public void WriteTo(CodedOutputStream output)
        {
            output.WriteRawMessage(this);
        }

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        void IBufferMessage.InternalWriteTo(ref WriteContext output)
        {
            // Written whenever set, even when empty: an explicit "" costs 2 bytes, tag 10 and
            // length 0.
            if (HasActiveLicenseId)
            {
                output.WriteRawTag(10);
                output.WriteString(ActiveLicenseId);
            }
            // Each license is written as tag 18, its size, then its own bytes.
            licenses_.WriteTo(ref output, _repeated_licenses_codec);
            if (_unknownFields != null)
                _unknownFields.WriteTo(ref output);
        }

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public int CalculateSize()
        {
            int size = 0;
            if (HasActiveLicenseId)
                size += 1 + CodedOutputStream.ComputeStringSize(ActiveLicenseId);
            // Each entry counts its tag, its length prefix and the nested RpcLicense's
            // CalculateSize.
            size += licenses_.CalculateSize(_repeated_licenses_codec);
            if (_unknownFields != null)
                size += _unknownFields.CalculateSize();
            return size;
        }

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public void MergeFrom(RpcLicenseListResponse other)
        {
            if (other == null)
                return;
            // An explicit "" in other overwrites this id; an unset id in other leaves it
            // unchanged.
            if (other.HasActiveLicenseId)
                ActiveLicenseId = other.ActiveLicenseId;
            // Licenses are appended, so a license present in both messages appears twice
            // afterward.
            licenses_.Add(other.licenses_);
            _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public void MergeFrom(CodedInputStream input)
        {
            input.ReadRawMessage(this);
        }

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        void IBufferMessage.InternalMergeFrom(ref ParseContext input)
        {
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
                if ((tag & 7) == 4)
                    return;

                switch (tag)
                {
                    case 10:
                        // Reading tag 10 marks the id as set, even when the string read is empty.
                        ActiveLicenseId = input.ReadString();
                        break;
                    case 18:
                        // Each tag-18 entry holds one RpcLicense, appended in wire order.
                        licenses_.AddEntriesFrom(ref input, _repeated_licenses_codec);
                        break;
                    default:
                        // Tags not matched above are kept and written back after the known fields.
                        _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                        break;
                }
            }
        }
    }
}
