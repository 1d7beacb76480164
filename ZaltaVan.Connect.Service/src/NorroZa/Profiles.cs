/*
 * Defines four Protocol Buffers message types: two responses that pair an int status with an
 * optional text message, a rename request holding two strings, and a log response holding a list
 * of strings. Each type writes itself through WriteTo, which hands off to InternalWriteTo. Each
 * type reads through MergeFrom(CodedInputStream), which hands off to InternalMergeFrom.
 * CalculateSize must predict exactly the bytes InternalWriteTo emits, so the two must change
 * together. Fields the parser does not recognise are kept in _unknownFields and written back out,
 * so data from newer senders survives a round trip.
 */
using System;
using System.Diagnostics;
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.Reflection;

namespace NorroZa;

[DebuggerDisplay("{ToString(),nq}")]
public sealed class RpcImportProfileResponse : IMessage<RpcImportProfileResponse>, IMessage, IEquatable<RpcImportProfileResponse>, IDeepCloneable<RpcImportProfileResponse>, IBufferMessage
{
    /// <summary>
    /// Stays null until an unrecognised field is read or merged in; every method checks for null
    /// before using it.
    /// </summary>
    private UnknownFieldSet _unknownFields;
    public const int StatusFieldNumber = 1;
    private int status_;
    public const int MessageFieldNumber = 2;
    /// <summary>
    /// Null means the field is absent, which lets HasMessage tell "never set" apart from an
    /// explicit empty string.
    /// </summary>
    private string message_;

    public static MessageParser<RpcImportProfileResponse> Parser { get; } = new(() => new RpcImportProfileResponse());
    /// <summary>
    /// Looks up this type by its position in the generated file descriptor, so the index must match
    /// where this message sits in that list.
    /// </summary>
    public static MessageDescriptor Descriptor => ZaltavanReflection.Descriptor.MessageTypes[21];
    MessageDescriptor IMessage.Descriptor => Descriptor;

    public RpcImportProfileResponse()
    {
    }

    public RpcImportProfileResponse(RpcImportProfileResponse other) : this()
    {
        // Strings are immutable, so copying the references is enough for the clone to be
        // independent.
        status_ = other.status_;
        message_ = other.message_;
        _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
    }

    public RpcImportProfileResponse Clone() => new RpcImportProfileResponse(this);

    public int Status { get => status_; set => status_ = value; }
    /// <summary>
    /// Reading an absent message yields an empty string rather than null; assigning null throws, so
    /// ClearMessage is the only way back to the absent state.
    /// </summary>
    public string Message { get => message_ ?? MessageDefaultValue; set => message_ = Google.Protobuf.ProtoPreconditions.CheckNotNull(value, nameof(value)); }
    private static readonly string MessageDefaultValue = "";

    public bool HasMessage => message_ != null;

    public void ClearMessage()
    {
        message_ = null;
    }

    public override bool Equals(object other) => Equals(other as RpcImportProfileResponse);

    public bool Equals(RpcImportProfileResponse other)
    {
        if (other == null)
            return false;
        if (ReferenceEquals(other, this))
            return true;
        if (Status != other.Status)
            return false;
        // Compares through the getter, so an absent message and an empty one count as the same
        // value here.
        if (Message != other.Message)
            return false;
        return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode()
    {
        // Status adds to the hash only when it is nonzero, and Message only when present, which
        // matches which fields get serialized.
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
        // Zero is the default and is not written at all. Tag 8 is field 1 with the varint wire
        // type, that is (1 << 3) | 0.
        if (Status != 0)
        {
            output.WriteRawTag(8);
            output.WriteInt32(Status);
        }
        if (HasMessage)
        {
            // Tag 18 is field 2 with the length-delimited wire type, (2 << 3) | 2. The message is
            // written whenever present, even if it is empty.
            output.WriteRawTag(18);
            output.WriteString(Message);
        }
        if (_unknownFields != null)
            _unknownFields.WriteTo(ref output);
    }

    public int CalculateSize()
    {
        int size = 0;
        // Each tag here fits in one byte, hence the 1. For example, Status 300 takes 1 + 2 = 3
        // bytes, and a negative Status takes 1 + 10 = 11 because negative int32 values are
        // sign-extended to ten varint bytes.
        if (Status != 0)
            size += 1 + CodedOutputStream.ComputeInt32Size(Status);
        if (HasMessage)
            size += 1 + CodedOutputStream.ComputeStringSize(Message);
        if (_unknownFields != null)
            size += _unknownFields.CalculateSize();
        return size;
    }

    public void MergeFrom(RpcImportProfileResponse other)
    {
        if (other == null)
            return;
        // A zero Status in other cannot overwrite a nonzero one here, because zero is
        // indistinguishable from "not set".
        if (other.Status != 0)
            Status = other.Status;
        if (other.HasMessage)
            Message = other.Message;
        // Combines both sets of unknown fields rather than replacing this instance's set.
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
            // Wire type 4 is an end-group marker; returning leaves it for an enclosing group
            // parser to handle instead of treating it as a field.
            if ((tag & 7) == 4)
                return;
            switch (tag)
            {
                case 8:
                    // If a field appears more than once in the input, the last value read wins.
                    Status = input.ReadInt32();
                    break;
                case 18:
                    Message = input.ReadString();
                    break;
                default:
                    // Any other tag, including a known field number sent with an unexpected wire
                    // type, is stored as an unknown field instead of failing.
                    _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                    break;
            }
        }
    }
}

[DebuggerDisplay("{ToString(),nq}")]
public sealed class RpcRenameProfileRequest : IMessage<RpcRenameProfileRequest>, IMessage, IEquatable<RpcRenameProfileRequest>, IDeepCloneable<RpcRenameProfileRequest>, IBufferMessage
{
    private UnknownFieldSet _unknownFields;
    public const int ProfileFieldNumber = 1;
    public const int NewNameFieldNumber = 2;
    /// <summary>
    /// Both fields start as empty strings and can never be null, so this message has no presence
    /// tracking: empty means unset.
    /// </summary>
    private string profile_ = "";
    private string newName_ = "";

    public static MessageParser<RpcRenameProfileRequest> Parser { get; } = new(() => new RpcRenameProfileRequest());
    public static MessageDescriptor Descriptor => ZaltavanReflection.Descriptor.MessageTypes[22];
    MessageDescriptor IMessage.Descriptor => Descriptor;

    public RpcRenameProfileRequest()
    {
    }

    public RpcRenameProfileRequest(RpcRenameProfileRequest other) : this()
    {
        profile_ = other.profile_;
        newName_ = other.newName_;
        _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
    }

    public RpcRenameProfileRequest Clone() => new RpcRenameProfileRequest(this);

    /// <summary>
    /// Assigning null throws, so the Length checks elsewhere never meet a null.
    /// </summary>
    public string Profile { get => profile_; set => profile_ = Google.Protobuf.ProtoPreconditions.CheckNotNull(value, nameof(value)); }
    public string NewName { get => newName_; set => newName_ = Google.Protobuf.ProtoPreconditions.CheckNotNull(value, nameof(value)); }

    public override bool Equals(object other) => Equals(other as RpcRenameProfileRequest);

    public bool Equals(RpcRenameProfileRequest other)
    {
        if (other == null)
            return false;
        if (ReferenceEquals(other, this))
            return true;
        if (Profile != other.Profile)
            return false;
        if (NewName != other.NewName)
            return false;
        return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode()
    {
        int hash = 1;
        // Empty strings are skipped so the hash stays consistent with serialization, where empty
        // values are not written.
        if (Profile.Length != 0)
            hash ^= Profile.GetHashCode();
        if (NewName.Length != 0)
            hash ^= NewName.GetHashCode();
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
        // Tag 10 is field 1, length-delimited ((1 << 3) | 2). An empty Profile produces no bytes
        // at all.
        if (Profile.Length != 0)
        {
            output.WriteRawTag(10);
            output.WriteString(Profile);
        }
        if (NewName.Length != 0)
        {
            output.WriteRawTag(18);
            output.WriteString(NewName);
        }
        if (_unknownFields != null)
            _unknownFields.WriteTo(ref output);
    }

    public int CalculateSize()
    {
        int size = 0;
        // Must follow the same empty-string rule as InternalWriteTo, or the predicted size will
        // differ from the bytes written.
        if (Profile.Length != 0)
            size += 1 + CodedOutputStream.ComputeStringSize(Profile);
        if (NewName.Length != 0)
            size += 1 + CodedOutputStream.ComputeStringSize(NewName);
        if (_unknownFields != null)
            size += _unknownFields.CalculateSize();
        return size;
    }

    public void MergeFrom(RpcRenameProfileRequest other)
    {
        if (other == null)
            return;
        // Empty strings in other are skipped, so merging can set a name but never clear it back to
        // empty.
        if (other.Profile.Length != 0)
            Profile = other.Profile;
        if (other.NewName.Length != 0)
            NewName = other.NewName;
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
                // Reading assigns through the property, so the string read replaces any value
                // already held.
                case 10:
                    Profile = input.ReadString();
                    break;
                case 18:
                    NewName = input.ReadString();
                    break;
                default:
                    _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                    break;
            }
        }
    }
}

[DebuggerDisplay("{ToString(),nq}")]
public sealed class RpcRenameProfileResponse : IMessage<RpcRenameProfileResponse>, IMessage, IEquatable<RpcRenameProfileResponse>, IDeepCloneable<RpcRenameProfileResponse>, IBufferMessage
{
    private UnknownFieldSet _unknownFields;
    public const int StatusFieldNumber = 1;
    /// <summary>
    /// Same layout as the import response: field 1 is an int status and field 2 is a nullable
    /// message string with presence.
    /// </summary>
    private int status_;
    public const int MessageFieldNumber = 2;
    private string message_;

    public static MessageParser<RpcRenameProfileResponse> Parser { get; } = new(() => new RpcRenameProfileResponse());
    /// <summary>
    /// Position 23 in the generated descriptor's message list; it must match this type's declared
    /// order there.
    /// </summary>
    public static MessageDescriptor Descriptor => ZaltavanReflection.Descriptor.MessageTypes[23];
    MessageDescriptor IMessage.Descriptor => Descriptor;

    public RpcRenameProfileResponse()
    {
    }

    public RpcRenameProfileResponse(RpcRenameProfileResponse other) : this()
    {
        status_ = other.status_;
        message_ = other.message_;
        _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
    }

    public RpcRenameProfileResponse Clone() => new RpcRenameProfileResponse(this);

    public int Status { get => status_; set => status_ = value; }
    /// <summary>
    /// An absent message reads as empty; ClearMessage restores the absent state, since null
    /// assignment throws.
    /// </summary>
    public string Message { get => message_ ?? MessageDefaultValue; set => message_ = Google.Protobuf.ProtoPreconditions.CheckNotNull(value, nameof(value)); }
    private static readonly string MessageDefaultValue = "";

    public bool HasMessage => message_ != null;

    public void ClearMessage()
    {
        message_ = null;
    }

    public override bool Equals(object other) => Equals(other as RpcRenameProfileResponse);

    public bool Equals(RpcRenameProfileResponse other)
    {
        if (other == null)
            return false;
        if (ReferenceEquals(other, this))
            return true;
        if (Status != other.Status)
            return false;
        // An unset message and an explicitly empty one compare equal because both read as ""
        // through the getter.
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
        // Zero status is omitted from the output, so a receiver sees it as the default rather than
        // as a written value.
        if (Status != 0)
        {
            output.WriteRawTag(8);
            output.WriteInt32(Status);
        }
        if (HasMessage)
        {
            // Written whenever HasMessage is true, so an explicit empty string still goes out as
            // tag 18 followed by a zero length.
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

    public void MergeFrom(RpcRenameProfileResponse other)
    {
        if (other == null)
            return;
        // Nonzero status from other overwrites; zero leaves the current value unchanged.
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
            // Stops at an end-group tag so the surrounding parser can consume it.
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

[DebuggerDisplay("{ToString(),nq}")]
public sealed class RpcReadLogResponse : IMessage<RpcReadLogResponse>, IMessage, IEquatable<RpcReadLogResponse>, IDeepCloneable<RpcReadLogResponse>, IBufferMessage
{
    private UnknownFieldSet _unknownFields;
    public const int MessagesFieldNumber = 1;
    /// <summary>
    /// The codec carries tag 10 (field 1, length-delimited) and is shared by the write, size and
    /// parse paths, so all three agree on the encoding.
    /// </summary>
    private static readonly FieldCodec<string> _repeated_messages_codec = FieldCodec.ForString(10);
    /// <summary>
    /// Readonly, yet reassigned in the copy constructor, which the language allows inside a
    /// constructor; the Messages property exposes this same live list for callers to modify.
    /// </summary>
    private readonly RepeatedField<string> messages_ = new();

    public static MessageParser<RpcReadLogResponse> Parser { get; } = new(() => new RpcReadLogResponse());
    public static MessageDescriptor Descriptor => ZaltavanReflection.Descriptor.MessageTypes[24];
    MessageDescriptor IMessage.Descriptor => Descriptor;

    public RpcReadLogResponse()
    {
    }

    public RpcReadLogResponse(RpcReadLogResponse other) : this()
    {
        // The list is copied so that changes to the clone's Messages do not show up in the
        // original.
        messages_ = other.messages_.Clone();
        _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
    }

    public RpcReadLogResponse Clone() => new RpcReadLogResponse(this);

    public RepeatedField<string> Messages => messages_;

    public override bool Equals(object other) => Equals(other as RpcReadLogResponse);

    public bool Equals(RpcReadLogResponse other)
    {
        if (other == null)
            return false;
        if (ReferenceEquals(other, this))
            return true;
        // Equality is by element and order, so the same strings in a different order make the
        // messages unequal.
        if (!messages_.Equals(other.messages_))
            return false;
        return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode()
    {
        int hash = 1;
        // The list always contributes to the hash, even when empty, unlike the scalar fields in
        // the other types.
        hash ^= messages_.GetHashCode();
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
        // Writes one tag 10 plus string for each entry, in list order; an empty list writes
        // nothing.
        messages_.WriteTo(ref output, _repeated_messages_codec);
        if (_unknownFields != null)
            _unknownFields.WriteTo(ref output);
    }

    public int CalculateSize()
    {
        int size = 0;
        // Sums the tag, length prefix and bytes of every entry; for ["ab", "c"] that is (1 + 1 +
        // 2) + (1 + 1 + 1) = 7.
        size += messages_.CalculateSize(_repeated_messages_codec);
        if (_unknownFields != null)
            size += _unknownFields.CalculateSize();
        return size;
    }

    public void MergeFrom(RpcReadLogResponse other)
    {
        if (other == null)
            return;
        // Appends other's entries after the existing ones instead of replacing them, so merging
        // [a] into [b] gives [b, a].
        messages_.Add(other.messages_);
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
            // Any tag other than 10 goes to the unknown fields; each tag 10 occurrence appends its
            // entry, preserving the order in the input.
            if (tag != 10)
                _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            else
                messages_.AddEntriesFrom(ref input, _repeated_messages_codec);
        }
    }
}
