/*
 * Holds six protobuf message types that carry license strings, license ids, and a status code with
 * an optional text message. Every type follows the same path: WriteTo and
 * MergeFrom(CodedInputStream) hand the work to Google.Protobuf, which calls back into
 * InternalWriteTo or InternalMergeFrom to write or read tags one field at a time. String fields
 * that start as "" have no presence and are sent only when non-empty. String fields backed by a
 * nullable value do track presence and are sent whenever set, even when empty. Tags a type does
 * not handle are kept in an UnknownFieldSet and written back out, so they survive a
 * parse-and-write round trip.
 */
using System;
using System.Diagnostics;
using Google.Protobuf;
using Google.Protobuf.Reflection;

namespace NorroZa;

/// <summary>
/// Message holding one string, EncodedLicense, as protobuf field 1 with implicit presence: an empty
/// value and an unset value are the same, and nothing is written for either.
/// </summary>
[DebuggerDisplay("{ToString(),nq}")]
public sealed class RpcAddLicenseRequest : IMessage<RpcAddLicenseRequest>, IMessage, IEquatable<RpcAddLicenseRequest>, IDeepCloneable<RpcAddLicenseRequest>, IBufferMessage
{
    /// <summary>
    /// Holds fields read from the wire under tags this type does not handle. Stays null until the
    /// first such field is seen, and is written after the known fields.
    /// </summary>
    private UnknownFieldSet _unknownFields;
    public const int EncodedLicenseFieldNumber = 1;
    /// <summary>
    /// Starts as "" and can never become null, because the setter rejects null; emptiness alone
    /// decides whether the field is encoded.
    /// </summary>
    private string encodedLicense_ = "";

    /// <summary>
    /// Shared parser whose factory supplies a fresh empty instance for each parse, which
    /// InternalMergeFrom then fills.
    /// </summary>
    public static MessageParser<RpcAddLicenseRequest> Parser { get; } = new(() => new RpcAddLicenseRequest());
    /// <summary>
    /// Descriptor is looked up by fixed position in ZaltavanReflection's message type list, so the
    /// result depends on the order of that list.
    /// </summary>
    public static MessageDescriptor Descriptor => ZaltavanReflection.Descriptor.MessageTypes[34];
    MessageDescriptor IMessage.Descriptor => Descriptor;

    public RpcAddLicenseRequest()
    {
    }

    /// <summary>
    /// Copy constructor used by Clone. The string reference can be shared because strings are
    /// immutable. The unknown field set is cloned, so later merges into the copy leave the original
    /// untouched.
    /// </summary>
    public RpcAddLicenseRequest(RpcAddLicenseRequest other) : this()
    {
        encodedLicense_ = other.encodedLicense_;
        _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
    }

    public RpcAddLicenseRequest Clone() => new RpcAddLicenseRequest(this);

    /// <summary>
    /// Assigning null throws through ProtoPreconditions.CheckNotNull; assign "" to leave the field
    /// out of the encoding.
    /// </summary>
    public string EncodedLicense { get => encodedLicense_; set => encodedLicense_ = ProtoPreconditions.CheckNotNull(value, nameof(value)); }

    public override bool Equals(object other) => Equals(other as RpcAddLicenseRequest);

    /// <summary>
    /// Value equality: the license strings are compared with the ordinal string operator, then the
    /// unknown fields through static object.Equals, which treats two null sets as equal.
    /// </summary>
    public bool Equals(RpcAddLicenseRequest other)
    {
        if (other == null)
            return false;
        if (ReferenceEquals(other, this))
            return true;
        if (EncodedLicense != other.EncodedLicense)
            return false;
        return Equals(_unknownFields, other._unknownFields);
    }

    /// <summary>
    /// Starts at 1 and XORs in only non-default parts, so an empty license contributes nothing to
    /// the hash.
    /// </summary>
    public override int GetHashCode()
    {
        int hash = 1;
        if (EncodedLicense.Length != 0)
            hash ^= EncodedLicense.GetHashCode();
        if (_unknownFields != null)
            hash ^= _unknownFields.GetHashCode();
        return hash;
    }

    /// <summary>
    /// Produces diagnostic JSON text, which is also what the debugger shows through the
    /// DebuggerDisplay attribute.
    /// </summary>
    public override string ToString() => JsonFormatter.ToDiagnosticString(this);

    public void WriteTo(CodedOutputStream output)
    {
        // WriteRawMessage routes to InternalWriteTo below through the IBufferMessage interface.
        output.WriteRawMessage(this);
    }

    void IBufferMessage.InternalWriteTo(ref WriteContext output)
    {
        // Tag 10 is field 1 shifted left three bits (8) plus wire type 2 for length-delimited
        // data. WriteString then writes the UTF-8 byte length followed by the bytes.
        if (EncodedLicense.Length != 0)
        {
            output.WriteRawTag(10);
            output.WriteString(EncodedLicense);
        }
        // Unknown fields go last, so they stay in the output even though this type cannot
        // interpret them.
        if (_unknownFields != null)
            _unknownFields.WriteTo(ref output);
    }

    public int CalculateSize()
    {
        int size = 0;
        // One byte for tag 10, plus the length prefix and the UTF-8 bytes. For "abc" that is 1 + 1
        // + 3 = 5 bytes. This must count exactly what InternalWriteTo writes, or the length given
        // for this message will be wrong.
        if (EncodedLicense.Length != 0)
            size += 1 + CodedOutputStream.ComputeStringSize(EncodedLicense);
        if (_unknownFields != null)
            size += _unknownFields.CalculateSize();
        return size;
    }

    /// <summary>
    /// Overlay merge: a null source is ignored, and only a non-empty source license replaces the
    /// current one, so a merge can never clear the field back to empty.
    /// </summary>
    public void MergeFrom(RpcAddLicenseRequest other)
    {
        if (other == null)
            return;
        if (other.EncodedLicense.Length != 0)
            EncodedLicense = other.EncodedLicense;
        // Unknown fields from both messages are combined rather than replaced.
        _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(CodedInputStream input)
    {
        // ReadRawMessage calls InternalMergeFrom, so values read here are laid over the existing
        // ones instead of starting from an empty message.
        input.ReadRawMessage(this);
    }

    void IBufferMessage.InternalMergeFrom(ref ParseContext input)
    {
        uint tag;
        // ReadTag returns 0 at the end of the input, which ends the loop.
        while ((tag = input.ReadTag()) != 0)
        {
            // Wire type 4 marks the end of a group; returning here hands control back to the
            // reader of the enclosing group.
            if ((tag & 7) == 4)
                return;
            switch (tag)
            {
                // Field 1 read as a length-delimited string; if it appears more than once, the
                // last value wins.
                case 10:
                    EncodedLicense = input.ReadString();
                    break;
                // Any other tag, including field 1 sent with a different wire type, is kept as an
                // unknown field instead of failing the parse.
                default:
                    _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                    break;
            }
        }
    }
}

/// <summary>
/// Response with an int32 Status (field 1, sent only when non-zero) and a Message string (field 2)
/// that tracks presence: a null backing field means unset, while an empty string that was assigned
/// is still written.
/// </summary>
[DebuggerDisplay("{ToString(),nq}")]
public sealed class RpcAddLicenseResponse : IMessage<RpcAddLicenseResponse>, IMessage, IEquatable<RpcAddLicenseResponse>, IDeepCloneable<RpcAddLicenseResponse>, IBufferMessage
{
    private UnknownFieldSet _unknownFields;
    public const int StatusFieldNumber = 1;
    /// <summary>
    /// Zero is the default and is never written, so a reader cannot tell a zero status from a
    /// missing one.
    /// </summary>
    private int status_;
    public const int MessageFieldNumber = 2;
    /// <summary>
    /// Null means unset; in that case the Message getter returns the empty default.
    /// </summary>
    private string message_;

    public static MessageParser<RpcAddLicenseResponse> Parser { get; } = new(() => new RpcAddLicenseResponse());
    public static MessageDescriptor Descriptor => ZaltavanReflection.Descriptor.MessageTypes[35];
    MessageDescriptor IMessage.Descriptor => Descriptor;

    public RpcAddLicenseResponse()
    {
    }

    public RpcAddLicenseResponse(RpcAddLicenseResponse other) : this()
    {
        status_ = other.status_;
        message_ = other.message_;
        _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
    }

    public RpcAddLicenseResponse Clone() => new RpcAddLicenseResponse(this);

    public int Status { get => status_; set => status_ = value; }
    /// <summary>
    /// The getter falls back to "", and the setter rejects null, so ClearMessage is the only way
    /// back to the unset state.
    /// </summary>
    public string Message { get => message_ ?? MessageDefaultValue; set => message_ = ProtoPreconditions.CheckNotNull(value, nameof(value)); }
    private static readonly string MessageDefaultValue = "";

    /// <summary>
    /// True once any value has been assigned or parsed, even an empty one.
    /// </summary>
    public bool HasMessage => message_ != null;

    public void ClearMessage()
    {
        message_ = null;
    }

    public override bool Equals(object other) => Equals(other as RpcAddLicenseResponse);

    /// <summary>
    /// Compares Status, then the Message getter values, then unknown fields, so an unset message
    /// and one set to "" compare equal here.
    /// </summary>
    public bool Equals(RpcAddLicenseResponse other)
    {
        if (other == null)
            return false;
        if (ReferenceEquals(other, this))
            return true;
        if (Status != other.Status)
            return false;
        if (Message != other.Message)
            return false;
        return Equals(_unknownFields, other._unknownFields);
    }

    /// <summary>
    /// Status contributes only when non-zero and Message only when set, the same conditions
    /// InternalWriteTo uses.
    /// </summary>
    public override int GetHashCode()
    {
        int hash = 1;
        if (Status != 0)
            hash ^= Status.GetHashCode();
        if (HasMessage)
            hash ^= Message.GetHashCode();
        if (_unknownFields != null)
            hash ^= _unknownFields.GetHashCode();
        return hash;
    }

    public override string ToString() => JsonFormatter.ToDiagnosticString(this);

    public void WriteTo(CodedOutputStream output)
    {
        output.WriteRawMessage(this);
    }

    void IBufferMessage.InternalWriteTo(ref WriteContext output)
    {
        // Tag 8 is field 1 with wire type 0, a varint.
        if (Status != 0)
        {
            output.WriteRawTag(8);
            output.WriteInt32(Status);
        }
        // Presence decides here, not length: a Message set to "" is still written, as tag 18
        // followed by a zero length byte.
        if (HasMessage)
        {
            output.WriteRawTag(18);
            output.WriteString(Message);
        }
        if (_unknownFields != null)
            _unknownFields.WriteTo(ref output);
    }

    public int CalculateSize()
    {
        int size = 0;
        // A status of 5 costs 1 tag byte plus 1 varint byte. A negative status is sign-extended to
        // 64 bits and takes 10 varint bytes, so it costs 11.
        if (Status != 0)
            size += 1 + CodedOutputStream.ComputeInt32Size(Status);
        if (HasMessage)
            size += 1 + CodedOutputStream.ComputeStringSize(Message);
        if (_unknownFields != null)
            size += _unknownFields.CalculateSize();
        return size;
    }

    /// <summary>
    /// Status is copied only when the source is non-zero, so a merge cannot reset it to 0. Message
    /// is copied whenever the source has one, even an empty one.
    /// </summary>
    public void MergeFrom(RpcAddLicenseResponse other)
    {
        if (other == null)
            return;
        if (other.Status != 0)
            Status = other.Status;
        if (other.HasMessage)
            Message = other.Message;
        _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(CodedInputStream input)
    {
        input.ReadRawMessage(this);
    }

    /// <summary>
    /// Reads tag 8 as a varint and tag 18 as a string; a field that repeats overwrites the earlier
    /// value.
    /// </summary>
    void IBufferMessage.InternalMergeFrom(ref ParseContext input)
    {
        uint tag;
        while ((tag = input.ReadTag()) != 0)
        {
            if ((tag & 7) == 4)
                return;
            switch (tag)
            {
                case 8:
                    Status = input.ReadInt32();
                    break;
                case 18:
                    Message = input.ReadString();
                    break;
                default:
                    _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                    break;
            }
        }
    }
}

/// <summary>
/// Request carrying two presence-tracking strings, EncodedLicense (field 1) and LicenseId (field
/// 2). A caller can send either, both or neither, and a field set to "" is still encoded.
/// </summary>
[DebuggerDisplay("{ToString(),nq}")]
public sealed class RpcRemoveLicenseRequest : IMessage<RpcRemoveLicenseRequest>, IMessage, IEquatable<RpcRemoveLicenseRequest>, IDeepCloneable<RpcRemoveLicenseRequest>, IBufferMessage
{
    private UnknownFieldSet _unknownFields;
    public const int EncodedLicenseFieldNumber = 1;
    /// <summary>
    /// Null means unset, unlike the single-field requests, whose string starts as "" and has no
    /// presence.
    /// </summary>
    private string encodedLicense_;
    public const int LicenseIdFieldNumber = 2;
    private string licenseId_;

    public static MessageParser<RpcRemoveLicenseRequest> Parser { get; } = new(() => new RpcRemoveLicenseRequest());
    public static MessageDescriptor Descriptor => ZaltavanReflection.Descriptor.MessageTypes[36];
    MessageDescriptor IMessage.Descriptor => Descriptor;

    public RpcRemoveLicenseRequest()
    {
    }

    /// <summary>
    /// Copies both backing fields directly, so an unset field stays null and HasEncodedLicense or
    /// HasLicenseId reports the same in the copy.
    /// </summary>
    public RpcRemoveLicenseRequest(RpcRemoveLicenseRequest other) : this()
    {
        encodedLicense_ = other.encodedLicense_;
        licenseId_ = other.licenseId_;
        _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
    }

    public RpcRemoveLicenseRequest Clone() => new RpcRemoveLicenseRequest(this);

    public string EncodedLicense { get => encodedLicense_ ?? EncodedLicenseDefaultValue; set => encodedLicense_ = ProtoPreconditions.CheckNotNull(value, nameof(value)); }
    private static readonly string EncodedLicenseDefaultValue = "";
    public string LicenseId { get => licenseId_ ?? LicenseIdDefaultValue; set => licenseId_ = ProtoPreconditions.CheckNotNull(value, nameof(value)); }
    private static readonly string LicenseIdDefaultValue = "";

    /// <summary>
    /// Each Has/Clear pair lets a caller tell "not sent" apart from "sent empty".
    /// </summary>
    public bool HasEncodedLicense => encodedLicense_ != null;

    public void ClearEncodedLicense()
    {
        encodedLicense_ = null;
    }

    public bool HasLicenseId => licenseId_ != null;

    public void ClearLicenseId()
    {
        licenseId_ = null;
    }

    public override bool Equals(object other) => Equals(other as RpcRemoveLicenseRequest);

    /// <summary>
    /// Both strings are compared through their getters, so an unset field equals one set to "".
    /// </summary>
    public bool Equals(RpcRemoveLicenseRequest other)
    {
        if (other == null)
            return false;
        if (ReferenceEquals(other, this))
            return true;
        if (EncodedLicense != other.EncodedLicense)
            return false;
        if (LicenseId != other.LicenseId)
            return false;
        return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode()
    {
        int hash = 1;
        if (HasEncodedLicense)
            hash ^= EncodedLicense.GetHashCode();
        if (HasLicenseId)
            hash ^= LicenseId.GetHashCode();
        if (_unknownFields != null)
            hash ^= _unknownFields.GetHashCode();
        return hash;
    }

    public override string ToString() => JsonFormatter.ToDiagnosticString(this);

    public void WriteTo(CodedOutputStream output)
    {
        output.WriteRawMessage(this);
    }

    void IBufferMessage.InternalWriteTo(ref WriteContext output)
    {
        // Field 1 is written before field 2, each only when set, using tags 10 and 18 for
        // length-delimited strings.
        if (HasEncodedLicense)
        {
            output.WriteRawTag(10);
            output.WriteString(EncodedLicense);
        }
        if (HasLicenseId)
        {
            output.WriteRawTag(18);
            output.WriteString(LicenseId);
        }
        if (_unknownFields != null)
            _unknownFields.WriteTo(ref output);
    }

    public int CalculateSize()
    {
        int size = 0;
        // With only LicenseId set to "id1", the size is 1 + 1 + 3 = 5 bytes. With both fields set
        // to "", it is 2 + 2 = 4 bytes, because each field still needs a tag and a zero length.
        if (HasEncodedLicense)
            size += 1 + CodedOutputStream.ComputeStringSize(EncodedLicense);
        if (HasLicenseId)
            size += 1 + CodedOutputStream.ComputeStringSize(LicenseId);
        if (_unknownFields != null)
            size += _unknownFields.CalculateSize();
        return size;
    }

    /// <summary>
    /// Copies each field the source has set, including empty ones, and leaves the other fields
    /// unchanged.
    /// </summary>
    public void MergeFrom(RpcRemoveLicenseRequest other)
    {
        if (other == null)
            return;
        if (other.HasEncodedLicense)
            EncodedLicense = other.EncodedLicense;
        if (other.HasLicenseId)
            LicenseId = other.LicenseId;
        _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(CodedInputStream input)
    {
        input.ReadRawMessage(this);
    }

    void IBufferMessage.InternalMergeFrom(ref ParseContext input)
    {
        uint tag;
        while ((tag = input.ReadTag()) != 0)
        {
            if ((tag & 7) == 4)
                return;
            switch (tag)
            {
                // Either field may be missing from the input; a missing field stays null and its
                // Has property stays false.
                case 10:
                    EncodedLicense = input.ReadString();
                    break;
                case 18:
                    LicenseId = input.ReadString();
                    break;
                default:
                    _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                    break;
            }
        }
    }
}

/// <summary>
/// Same Status/Message layout and presence rules as RpcAddLicenseResponse, bound to its own
/// descriptor position.
/// </summary>
[DebuggerDisplay("{ToString(),nq}")]
public sealed class RpcRemoveLicenseResponse : IMessage<RpcRemoveLicenseResponse>, IMessage, IEquatable<RpcRemoveLicenseResponse>, IDeepCloneable<RpcRemoveLicenseResponse>, IBufferMessage
{
    private UnknownFieldSet _unknownFields;
    public const int StatusFieldNumber = 1;
    private int status_;
    public const int MessageFieldNumber = 2;
    private string message_;

    public static MessageParser<RpcRemoveLicenseResponse> Parser { get; } = new(() => new RpcRemoveLicenseResponse());
    public static MessageDescriptor Descriptor => ZaltavanReflection.Descriptor.MessageTypes[37];
    MessageDescriptor IMessage.Descriptor => Descriptor;

    public RpcRemoveLicenseResponse()
    {
    }

    public RpcRemoveLicenseResponse(RpcRemoveLicenseResponse other) : this()
    {
        status_ = other.status_;
        message_ = other.message_;
        _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
    }

    public RpcRemoveLicenseResponse Clone() => new RpcRemoveLicenseResponse(this);

    /// <summary>
    /// Accepts any int32, negatives included; no status value is checked here.
    /// </summary>
    public int Status { get => status_; set => status_ = value; }
    public string Message { get => message_ ?? MessageDefaultValue; set => message_ = ProtoPreconditions.CheckNotNull(value, nameof(value)); }
    private static readonly string MessageDefaultValue = "";

    public bool HasMessage => message_ != null;

    public void ClearMessage()
    {
        message_ = null;
    }

    public override bool Equals(object other) => Equals(other as RpcRemoveLicenseResponse);

    /// <summary>
    /// Equality follows Status, then the Message getter, then unknown fields, so presence itself is
    /// not compared.
    /// </summary>
    public bool Equals(RpcRemoveLicenseResponse other)
    {
        if (other == null)
            return false;
        if (ReferenceEquals(other, this))
            return true;
        if (Status != other.Status)
            return false;
        if (Message != other.Message)
            return false;
        return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode()
    {
        int hash = 1;
        if (Status != 0)
            hash ^= Status.GetHashCode();
        if (HasMessage)
            hash ^= Message.GetHashCode();
        if (_unknownFields != null)
            hash ^= _unknownFields.GetHashCode();
        return hash;
    }

    public override string ToString() => JsonFormatter.ToDiagnosticString(this);

    public void WriteTo(CodedOutputStream output)
    {
        output.WriteRawMessage(this);
    }

    void IBufferMessage.InternalWriteTo(ref WriteContext output)
    {
        // Output order is field 1, then field 2, then unknown fields; CalculateSize must count the
        // same pieces under the same conditions.
        if (Status != 0)
        {
            output.WriteRawTag(8);
            output.WriteInt32(Status);
        }
        if (HasMessage)
        {
            output.WriteRawTag(18);
            output.WriteString(Message);
        }
        if (_unknownFields != null)
            _unknownFields.WriteTo(ref output);
    }

    public int CalculateSize()
    {
        int size = 0;
        if (Status != 0)
            size += 1 + CodedOutputStream.ComputeInt32Size(Status);
        if (HasMessage)
            size += 1 + CodedOutputStream.ComputeStringSize(Message);
        if (_unknownFields != null)
            size += _unknownFields.CalculateSize();
        return size;
    }

    /// <summary>
    /// A source with Status 0 and no message changes nothing here except the unknown fields.
    /// </summary>
    public void MergeFrom(RpcRemoveLicenseResponse other)
    {
        if (other == null)
            return;
        if (other.Status != 0)
            Status = other.Status;
        if (other.HasMessage)
            Message = other.Message;
        _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(CodedInputStream input)
    {
        input.ReadRawMessage(this);
    }

    /// <summary>
    /// Unknown tags are preserved. For example, a field 3 string would arrive as tag 26 (3 shifted
    /// left three bits, plus 2), be stored in _unknownFields, and be written back on the next
    /// serialize.
    /// </summary>
    void IBufferMessage.InternalMergeFrom(ref ParseContext input)
    {
        uint tag;
        while ((tag = input.ReadTag()) != 0)
        {
            if ((tag & 7) == 4)
                return;
            switch (tag)
            {
                case 8:
                    Status = input.ReadInt32();
                    break;
                case 18:
                    Message = input.ReadString();
                    break;
                default:
                    _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                    break;
            }
        }
    }
}

/// <summary>
/// Request with one string, LicenseId, as field 1 with implicit presence. An empty id is never
/// written, so a parsed request without the field reads back as "".
/// </summary>
[DebuggerDisplay("{ToString(),nq}")]
public sealed class RpcSetActiveLicenseRequest : IMessage<RpcSetActiveLicenseRequest>, IMessage, IEquatable<RpcSetActiveLicenseRequest>, IDeepCloneable<RpcSetActiveLicenseRequest>, IBufferMessage
{
    private UnknownFieldSet _unknownFields;
    public const int LicenseIdFieldNumber = 1;
    /// <summary>
    /// Starts as "" and can never become null, because the setter rejects null.
    /// </summary>
    private string licenseId_ = "";

    public static MessageParser<RpcSetActiveLicenseRequest> Parser { get; } = new(() => new RpcSetActiveLicenseRequest());
    public static MessageDescriptor Descriptor => ZaltavanReflection.Descriptor.MessageTypes[38];
    MessageDescriptor IMessage.Descriptor => Descriptor;

    public RpcSetActiveLicenseRequest()
    {
    }

    public RpcSetActiveLicenseRequest(RpcSetActiveLicenseRequest other) : this()
    {
        licenseId_ = other.licenseId_;
        _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
    }

    public RpcSetActiveLicenseRequest Clone() => new RpcSetActiveLicenseRequest(this);

    /// <summary>
    /// Null is rejected with an exception; "" is the value that leaves the id off the wire.
    /// </summary>
    public string LicenseId { get => licenseId_; set => licenseId_ = ProtoPreconditions.CheckNotNull(value, nameof(value)); }

    public override bool Equals(object other) => Equals(other as RpcSetActiveLicenseRequest);

    public bool Equals(RpcSetActiveLicenseRequest other)
    {
        if (other == null)
            return false;
        if (ReferenceEquals(other, this))
            return true;
        if (LicenseId != other.LicenseId)
            return false;
        return Equals(_unknownFields, other._unknownFields);
    }

    /// <summary>
    /// Only a non-empty id changes the hash from its starting value of 1 plus any unknown-field
    /// contribution.
    /// </summary>
    public override int GetHashCode()
    {
        int hash = 1;
        if (LicenseId.Length != 0)
            hash ^= LicenseId.GetHashCode();
        if (_unknownFields != null)
            hash ^= _unknownFields.GetHashCode();
        return hash;
    }

    public override string ToString() => JsonFormatter.ToDiagnosticString(this);

    public void WriteTo(CodedOutputStream output)
    {
        output.WriteRawMessage(this);
    }

    void IBufferMessage.InternalWriteTo(ref WriteContext output)
    {
        // An empty id writes nothing, so a request holding only an empty id and no unknown fields
        // encodes to zero bytes.
        if (LicenseId.Length != 0)
        {
            output.WriteRawTag(10);
            output.WriteString(LicenseId);
        }
        if (_unknownFields != null)
            _unknownFields.WriteTo(ref output);
    }

    public int CalculateSize()
    {
        int size = 0;
        // An id of "abc" costs 1 + 1 + 3 = 5 bytes. A 200-character ASCII id needs a two-byte
        // length prefix, since 200 is above 127, so it costs 1 + 2 + 200 = 203.
        if (LicenseId.Length != 0)
            size += 1 + CodedOutputStream.ComputeStringSize(LicenseId);
        if (_unknownFields != null)
            size += _unknownFields.CalculateSize();
        return size;
    }

    /// <summary>
    /// Only a non-empty source id replaces the current one; an empty source id leaves it unchanged.
    /// </summary>
    public void MergeFrom(RpcSetActiveLicenseRequest other)
    {
        if (other == null)
            return;
        if (other.LicenseId.Length != 0)
            LicenseId = other.LicenseId;
        _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(CodedInputStream input)
    {
        input.ReadRawMessage(this);
    }

    void IBufferMessage.InternalMergeFrom(ref ParseContext input)
    {
        uint tag;
        while ((tag = input.ReadTag()) != 0)
        {
            if ((tag & 7) == 4)
                return;
            switch (tag)
            {
                // Tag 10 is read as a string; a repeated field 1 leaves the last value in place.
                case 10:
                    LicenseId = input.ReadString();
                    break;
                default:
                    _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                    break;
            }
        }
    }
}

/// <summary>
/// Status and optional Message response with the same layout and presence rules as the other two
/// responses.
/// </summary>
[DebuggerDisplay("{ToString(),nq}")]
public sealed class RpcSetActiveLicenseResponse : IMessage<RpcSetActiveLicenseResponse>, IMessage, IEquatable<RpcSetActiveLicenseResponse>, IDeepCloneable<RpcSetActiveLicenseResponse>, IBufferMessage
{
    private UnknownFieldSet _unknownFields;
    public const int StatusFieldNumber = 1;
    /// <summary>
    /// Zero means both "not sent" and "sent as zero", because a zero status is never written.
    /// </summary>
    private int status_;
    public const int MessageFieldNumber = 2;
    private string message_;

    public static MessageParser<RpcSetActiveLicenseResponse> Parser { get; } = new(() => new RpcSetActiveLicenseResponse());
    public static MessageDescriptor Descriptor => ZaltavanReflection.Descriptor.MessageTypes[39];
    MessageDescriptor IMessage.Descriptor => Descriptor;

    public RpcSetActiveLicenseResponse()
    {
    }

    /// <summary>
    /// Copies message_ directly, null included, so the clone reports the same HasMessage as the
    /// source.
    /// </summary>
    public RpcSetActiveLicenseResponse(RpcSetActiveLicenseResponse other) : this()
    {
        status_ = other.status_;
        message_ = other.message_;
        _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
    }

    public RpcSetActiveLicenseResponse Clone() => new RpcSetActiveLicenseResponse(this);

    public int Status { get => status_; set => status_ = value; }
    public string Message { get => message_ ?? MessageDefaultValue; set => message_ = ProtoPreconditions.CheckNotNull(value, nameof(value)); }
    private static readonly string MessageDefaultValue = "";

    public bool HasMessage => message_ != null;

    /// <summary>
    /// Returns Message to the unset state, so InternalWriteTo and CalculateSize skip it from then
    /// on.
    /// </summary>
    public void ClearMessage()
    {
        message_ = null;
    }

    public override bool Equals(object other) => Equals(other as RpcSetActiveLicenseResponse);

    public bool Equals(RpcSetActiveLicenseResponse other)
    {
        if (other == null)
            return false;
        if (ReferenceEquals(other, this))
            return true;
        if (Status != other.Status)
            return false;
        if (Message != other.Message)
            return false;
        return Equals(_unknownFields, other._unknownFields);
    }

    /// <summary>
    /// Mirrors the write conditions: a non-zero Status, a set Message, and a non-null unknown field
    /// set each XOR into the starting value of 1.
    /// </summary>
    public override int GetHashCode()
    {
        int hash = 1;
        if (Status != 0)
            hash ^= Status.GetHashCode();
        if (HasMessage)
            hash ^= Message.GetHashCode();
        if (_unknownFields != null)
            hash ^= _unknownFields.GetHashCode();
        return hash;
    }

    public override string ToString() => JsonFormatter.ToDiagnosticString(this);

    public void WriteTo(CodedOutputStream output)
    {
        output.WriteRawMessage(this);
    }

    void IBufferMessage.InternalWriteTo(ref WriteContext output)
    {
        // Status 1 encodes as bytes 8 and 1. Adding Message "ok" appends 18, 2 and the two UTF-8
        // bytes, six bytes in total.
        if (Status != 0)
        {
            output.WriteRawTag(8);
            output.WriteInt32(Status);
        }
        if (HasMessage)
        {
            output.WriteRawTag(18);
            output.WriteString(Message);
        }
        if (_unknownFields != null)
            _unknownFields.WriteTo(ref output);
    }

    public int CalculateSize()
    {
        int size = 0;
        if (Status != 0)
            size += 1 + CodedOutputStream.ComputeInt32Size(Status);
        // Message costs 1 tag byte plus the length prefix and the UTF-8 bytes, counted whenever
        // HasMessage is true, even for "".
        if (HasMessage)
            size += 1 + CodedOutputStream.ComputeStringSize(Message);
        if (_unknownFields != null)
            size += _unknownFields.CalculateSize();
        return size;
    }

    /// <summary>
    /// Same overlay rules as the other responses: a null source is ignored, a zero Status is not
    /// copied, and a set Message is copied even when empty.
    /// </summary>
    public void MergeFrom(RpcSetActiveLicenseResponse other)
    {
        if (other == null)
            return;
        if (other.Status != 0)
            Status = other.Status;
        if (other.HasMessage)
            Message = other.Message;
        _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(CodedInputStream input)
    {
        input.ReadRawMessage(this);
    }

    void IBufferMessage.InternalMergeFrom(ref ParseContext input)
    {
        uint tag;
        while ((tag = input.ReadTag()) != 0)
        {
            // Stops at an end-group tag; at the end of input, ReadTag returns 0 and the loop ends.
            if ((tag & 7) == 4)
                return;
            switch (tag)
            {
                case 8:
                    Status = input.ReadInt32();
                    break;
                case 18:
                    Message = input.ReadString();
                    break;
                // Tags other than 8 and 18 are kept in _unknownFields, so they reappear when the
                // message is written again.
                default:
                    _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                    break;
            }
        }
    }
}
