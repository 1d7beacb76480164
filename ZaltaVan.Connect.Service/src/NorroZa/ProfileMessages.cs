/*
 * Serializes and parses a set of protocol buffer messages: status-plus-message responses (one also
 * carrying a repeated string list), single-string requests, two-string requests, and one response
 * that adds a string body. Each class follows the same cycle: a caller fills properties or parses
 * bytes through the static Parser, whose MergeFrom reads each tag into the matching field and
 * keeps unrecognised ones; WriteTo emits the known fields in ascending field-number order, then
 * any kept unknown fields. CalculateSize must count exactly the bytes InternalWriteTo writes.
 * Fields holding their default value are left off the wire, while each Message field tracks
 * presence through a null backing field, so an empty but set Message is still written.
 */
using System;
using System.Diagnostics;
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.Reflection;

namespace NorroZa;

/// <summary>
/// Response with an int32 Status (field 1), a string Message (field 2) whose presence is tracked,
/// and a repeated string List (field 3); it is the only class here with a repeated field, so
/// merging appends to the list instead of replacing it.
/// </summary>
[DebuggerDisplay("{ToString(),nq}")]
public sealed class RpcProtoGetProfileListResporse : IMessage<RpcProtoGetProfileListResporse>, IMessage, IEquatable<RpcProtoGetProfileListResporse>, IDeepCloneable<RpcProtoGetProfileListResporse>, IBufferMessage
{
    /// <summary>
    /// Holds fields whose tags this class does not recognise, filled during parsing and written
    /// back after the known fields so such data survives a parse-and-write round trip; it stays
    /// null until the first such field is read.
    /// </summary>
    private UnknownFieldSet _unknownFields;
    public const int StatusFieldNumber = 1;
    /// <summary>
    /// Zero is the default and is never written, so a Status of 0 and a missing Status look the
    /// same after parsing.
    /// </summary>
    private int status_;
    public const int MessageFieldNumber = 2;
    /// <summary>
    /// Null means absent; an explicitly set "" differs from that, since HasMessage reports it and
    /// InternalWriteTo still writes tag 18 with a zero length.
    /// </summary>
    private string message_;
    public const int ListFieldNumber = 3;
    /// <summary>
    /// Tag 26 is field 3 with wire type 2 ((3 &lt;&lt; 3) | 2), the length-delimited form each
    /// string element uses; one shared codec drives writing, sizing and parsing of the list so the
    /// three agree.
    /// </summary>
    private static readonly FieldCodec<string> _repeated_list_codec = FieldCodec.ForString(26);
    /// <summary>
    /// Readonly and exposed only through the List getter, so callers change its contents rather
    /// than swap the instance; the copy constructor is the one place that assigns a different list.
    /// </summary>
    private readonly RepeatedField<string> list_ = new();

    /// <summary>
    /// The factory gives each parse a fresh instance, so parsed values never mix with a previous
    /// message.
    /// </summary>
    public static MessageParser<RpcProtoGetProfileListResporse> Parser { get; } = new(() => new RpcProtoGetProfileListResporse());
    /// <summary>
    /// Picks the descriptor by position in the file's message list; the index must match where this
    /// message sits in that list, or reflection and the JSON diagnostic output would describe a
    /// different type.
    /// </summary>
    public static MessageDescriptor Descriptor => ZaltavanReflection.Descriptor.MessageTypes[2];
    MessageDescriptor IMessage.Descriptor => Descriptor;

    public RpcProtoGetProfileListResporse()
    {
    }

    /// <summary>
    /// Strings are immutable, so copying their references is enough; the list and unknown fields
    /// get their own copies so adding to one instance's List leaves the other unchanged.
    /// </summary>
    public RpcProtoGetProfileListResporse(RpcProtoGetProfileListResporse other) : this()
    {
        status_ = other.status_;
        message_ = other.message_;
        list_ = other.list_.Clone();
        _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
    }

    public RpcProtoGetProfileListResporse Clone() => new RpcProtoGetProfileListResporse(this);

    public int Status { get => status_; set => status_ = value; }
    /// <summary>
    /// The getter turns an absent value into "", and the setter rejects null, so ClearMessage is
    /// the only way to make the field absent again.
    /// </summary>
    public string Message { get => message_ ?? MessageDefaultValue; set => message_ = ProtoPreconditions.CheckNotNull(value, nameof(value)); }
    private static readonly string MessageDefaultValue = "";
    public RepeatedField<string> List => list_;

    /// <summary>
    /// True after any assignment, including "", and after parsing a tag 18 record even if it is
    /// empty.
    /// </summary>
    public bool HasMessage => message_ != null;

    /// <summary>
    /// Resets presence: afterwards Message reads "" and the field is left out of the output and the
    /// size.
    /// </summary>
    public void ClearMessage()
    {
        message_ = null;
    }

    public override bool Equals(object other) => Equals(other as RpcProtoGetProfileListResporse);

    /// <summary>
    /// Compares field by field; the list is compared element by element in order, and unknown
    /// fields must match too, so two messages differing only in unrecognised data are not equal.
    /// </summary>
    public bool Equals(RpcProtoGetProfileListResporse other)
    {
        if (other == null)
            return false;
        if (ReferenceEquals(other, this))
            return true;
        if (Status != other.Status)
            return false;
        if (Message != other.Message)
            return false;
        if (!list_.Equals(other.list_))
            return false;
        return Equals(_unknownFields, other._unknownFields);
    }

    /// <summary>
    /// Starts at 1 and XORs in only fields that would be written, so a default instance hashes to
    /// 1; any new field needs a matching term here and in Equals.
    /// </summary>
    public override int GetHashCode()
    {
        int hash = 1;
        if (Status != 0)
            hash ^= Status.GetHashCode();
        if (HasMessage)
            hash ^= Message.GetHashCode();
        hash ^= list_.GetHashCode();
        if (_unknownFields != null)
            hash ^= _unknownFields.GetHashCode();
        return hash;
    }

    /// <summary>
    /// Renders the message as diagnostic JSON, which is also what the DebuggerDisplay attribute
    /// shows.
    /// </summary>
    public override string ToString() => JsonFormatter.ToDiagnosticString(this);

    /// <summary>
    /// Hands off to the buffer-based writer, which ends up in InternalWriteTo below.
    /// </summary>
    public void WriteTo(CodedOutputStream output)
    {
        output.WriteRawMessage(this);
    }

    /// <summary>
    /// Tag 8 is field 1 as a varint ((1 &lt;&lt; 3) | 0) and tag 18 is field 2 length-delimited ((2
    /// &lt;&lt; 3) | 2). Example: Status 0, Message set to "" and an empty list writes only the
    /// bytes 18, 0.
    /// </summary>
    void IBufferMessage.InternalWriteTo(ref WriteContext output)
    {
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
        // An empty list writes nothing; otherwise each string is written as its own tag 26 record,
        // one after another.
        list_.WriteTo(ref output, _repeated_list_codec);
        if (_unknownFields != null)
            _unknownFields.WriteTo(ref output);
    }

    /// <summary>
    /// The result is used as a length prefix when this message is nested, so it must equal what
    /// InternalWriteTo writes. The leading 1 is the single tag byte these small field numbers need.
    /// Example: Status 5 costs 1 + 1 = 2 bytes; a negative Status costs 1 + 10, because int32
    /// varints are sign-extended to 64 bits; Message "ok" costs 1 + (1 length byte + 2) = 4.
    /// </summary>
    public int CalculateSize()
    {
        int size = 0;
        if (Status != 0)
            size += 1 + CodedOutputStream.ComputeInt32Size(Status);
        if (HasMessage)
            size += 1 + CodedOutputStream.ComputeStringSize(Message);
        size += list_.CalculateSize(_repeated_list_codec);
        if (_unknownFields != null)
            size += _unknownFields.CalculateSize();
        return size;
    }

    /// <summary>
    /// A null source is ignored. Scalars are overwritten only when the source holds a non-default
    /// value, so merging can never reset Status to 0.
    /// </summary>
    public void MergeFrom(RpcProtoGetProfileListResporse other)
    {
        if (other == null)
            return;
        if (other.Status != 0)
            Status = other.Status;
        // Presence, not content, decides: a source whose Message was set to "" overwrites a
        // non-empty Message here.
        if (other.HasMessage)
            Message = other.Message;
        // Appends after existing entries, so merging ["b"] into ["a"] gives ["a", "b"]; duplicates
        // are kept.
        list_.Add(other.list_);
        _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    /// <summary>
    /// Routes through the buffer-based reader, which calls InternalMergeFrom below.
    /// </summary>
    public void MergeFrom(CodedInputStream input)
    {
        input.ReadRawMessage(this);
    }

    /// <summary>
    /// Reads tags until ReadTag returns 0 at the end of the input; a scalar tag seen twice
    /// overwrites, so the last value on the wire wins, while list tags accumulate.
    /// </summary>
    void IBufferMessage.InternalMergeFrom(ref ParseContext input)
    {
        uint tag;
        while ((tag = input.ReadTag()) != 0)
        {
            // Wire type 4 marks the end of a group; returning here stops at that boundary when the
            // message is read as a group and leaves the end tag for the caller to check.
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
                case 26:
                    // Adds the string at this tag to the list, keeping the order in which entries
                    // appear on the wire.
                    list_.AddEntriesFrom(ref input, _repeated_list_codec);
                    break;
                default:
                    // Anything else, including a known field number sent with an unexpected wire
                    // type such as field 1 as tag 10, is stored in _unknownFields rather than
                    // rejected.
                    _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                    break;
            }
        }
    }
}

/// <summary>
/// Request with one string Profile (field 1) and no presence tracking: an empty Profile counts as
/// unset when writing, hashing and merging.
/// </summary>
[DebuggerDisplay("{ToString(),nq}")]
public sealed class RpcGetProfileRequest : IMessage<RpcGetProfileRequest>, IMessage, IEquatable<RpcGetProfileRequest>, IDeepCloneable<RpcGetProfileRequest>, IBufferMessage
{
    private UnknownFieldSet _unknownFields;
    public const int ProfileFieldNumber = 1;
    /// <summary>
    /// Starting at "" keeps the getter from ever returning null, which lets the Length checks below
    /// run without null guards.
    /// </summary>
    private string profile_ = "";

    public static MessageParser<RpcGetProfileRequest> Parser { get; } = new(() => new RpcGetProfileRequest());
    /// <summary>
    /// The index must match this message's position in the file's message list.
    /// </summary>
    public static MessageDescriptor Descriptor => ZaltavanReflection.Descriptor.MessageTypes[12];
    MessageDescriptor IMessage.Descriptor => Descriptor;

    public RpcGetProfileRequest()
    {
    }

    /// <summary>
    /// Only an immutable string and a copied unknown-field set are taken, so the copy shares no
    /// mutable state with the source.
    /// </summary>
    public RpcGetProfileRequest(RpcGetProfileRequest other) : this()
    {
        profile_ = other.profile_;
        _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
    }

    public RpcGetProfileRequest Clone() => new RpcGetProfileRequest(this);

    /// <summary>
    /// The setter rejects null; assigning "" is how to clear the field, as no Has or Clear member
    /// exists for it.
    /// </summary>
    public string Profile { get => profile_; set => profile_ = ProtoPreconditions.CheckNotNull(value, nameof(value)); }

    public override bool Equals(object other) => Equals(other as RpcGetProfileRequest);

    public bool Equals(RpcGetProfileRequest other)
    {
        if (other == null)
            return false;
        if (ReferenceEquals(other, this))
            return true;
        if (Profile != other.Profile)
            return false;
        return Equals(_unknownFields, other._unknownFields);
    }

    /// <summary>
    /// An empty Profile adds nothing, so a default instance hashes to 1, matching its empty
    /// serialized form.
    /// </summary>
    public override int GetHashCode()
    {
        int hash = 1;
        if (Profile.Length != 0)
            hash ^= Profile.GetHashCode();
        if (_unknownFields != null)
            hash ^= _unknownFields.GetHashCode();
        return hash;
    }

    public override string ToString() => JsonFormatter.ToDiagnosticString(this);

    public void WriteTo(CodedOutputStream output)
    {
        output.WriteRawMessage(this);
    }

    /// <summary>
    /// Tag 10 is field 1 length-delimited ((1 &lt;&lt; 3) | 2). Example: Profile "abc" writes 10,
    /// 3, then the three UTF-8 bytes, five bytes in total, the same count CalculateSize gives as 1
    /// + (1 + 3).
    /// </summary>
    void IBufferMessage.InternalWriteTo(ref WriteContext output)
    {
        if (Profile.Length != 0)
        {
            output.WriteRawTag(10);
            output.WriteString(Profile);
        }
        if (_unknownFields != null)
            _unknownFields.WriteTo(ref output);
    }

    /// <summary>
    /// Each string costs one tag byte plus a varint length plus its UTF-8 bytes; a 200-byte Profile
    /// needs a two-byte length varint, giving 1 + 2 + 200 = 203.
    /// </summary>
    public int CalculateSize()
    {
        int size = 0;
        if (Profile.Length != 0)
            size += 1 + CodedOutputStream.ComputeStringSize(Profile);
        if (_unknownFields != null)
            size += _unknownFields.CalculateSize();
        return size;
    }

    /// <summary>
    /// An empty source Profile is treated as unset and does not overwrite a value already here.
    /// </summary>
    public void MergeFrom(RpcGetProfileRequest other)
    {
        if (other == null)
            return;
        if (other.Profile.Length != 0)
            Profile = other.Profile;
        _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(CodedInputStream input)
    {
        input.ReadRawMessage(this);
    }

    /// <summary>
    /// A tag 10 record carrying an empty string sets Profile to "", which is the same as never
    /// having received it.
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
                case 10:
                    Profile = input.ReadString();
                    break;
                default:
                    _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                    break;
            }
        }
    }
}

/// <summary>
/// Response with Status (field 1), a plain string ProfileBody (field 2) and a presence-tracked
/// Message (field 3); unlike the other responses, Message here is field 3, so it travels as tag 26
/// and tag 18 carries ProfileBody.
/// </summary>
[DebuggerDisplay("{ToString(),nq}")]
public sealed class RpcGetProfileResponse : IMessage<RpcGetProfileResponse>, IMessage, IEquatable<RpcGetProfileResponse>, IDeepCloneable<RpcGetProfileResponse>, IBufferMessage
{
    private UnknownFieldSet _unknownFields;
    public const int StatusFieldNumber = 1;
    private int status_;
    public const int ProfileBodyFieldNumber = 2;
    /// <summary>
    /// Starts as "" so its Length checks need no null guard; an empty body is neither written nor
    /// merged.
    /// </summary>
    private string profileBody_ = "";
    public const int MessageFieldNumber = 3;
    /// <summary>
    /// Null means absent, separate from an explicitly set "".
    /// </summary>
    private string message_;

    public static MessageParser<RpcGetProfileResponse> Parser { get; } = new(() => new RpcGetProfileResponse());
    /// <summary>
    /// The index must match this message's position in the file's message list.
    /// </summary>
    public static MessageDescriptor Descriptor => ZaltavanReflection.Descriptor.MessageTypes[13];
    MessageDescriptor IMessage.Descriptor => Descriptor;

    public RpcGetProfileResponse()
    {
    }

    /// <summary>
    /// All three values are immutable or copied, so the new instance is independent of the source.
    /// </summary>
    public RpcGetProfileResponse(RpcGetProfileResponse other) : this()
    {
        status_ = other.status_;
        profileBody_ = other.profileBody_;
        message_ = other.message_;
        _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
    }

    public RpcGetProfileResponse Clone() => new RpcGetProfileResponse(this);

    public int Status { get => status_; set => status_ = value; }
    /// <summary>
    /// The setter rejects null; there is no presence flag, so "" means no body.
    /// </summary>
    public string ProfileBody { get => profileBody_; set => profileBody_ = ProtoPreconditions.CheckNotNull(value, nameof(value)); }
    /// <summary>
    /// Reads as "" when absent; only ClearMessage makes it absent again after a set.
    /// </summary>
    public string Message { get => message_ ?? MessageDefaultValue; set => message_ = ProtoPreconditions.CheckNotNull(value, nameof(value)); }
    private static readonly string MessageDefaultValue = "";

    public bool HasMessage => message_ != null;

    public void ClearMessage()
    {
        message_ = null;
    }

    public override bool Equals(object other) => Equals(other as RpcGetProfileResponse);

    /// <summary>
    /// Compares Status, ProfileBody, Message, then the unknown fields, returning false at the first
    /// mismatch.
    /// </summary>
    public bool Equals(RpcGetProfileResponse other)
    {
        if (other == null)
            return false;
        if (ReferenceEquals(other, this))
            return true;
        if (Status != other.Status)
            return false;
        if (ProfileBody != other.ProfileBody)
            return false;
        if (Message != other.Message)
            return false;
        return Equals(_unknownFields, other._unknownFields);
    }

    /// <summary>
    /// Each term is added only for a field that would be written, keeping default fields out of the
    /// hash.
    /// </summary>
    public override int GetHashCode()
    {
        int hash = 1;
        if (Status != 0)
            hash ^= Status.GetHashCode();
        if (ProfileBody.Length != 0)
            hash ^= ProfileBody.GetHashCode();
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

    /// <summary>
    /// Fields go out in the order 1, 2, 3: tag 8 for the varint Status, tag 18 for ProfileBody and
    /// tag 26 ((3 &lt;&lt; 3) | 2) for Message.
    /// </summary>
    void IBufferMessage.InternalWriteTo(ref WriteContext output)
    {
        if (Status != 0)
        {
            output.WriteRawTag(8);
            output.WriteInt32(Status);
        }
        if (ProfileBody.Length != 0)
        {
            output.WriteRawTag(18);
            output.WriteString(ProfileBody);
        }
        if (HasMessage)
        {
            output.WriteRawTag(26);
            output.WriteString(Message);
        }
        if (_unknownFields != null)
            _unknownFields.WriteTo(ref output);
    }

    /// <summary>
    /// Example: Status 1, ProfileBody "x" and no Message cost (1 + 1) + (1 + 1 + 1) = 5 bytes.
    /// </summary>
    public int CalculateSize()
    {
        int size = 0;
        if (Status != 0)
            size += 1 + CodedOutputStream.ComputeInt32Size(Status);
        if (ProfileBody.Length != 0)
            size += 1 + CodedOutputStream.ComputeStringSize(ProfileBody);
        if (HasMessage)
            size += 1 + CodedOutputStream.ComputeStringSize(Message);
        if (_unknownFields != null)
            size += _unknownFields.CalculateSize();
        return size;
    }

    /// <summary>
    /// Status and ProfileBody copy over only when non-default, while Message copies whenever the
    /// source has one set, even "".
    /// </summary>
    public void MergeFrom(RpcGetProfileResponse other)
    {
        if (other == null)
            return;
        if (other.Status != 0)
            Status = other.Status;
        if (other.ProfileBody.Length != 0)
            ProfileBody = other.ProfileBody;
        if (other.HasMessage)
            Message = other.Message;
        _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(CodedInputStream input)
    {
        input.ReadRawMessage(this);
    }

    /// <summary>
    /// Tag 18 fills ProfileBody and tag 26 fills Message here, the reverse of the Message tag in
    /// the other response classes; mixing them up would read one field into the other.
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
                    ProfileBody = input.ReadString();
                    break;
                case 26:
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
/// Request with two plain strings, Profile (field 1) and ProfileBody (field 2), neither with
/// presence tracking.
/// </summary>
[DebuggerDisplay("{ToString(),nq}")]
public sealed class RpcSetProfileRequest : IMessage<RpcSetProfileRequest>, IMessage, IEquatable<RpcSetProfileRequest>, IDeepCloneable<RpcSetProfileRequest>, IBufferMessage
{
    private UnknownFieldSet _unknownFields;
    public const int ProfileFieldNumber = 1;
    /// <summary>
    /// Both backing strings start as "" so the getters never return null.
    /// </summary>
    private string profile_ = "";
    public const int ProfileBodyFieldNumber = 2;
    private string profileBody_ = "";

    public static MessageParser<RpcSetProfileRequest> Parser { get; } = new(() => new RpcSetProfileRequest());
    /// <summary>
    /// The index must match this message's position in the file's message list.
    /// </summary>
    public static MessageDescriptor Descriptor => ZaltavanReflection.Descriptor.MessageTypes[14];
    MessageDescriptor IMessage.Descriptor => Descriptor;

    public RpcSetProfileRequest()
    {
    }

    /// <summary>
    /// Copies two immutable strings and a copied unknown-field set, leaving nothing shared that can
    /// change.
    /// </summary>
    public RpcSetProfileRequest(RpcSetProfileRequest other) : this()
    {
        profile_ = other.profile_;
        profileBody_ = other.profileBody_;
        _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
    }

    public RpcSetProfileRequest Clone() => new RpcSetProfileRequest(this);

    /// <summary>
    /// Both setters reject null; "" is the unset value for each.
    /// </summary>
    public string Profile { get => profile_; set => profile_ = ProtoPreconditions.CheckNotNull(value, nameof(value)); }
    public string ProfileBody { get => profileBody_; set => profileBody_ = ProtoPreconditions.CheckNotNull(value, nameof(value)); }

    public override bool Equals(object other) => Equals(other as RpcSetProfileRequest);

    /// <summary>
    /// Profile is compared before ProfileBody, then the unknown fields.
    /// </summary>
    public bool Equals(RpcSetProfileRequest other)
    {
        if (other == null)
            return false;
        if (ReferenceEquals(other, this))
            return true;
        if (Profile != other.Profile)
            return false;
        if (ProfileBody != other.ProfileBody)
            return false;
        return Equals(_unknownFields, other._unknownFields);
    }

    /// <summary>
    /// A default instance with both strings empty hashes to 1.
    /// </summary>
    public override int GetHashCode()
    {
        int hash = 1;
        if (Profile.Length != 0)
            hash ^= Profile.GetHashCode();
        if (ProfileBody.Length != 0)
            hash ^= ProfileBody.GetHashCode();
        if (_unknownFields != null)
            hash ^= _unknownFields.GetHashCode();
        return hash;
    }

    public override string ToString() => JsonFormatter.ToDiagnosticString(this);

    public void WriteTo(CodedOutputStream output)
    {
        output.WriteRawMessage(this);
    }

    /// <summary>
    /// Tag 10 carries Profile and tag 18 carries ProfileBody, both length-delimited; an empty
    /// string writes nothing for its field.
    /// </summary>
    void IBufferMessage.InternalWriteTo(ref WriteContext output)
    {
        if (Profile.Length != 0)
        {
            output.WriteRawTag(10);
            output.WriteString(Profile);
        }
        if (ProfileBody.Length != 0)
        {
            output.WriteRawTag(18);
            output.WriteString(ProfileBody);
        }
        if (_unknownFields != null)
            _unknownFields.WriteTo(ref output);
    }

    /// <summary>
    /// Example: Profile "a" and ProfileBody "bc" cost (1 + 1 + 1) + (1 + 1 + 2) = 7 bytes.
    /// </summary>
    public int CalculateSize()
    {
        int size = 0;
        if (Profile.Length != 0)
            size += 1 + CodedOutputStream.ComputeStringSize(Profile);
        if (ProfileBody.Length != 0)
            size += 1 + CodedOutputStream.ComputeStringSize(ProfileBody);
        if (_unknownFields != null)
            size += _unknownFields.CalculateSize();
        return size;
    }

    /// <summary>
    /// Each field merges on its own, so a source with only ProfileBody set updates the body and
    /// keeps this Profile.
    /// </summary>
    public void MergeFrom(RpcSetProfileRequest other)
    {
        if (other == null)
            return;
        if (other.Profile.Length != 0)
            Profile = other.Profile;
        if (other.ProfileBody.Length != 0)
            ProfileBody = other.ProfileBody;
        _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(CodedInputStream input)
    {
        input.ReadRawMessage(this);
    }

    /// <summary>
    /// A later tag 10 or 18 on the wire replaces the earlier value of that field.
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
                case 10:
                    Profile = input.ReadString();
                    break;
                case 18:
                    ProfileBody = input.ReadString();
                    break;
                default:
                    _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                    break;
            }
        }
    }
}

/// <summary>
/// Response with Status (field 1) and a presence-tracked Message (field 2), laid out on the wire
/// the same way as the list response without its list.
/// </summary>
[DebuggerDisplay("{ToString(),nq}")]
public sealed class RpcSetProfileResponse : IMessage<RpcSetProfileResponse>, IMessage, IEquatable<RpcSetProfileResponse>, IDeepCloneable<RpcSetProfileResponse>, IBufferMessage
{
    private UnknownFieldSet _unknownFields;
    public const int StatusFieldNumber = 1;
    private int status_;
    public const int MessageFieldNumber = 2;
    /// <summary>
    /// Null means absent; only ClearMessage restores that after a set.
    /// </summary>
    private string message_;

    public static MessageParser<RpcSetProfileResponse> Parser { get; } = new(() => new RpcSetProfileResponse());
    /// <summary>
    /// The index must match this message's position in the file's message list.
    /// </summary>
    public static MessageDescriptor Descriptor => ZaltavanReflection.Descriptor.MessageTypes[15];
    MessageDescriptor IMessage.Descriptor => Descriptor;

    public RpcSetProfileResponse()
    {
    }

    /// <summary>
    /// Status is a value and Message an immutable string, so only the unknown fields need copying.
    /// </summary>
    public RpcSetProfileResponse(RpcSetProfileResponse other) : this()
    {
        status_ = other.status_;
        message_ = other.message_;
        _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
    }

    public RpcSetProfileResponse Clone() => new RpcSetProfileResponse(this);

    public int Status { get => status_; set => status_ = value; }
    /// <summary>
    /// Reads as "" when absent; assigning null throws instead of clearing.
    /// </summary>
    public string Message { get => message_ ?? MessageDefaultValue; set => message_ = ProtoPreconditions.CheckNotNull(value, nameof(value)); }
    private static readonly string MessageDefaultValue = "";

    public bool HasMessage => message_ != null;

    /// <summary>
    /// After this, HasMessage is false and the field is left out of writing, sizing and hashing.
    /// </summary>
    public void ClearMessage()
    {
        message_ = null;
    }

    public override bool Equals(object other) => Equals(other as RpcSetProfileResponse);

    /// <summary>
    /// Compares Status, then Message, then the unknown fields.
    /// </summary>
    public bool Equals(RpcSetProfileResponse other)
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
    /// Message contributes only when present, so a message with Status 0 and no Message hashes to
    /// 1.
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

    /// <summary>
    /// Tag 8 writes Status as a varint and tag 18 writes Message; Status 0 and an absent Message
    /// give an empty output.
    /// </summary>
    void IBufferMessage.InternalWriteTo(ref WriteContext output)
    {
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

    /// <summary>
    /// Example: Status 2 with Message "done" costs (1 + 1) + (1 + 1 + 4) = 8 bytes.
    /// </summary>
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
    /// A source with Status 0 leaves this Status unchanged, so merging cannot report a zero status
    /// over a non-zero one.
    /// </summary>
    public void MergeFrom(RpcSetProfileResponse other)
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
    /// Reading tag 18 sets presence even for an empty string, so HasMessage becomes true after
    /// parsing it.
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
/// Request with one string Profile (field 1), where "" stands for unset.
/// </summary>
[DebuggerDisplay("{ToString(),nq}")]
public sealed class RpcRemoveProfileRequest : IMessage<RpcRemoveProfileRequest>, IMessage, IEquatable<RpcRemoveProfileRequest>, IDeepCloneable<RpcRemoveProfileRequest>, IBufferMessage
{
    private UnknownFieldSet _unknownFields;
    public const int ProfileFieldNumber = 1;
    /// <summary>
    /// Starting at "" keeps Length checks null-safe.
    /// </summary>
    private string profile_ = "";

    public static MessageParser<RpcRemoveProfileRequest> Parser { get; } = new(() => new RpcRemoveProfileRequest());
    /// <summary>
    /// The index must match this message's position in the file's message list.
    /// </summary>
    public static MessageDescriptor Descriptor => ZaltavanReflection.Descriptor.MessageTypes[16];
    MessageDescriptor IMessage.Descriptor => Descriptor;

    public RpcRemoveProfileRequest()
    {
    }

    /// <summary>
    /// Copies the string reference and a copy of the unknown fields, leaving nothing mutable
    /// shared.
    /// </summary>
    public RpcRemoveProfileRequest(RpcRemoveProfileRequest other) : this()
    {
        profile_ = other.profile_;
        _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
    }

    public RpcRemoveProfileRequest Clone() => new RpcRemoveProfileRequest(this);

    /// <summary>
    /// Rejects null; "" is the only way to express no value.
    /// </summary>
    public string Profile { get => profile_; set => profile_ = ProtoPreconditions.CheckNotNull(value, nameof(value)); }

    public override bool Equals(object other) => Equals(other as RpcRemoveProfileRequest);

    /// <summary>
    /// Equal only when Profile and the unknown fields both match.
    /// </summary>
    public bool Equals(RpcRemoveProfileRequest other)
    {
        if (other == null)
            return false;
        if (ReferenceEquals(other, this))
            return true;
        if (Profile != other.Profile)
            return false;
        return Equals(_unknownFields, other._unknownFields);
    }

    /// <summary>
    /// Empty Profile adds nothing, giving 1 for a default instance.
    /// </summary>
    public override int GetHashCode()
    {
        int hash = 1;
        if (Profile.Length != 0)
            hash ^= Profile.GetHashCode();
        if (_unknownFields != null)
            hash ^= _unknownFields.GetHashCode();
        return hash;
    }

    public override string ToString() => JsonFormatter.ToDiagnosticString(this);

    public void WriteTo(CodedOutputStream output)
    {
        output.WriteRawMessage(this);
    }

    /// <summary>
    /// Tag 10 carries Profile as a length-delimited string; an empty Profile writes nothing before
    /// the unknown fields.
    /// </summary>
    void IBufferMessage.InternalWriteTo(ref WriteContext output)
    {
        if (Profile.Length != 0)
        {
            output.WriteRawTag(10);
            output.WriteString(Profile);
        }
        if (_unknownFields != null)
            _unknownFields.WriteTo(ref output);
    }

    /// <summary>
    /// Tag byte plus length varint plus UTF-8 bytes, e.g. "p1" costs 1 + 1 + 2 = 4.
    /// </summary>
    public int CalculateSize()
    {
        int size = 0;
        if (Profile.Length != 0)
            size += 1 + CodedOutputStream.ComputeStringSize(Profile);
        if (_unknownFields != null)
            size += _unknownFields.CalculateSize();
        return size;
    }

    /// <summary>
    /// An empty source Profile is ignored, so merging cannot blank a set value.
    /// </summary>
    public void MergeFrom(RpcRemoveProfileRequest other)
    {
        if (other == null)
            return;
        if (other.Profile.Length != 0)
            Profile = other.Profile;
        _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(CodedInputStream input)
    {
        input.ReadRawMessage(this);
    }

    /// <summary>
    /// A tag 10 with any other payload length still goes through ReadString; other tags land in
    /// _unknownFields.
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
                case 10:
                    Profile = input.ReadString();
                    break;
                default:
                    _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                    break;
            }
        }
    }
}

/// <summary>
/// Response with Status (field 1) and a presence-tracked Message (field 2).
/// </summary>
[DebuggerDisplay("{ToString(),nq}")]
public sealed class RpcRemoveProfileResponse : IMessage<RpcRemoveProfileResponse>, IMessage, IEquatable<RpcRemoveProfileResponse>, IDeepCloneable<RpcRemoveProfileResponse>, IBufferMessage
{
    private UnknownFieldSet _unknownFields;
    public const int StatusFieldNumber = 1;
    private int status_;
    public const int MessageFieldNumber = 2;
    /// <summary>
    /// Null means absent; "" set explicitly counts as present.
    /// </summary>
    private string message_;

    public static MessageParser<RpcRemoveProfileResponse> Parser { get; } = new(() => new RpcRemoveProfileResponse());
    /// <summary>
    /// The index must match this message's position in the file's message list.
    /// </summary>
    public static MessageDescriptor Descriptor => ZaltavanReflection.Descriptor.MessageTypes[17];
    MessageDescriptor IMessage.Descriptor => Descriptor;

    public RpcRemoveProfileResponse()
    {
    }

    /// <summary>
    /// Only the unknown fields need a real copy; the other values are immutable.
    /// </summary>
    public RpcRemoveProfileResponse(RpcRemoveProfileResponse other) : this()
    {
        status_ = other.status_;
        message_ = other.message_;
        _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
    }

    public RpcRemoveProfileResponse Clone() => new RpcRemoveProfileResponse(this);

    public int Status { get => status_; set => status_ = value; }
    /// <summary>
    /// Reads as "" when absent; the setter throws on null.
    /// </summary>
    public string Message { get => message_ ?? MessageDefaultValue; set => message_ = ProtoPreconditions.CheckNotNull(value, nameof(value)); }
    private static readonly string MessageDefaultValue = "";

    public bool HasMessage => message_ != null;

    /// <summary>
    /// Makes Message absent again so it is no longer written.
    /// </summary>
    public void ClearMessage()
    {
        message_ = null;
    }

    public override bool Equals(object other) => Equals(other as RpcRemoveProfileResponse);

    /// <summary>
    /// Compares Status, Message, then the unknown fields in that order.
    /// </summary>
    public bool Equals(RpcRemoveProfileResponse other)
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
    /// Terms appear only for fields that would be written.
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

    /// <summary>
    /// Status goes out as tag 8 varint only when non-zero, Message as tag 18 only when present.
    /// </summary>
    void IBufferMessage.InternalWriteTo(ref WriteContext output)
    {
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

    /// <summary>
    /// Example: Status -1 alone costs 1 + 10 = 11 bytes, since a negative int32 is encoded as a
    /// ten-byte varint.
    /// </summary>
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
    /// Non-zero Status and a present Message copy over; absent values leave this instance as it
    /// was.
    /// </summary>
    public void MergeFrom(RpcRemoveProfileResponse other)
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
    /// Both known fields are read by exact tag; a Status sent under another wire type ends up in
    /// _unknownFields.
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
/// Request with one string Profile (field 1) and no presence tracking.
/// </summary>
[DebuggerDisplay("{ToString(),nq}")]
public sealed class RpcDuplicateProfileRequest : IMessage<RpcDuplicateProfileRequest>, IMessage, IEquatable<RpcDuplicateProfileRequest>, IDeepCloneable<RpcDuplicateProfileRequest>, IBufferMessage
{
    private UnknownFieldSet _unknownFields;
    public const int ProfileFieldNumber = 1;
    /// <summary>
    /// Starts as "" so the getter never returns null.
    /// </summary>
    private string profile_ = "";

    public static MessageParser<RpcDuplicateProfileRequest> Parser { get; } = new(() => new RpcDuplicateProfileRequest());
    /// <summary>
    /// The index must match this message's position in the file's message list.
    /// </summary>
    public static MessageDescriptor Descriptor => ZaltavanReflection.Descriptor.MessageTypes[18];
    MessageDescriptor IMessage.Descriptor => Descriptor;

    public RpcDuplicateProfileRequest()
    {
    }

    /// <summary>
    /// Copies the immutable string and a copy of the unknown fields.
    /// </summary>
    public RpcDuplicateProfileRequest(RpcDuplicateProfileRequest other) : this()
    {
        profile_ = other.profile_;
        _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
    }

    public RpcDuplicateProfileRequest Clone() => new RpcDuplicateProfileRequest(this);

    /// <summary>
    /// Rejects null; "" marks the field as unset.
    /// </summary>
    public string Profile { get => profile_; set => profile_ = ProtoPreconditions.CheckNotNull(value, nameof(value)); }

    public override bool Equals(object other) => Equals(other as RpcDuplicateProfileRequest);

    /// <summary>
    /// Equal only when Profile and the unknown fields match.
    /// </summary>
    public bool Equals(RpcDuplicateProfileRequest other)
    {
        if (other == null)
            return false;
        if (ReferenceEquals(other, this))
            return true;
        if (Profile != other.Profile)
            return false;
        return Equals(_unknownFields, other._unknownFields);
    }

    /// <summary>
    /// A default instance hashes to 1 because empty Profile adds nothing.
    /// </summary>
    public override int GetHashCode()
    {
        int hash = 1;
        if (Profile.Length != 0)
            hash ^= Profile.GetHashCode();
        if (_unknownFields != null)
            hash ^= _unknownFields.GetHashCode();
        return hash;
    }

    public override string ToString() => JsonFormatter.ToDiagnosticString(this);

    public void WriteTo(CodedOutputStream output)
    {
        output.WriteRawMessage(this);
    }

    /// <summary>
    /// Writes tag 10 and the string only for a non-empty Profile, then any unknown fields.
    /// </summary>
    void IBufferMessage.InternalWriteTo(ref WriteContext output)
    {
        if (Profile.Length != 0)
        {
            output.WriteRawTag(10);
            output.WriteString(Profile);
        }
        if (_unknownFields != null)
            _unknownFields.WriteTo(ref output);
    }

    /// <summary>
    /// Must match InternalWriteTo byte for byte; an empty Profile with no unknown fields gives 0.
    /// </summary>
    public int CalculateSize()
    {
        int size = 0;
        if (Profile.Length != 0)
            size += 1 + CodedOutputStream.ComputeStringSize(Profile);
        if (_unknownFields != null)
            size += _unknownFields.CalculateSize();
        return size;
    }

    /// <summary>
    /// Only a non-empty source Profile replaces this one.
    /// </summary>
    public void MergeFrom(RpcDuplicateProfileRequest other)
    {
        if (other == null)
            return;
        if (other.Profile.Length != 0)
            Profile = other.Profile;
        _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(CodedInputStream input)
    {
        input.ReadRawMessage(this);
    }

    /// <summary>
    /// The last tag 10 on the wire decides Profile; unrecognised tags are kept.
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
                case 10:
                    Profile = input.ReadString();
                    break;
                default:
                    _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                    break;
            }
        }
    }
}

/// <summary>
/// Response with Status (field 1) and a presence-tracked Message (field 2).
/// </summary>
[DebuggerDisplay("{ToString(),nq}")]
public sealed class RpcDuplicateProfileResponse : IMessage<RpcDuplicateProfileResponse>, IMessage, IEquatable<RpcDuplicateProfileResponse>, IDeepCloneable<RpcDuplicateProfileResponse>, IBufferMessage
{
    private UnknownFieldSet _unknownFields;
    public const int StatusFieldNumber = 1;
    private int status_;
    public const int MessageFieldNumber = 2;
    /// <summary>
    /// Null means absent, separate from a set "".
    /// </summary>
    private string message_;

    public static MessageParser<RpcDuplicateProfileResponse> Parser { get; } = new(() => new RpcDuplicateProfileResponse());
    /// <summary>
    /// The index must match this message's position in the file's message list.
    /// </summary>
    public static MessageDescriptor Descriptor => ZaltavanReflection.Descriptor.MessageTypes[19];
    MessageDescriptor IMessage.Descriptor => Descriptor;

    public RpcDuplicateProfileResponse()
    {
    }

    /// <summary>
    /// Produces an independent instance; only the unknown fields need copying.
    /// </summary>
    public RpcDuplicateProfileResponse(RpcDuplicateProfileResponse other) : this()
    {
        status_ = other.status_;
        message_ = other.message_;
        _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
    }

    public RpcDuplicateProfileResponse Clone() => new RpcDuplicateProfileResponse(this);

    public int Status { get => status_; set => status_ = value; }
    /// <summary>
    /// Reads as "" when absent; null assignments throw.
    /// </summary>
    public string Message { get => message_ ?? MessageDefaultValue; set => message_ = ProtoPreconditions.CheckNotNull(value, nameof(value)); }
    private static readonly string MessageDefaultValue = "";

    public bool HasMessage => message_ != null;

    /// <summary>
    /// Resets Message to absent so it is dropped from output and hashing.
    /// </summary>
    public void ClearMessage()
    {
        message_ = null;
    }

    public override bool Equals(object other) => Equals(other as RpcDuplicateProfileResponse);

    /// <summary>
    /// Compares Status, Message, then the unknown fields.
    /// </summary>
    public bool Equals(RpcDuplicateProfileResponse other)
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
    /// A default instance hashes to 1.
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

    /// <summary>
    /// Tag 8 for a non-zero Status, tag 18 for a present Message, then the unknown fields.
    /// </summary>
    void IBufferMessage.InternalWriteTo(ref WriteContext output)
    {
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

    /// <summary>
    /// Example: Status 0 with Message "" set costs 1 + 1 = 2 bytes, the tag and a zero length.
    /// </summary>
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
    /// Copies a non-zero Status and any present Message; everything else stays.
    /// </summary>
    public void MergeFrom(RpcDuplicateProfileResponse other)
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
    /// Stops at end of input or an end-group tag; other tags go to _unknownFields.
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
/// Request with two plain strings, Profile (field 1) and ProfileBody (field 2), each treated as
/// unset when empty.
/// </summary>
[DebuggerDisplay("{ToString(),nq}")]
public sealed class RpcImportProfileRequest : IMessage<RpcImportProfileRequest>, IMessage, IEquatable<RpcImportProfileRequest>, IDeepCloneable<RpcImportProfileRequest>, IBufferMessage
{
    private UnknownFieldSet _unknownFields;
    public const int ProfileFieldNumber = 1;
    private string profile_ = "";
    public const int ProfileBodyFieldNumber = 2;
    /// <summary>
    /// Both strings start as "" so Length checks need no null guard.
    /// </summary>
    private string profileBody_ = "";

    public static MessageParser<RpcImportProfileRequest> Parser { get; } = new(() => new RpcImportProfileRequest());
    /// <summary>
    /// The index must match this message's position in the file's message list.
    /// </summary>
    public static MessageDescriptor Descriptor => ZaltavanReflection.Descriptor.MessageTypes[20];
    MessageDescriptor IMessage.Descriptor => Descriptor;

    public RpcImportProfileRequest()
    {
    }

    /// <summary>
    /// Copies two immutable strings and a copy of the unknown fields.
    /// </summary>
    public RpcImportProfileRequest(RpcImportProfileRequest other) : this()
    {
        profile_ = other.profile_;
        profileBody_ = other.profileBody_;
        _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
    }

    public RpcImportProfileRequest Clone() => new RpcImportProfileRequest(this);

    /// <summary>
    /// Both setters reject null; there is no presence tracking for either field.
    /// </summary>
    public string Profile { get => profile_; set => profile_ = ProtoPreconditions.CheckNotNull(value, nameof(value)); }
    public string ProfileBody { get => profileBody_; set => profileBody_ = ProtoPreconditions.CheckNotNull(value, nameof(value)); }

    public override bool Equals(object other) => Equals(other as RpcImportProfileRequest);

    /// <summary>
    /// Compares Profile, ProfileBody, then the unknown fields.
    /// </summary>
    public bool Equals(RpcImportProfileRequest other)
    {
        if (other == null)
            return false;
        if (ReferenceEquals(other, this))
            return true;
        if (Profile != other.Profile)
            return false;
        if (ProfileBody != other.ProfileBody)
            return false;
        return Equals(_unknownFields, other._unknownFields);
    }

    /// <summary>
    /// Empty strings add nothing, so a default instance hashes to 1.
    /// </summary>
    public override int GetHashCode()
    {
        int hash = 1;
        if (Profile.Length != 0)
            hash ^= Profile.GetHashCode();
        if (ProfileBody.Length != 0)
            hash ^= ProfileBody.GetHashCode();
        if (_unknownFields != null)
            hash ^= _unknownFields.GetHashCode();
        return hash;
    }

    public override string ToString() => JsonFormatter.ToDiagnosticString(this);

    public void WriteTo(CodedOutputStream output)
    {
        output.WriteRawMessage(this);
    }

    /// <summary>
    /// Profile goes out as tag 10 and ProfileBody as tag 18, each only when non-empty, then the
    /// unknown fields.
    /// </summary>
    void IBufferMessage.InternalWriteTo(ref WriteContext output)
    {
        if (Profile.Length != 0)
        {
            output.WriteRawTag(10);
            output.WriteString(Profile);
        }
        if (ProfileBody.Length != 0)
        {
            output.WriteRawTag(18);
            output.WriteString(ProfileBody);
        }
        if (_unknownFields != null)
            _unknownFields.WriteTo(ref output);
    }

    /// <summary>
    /// Example: Profile "x" with an empty ProfileBody costs 1 + 1 + 1 = 3 bytes, as the body is
    /// left out.
    /// </summary>
    public int CalculateSize()
    {
        int size = 0;
        if (Profile.Length != 0)
            size += 1 + CodedOutputStream.ComputeStringSize(Profile);
        if (ProfileBody.Length != 0)
            size += 1 + CodedOutputStream.ComputeStringSize(ProfileBody);
        if (_unknownFields != null)
            size += _unknownFields.CalculateSize();
        return size;
    }

    /// <summary>
    /// Each string merges independently and only when non-empty in the source.
    /// </summary>
    public void MergeFrom(RpcImportProfileRequest other)
    {
        if (other == null)
            return;
        if (other.Profile.Length != 0)
            Profile = other.Profile;
        if (other.ProfileBody.Length != 0)
            ProfileBody = other.ProfileBody;
        _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(CodedInputStream input)
    {
        input.ReadRawMessage(this);
    }

    /// <summary>
    /// Tag 10 fills Profile and tag 18 fills ProfileBody; a repeated tag overwrites the earlier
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
                case 10:
                    Profile = input.ReadString();
                    break;
                case 18:
                    ProfileBody = input.ReadString();
                    break;
                default:
                    _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                    break;
            }
        }
    }
}
