/*
 * Six protobuf message classes built on Google.Protobuf: two requests carrying flags and directory
 * paths or name, email and text, two replies carrying an integer status and text, a progress
 * record, and a chunk of raw bytes with a size. Each class works the same way: WriteTo and
 * MergeFrom(CodedInputStream) hand off to the library, which calls back into InternalWriteTo and
 * InternalMergeFrom. CalculateSize must predict exactly the bytes InternalWriteTo emits, field by
 * field and in the same conditions. Fields without presence tracking are left off the wire when
 * they hold their default (false, zero, empty), while fields that track presence are written
 * whenever set, even to a default value. Fields the parser does not recognize are kept in
 * _unknownFields and written back out, so they survive a parse and re-serialize.
 */
using System;
using System.Diagnostics;
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.Reflection;

namespace NorroZa;

/// <summary>
/// The debugger shows each instance as its JSON diagnostic string without surrounding quotes,
/// because of the nq specifier.
/// </summary>
[DebuggerDisplay("{ToString(),nq}")]
public sealed class RpcFeedbackBuildRequest : IMessage<RpcFeedbackBuildRequest>, IMessage, IEquatable<RpcFeedbackBuildRequest>, IDeepCloneable<RpcFeedbackBuildRequest>, IBufferMessage
{
    /// <summary>
    /// Stays null until an unrecognized field is parsed or merged in; it is written after all known
    /// fields.
    /// </summary>
    private UnknownFieldSet _unknownFields;
    /// <summary>
    /// The wire tag of a field is its number shifted left by three, ORed with the wire type, so
    /// this bool field 1 (varint, type 0) travels as tag 8.
    /// </summary>
    public const int IncludeLogsFieldNumber = 1;
    private bool includeLogs_;
    public const int IncludeDumpsFieldNumber = 2;
    private bool includeDumps_;
    public const int AppDataDirectoryFieldNumber = 3;
    /// <summary>
    /// Strings start as "" rather than null, and the setters reject null, so the Length checks in
    /// hashing, writing and merging can never hit a null.
    /// </summary>
    private string appDataDirectory_ = "";
    public const int AppTempDirectoryFieldNumber = 4;
    private string appTempDirectory_ = "";

    /// <summary>
    /// The factory builds a fresh instance for every parse, so parsed messages never share state.
    /// </summary>
    public static MessageParser<RpcFeedbackBuildRequest> Parser { get; } = new(() => new RpcFeedbackBuildRequest());
    /// <summary>
    /// Looked up by position, so index 25 must match this message's place in the reflection
    /// descriptor's message list.
    /// </summary>
    public static MessageDescriptor Descriptor => ZaltavanReflection.Descriptor.MessageTypes[25];
    MessageDescriptor IMessage.Descriptor => Descriptor;

    public RpcFeedbackBuildRequest()
    {
    }

    /// <summary>
    /// Strings are immutable, so copying the references gives an independent copy; only the
    /// unknown-field set is cloned.
    /// </summary>
    public RpcFeedbackBuildRequest(RpcFeedbackBuildRequest other) : this()
    {
        includeLogs_ = other.includeLogs_;
        includeDumps_ = other.includeDumps_;
        appDataDirectory_ = other.appDataDirectory_;
        appTempDirectory_ = other.appTempDirectory_;
        _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
    }

    public RpcFeedbackBuildRequest Clone() => new RpcFeedbackBuildRequest(this);

    public bool IncludeLogs { get => includeLogs_; set => includeLogs_ = value; }
    public bool IncludeDumps { get => includeDumps_; set => includeDumps_ = value; }
    /// <summary>
    /// CheckNotNull throws ArgumentNullException on null, which keeps the never-null rule the
    /// Length checks rely on.
    /// </summary>
    public string AppDataDirectory { get => appDataDirectory_; set => appDataDirectory_ = ProtoPreconditions.CheckNotNull(value, nameof(value)); }
    public string AppTempDirectory { get => appTempDirectory_; set => appTempDirectory_ = ProtoPreconditions.CheckNotNull(value, nameof(value)); }

    public override bool Equals(object other) => Equals(other as RpcFeedbackBuildRequest);

    /// <summary>
    /// Checks fields in declaration order and returns false at the first difference; string
    /// comparison with != is ordinal and case-sensitive.
    /// </summary>
    public bool Equals(RpcFeedbackBuildRequest other)
    {
        if (other == null)
            return false;
        if (ReferenceEquals(other, this))
            return true;
        if (IncludeLogs != other.IncludeLogs)
            return false;
        if (IncludeDumps != other.IncludeDumps)
            return false;
        if (AppDataDirectory != other.AppDataDirectory)
            return false;
        if (AppTempDirectory != other.AppTempDirectory)
            return false;
        // The static object.Equals treats two null unknown-field sets as equal, so messages that
        // never saw unknown fields compare equal.
        return Equals(_unknownFields, other._unknownFields);
    }

    /// <summary>
    /// Starts at 1 and XORs in only fields that differ from their default, so a message left at all
    /// defaults hashes to 1.
    /// </summary>
    public override int GetHashCode()
    {
        int hash = 1;
        if (IncludeLogs)
            hash ^= IncludeLogs.GetHashCode();
        if (IncludeDumps)
            hash ^= IncludeDumps.GetHashCode();
        if (AppDataDirectory.Length != 0)
            hash ^= AppDataDirectory.GetHashCode();
        if (AppTempDirectory.Length != 0)
            hash ^= AppTempDirectory.GetHashCode();
        if (_unknownFields != null)
            hash ^= _unknownFields.GetHashCode();
        return hash;
    }

    public override string ToString() => JsonFormatter.ToDiagnosticString(this);

    /// <summary>
    /// WriteRawMessage calls back into InternalWriteTo below.
    /// </summary>
    public void WriteTo(CodedOutputStream output)
    {
        output.WriteRawMessage(this);
    }

    /// <summary>
    /// Fields are written in field-number order: tags 8 and 16 are fields 1 and 2 as varints, and
    /// 26 and 34 are fields 3 and 4 as length-delimited ((3&lt;&lt;3)|2 = 26).
    /// </summary>
    void IBufferMessage.InternalWriteTo(ref WriteContext output)
    {
        if (IncludeLogs)
        {
            output.WriteRawTag(8);
            output.WriteBool(IncludeLogs);
        }
        if (IncludeDumps)
        {
            output.WriteRawTag(16);
            output.WriteBool(IncludeDumps);
        }
        if (AppDataDirectory.Length != 0)
        {
            output.WriteRawTag(26);
            // WriteString emits a varint byte count followed by the UTF-8 bytes.
            output.WriteString(AppDataDirectory);
        }
        if (AppTempDirectory.Length != 0)
        {
            output.WriteRawTag(34);
            output.WriteString(AppTempDirectory);
        }
        if (_unknownFields != null)
            _unknownFields.WriteTo(ref output);
    }

    /// <summary>
    /// Every tag here fits in one byte because all field numbers are below 16, and a bool is one
    /// varint byte. Example: IncludeLogs true and AppDataDirectory "abc" give (1+1) + (1 + 1 + 3) =
    /// 7 bytes.
    /// </summary>
    public int CalculateSize()
    {
        int size = 0;
        if (IncludeLogs)
            size += 1 + 1;
        if (IncludeDumps)
            size += 1 + 1;
        if (AppDataDirectory.Length != 0)
            size += 1 + CodedOutputStream.ComputeStringSize(AppDataDirectory);
        if (AppTempDirectory.Length != 0)
            size += 1 + CodedOutputStream.ComputeStringSize(AppTempDirectory);
        if (_unknownFields != null)
            size += _unknownFields.CalculateSize();
        return size;
    }

    /// <summary>
    /// Only non-default values in other overwrite this message, so merging cannot turn a true flag
    /// back to false or clear a string to "".
    /// </summary>
    public void MergeFrom(RpcFeedbackBuildRequest other)
    {
        if (other == null)
            return;
        if (other.IncludeLogs)
            IncludeLogs = other.IncludeLogs;
        if (other.IncludeDumps)
            IncludeDumps = other.IncludeDumps;
        if (other.AppDataDirectory.Length != 0)
            AppDataDirectory = other.AppDataDirectory;
        if (other.AppTempDirectory.Length != 0)
            AppTempDirectory = other.AppTempDirectory;
        // Unknown fields from both sides are combined, not replaced.
        _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(CodedInputStream input)
    {
        input.ReadRawMessage(this);
    }

    /// <summary>
    /// ReadTag returns 0 at the end of the input or the current length limit, which ends the loop.
    /// </summary>
    void IBufferMessage.InternalMergeFrom(ref ParseContext input)
    {
        uint tag;
        while ((tag = input.ReadTag()) != 0)
        {
            // Wire type 4 marks the end of a group; returning leaves that tag for the enclosing
            // group parser to check.
            if ((tag & 7) == 4)
                return;
            // The switch matches whole tags, so a known field number sent with an unexpected wire
            // type (field 1 as tag 10, for example) falls to default and is kept as unknown. When
            // a tag repeats, the last value read wins.
            switch (tag)
            {
                case 8:
                    IncludeLogs = input.ReadBool();
                    break;
                case 16:
                    IncludeDumps = input.ReadBool();
                    break;
                case 26:
                    AppDataDirectory = input.ReadString();
                    break;
                case 34:
                    AppTempDirectory = input.ReadString();
                    break;
                // Reads and stores the whole unrecognized field, advancing past it so the loop can
                // continue.
                default:
                    _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                    break;
            }
        }
    }
}

/// <summary>
/// Two fields: an int32 status with no presence tracking and a string message that tracks presence
/// through null.
/// </summary>
[DebuggerDisplay("{ToString(),nq}")]
public sealed class RpcFeedbackBuildResponse : IMessage<RpcFeedbackBuildResponse>, IMessage, IEquatable<RpcFeedbackBuildResponse>, IDeepCloneable<RpcFeedbackBuildResponse>, IBufferMessage
{
    private UnknownFieldSet _unknownFields;
    public const int StatusFieldNumber = 1;
    /// <summary>
    /// Status 0 is never written and reads back as 0, so unset and zero cannot be told apart.
    /// </summary>
    private int status_;
    public const int MessageFieldNumber = 2;
    /// <summary>
    /// Null means the message was never set; unlike the request strings there is no "" initializer.
    /// </summary>
    private string message_;

    public static MessageParser<RpcFeedbackBuildResponse> Parser { get; } = new(() => new RpcFeedbackBuildResponse());
    public static MessageDescriptor Descriptor => ZaltavanReflection.Descriptor.MessageTypes[26];
    MessageDescriptor IMessage.Descriptor => Descriptor;

    public RpcFeedbackBuildResponse()
    {
    }

    /// <summary>
    /// The raw field is copied, not the property, so an unset message stays unset in the copy.
    /// </summary>
    public RpcFeedbackBuildResponse(RpcFeedbackBuildResponse other) : this()
    {
        status_ = other.status_;
        message_ = other.message_;
        _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
    }

    public RpcFeedbackBuildResponse Clone() => new RpcFeedbackBuildResponse(this);

    public int Status { get => status_; set => status_ = value; }
    /// <summary>
    /// Reading an unset message yields "", while setting any string, even "", marks it present.
    /// </summary>
    public string Message { get => message_ ?? MessageDefaultValue; set => message_ = ProtoPreconditions.CheckNotNull(value, nameof(value)); }
    private static readonly string MessageDefaultValue = "";

    /// <summary>
    /// Presence is checked on the raw field, not the getter, so an explicit "" counts as present.
    /// </summary>
    public bool HasMessage => message_ != null;

    /// <summary>
    /// Returns the field to unset; Message then reads as "" and the field is no longer written.
    /// </summary>
    public void ClearMessage()
    {
        message_ = null;
    }

    public override bool Equals(object other) => Equals(other as RpcFeedbackBuildResponse);

    public bool Equals(RpcFeedbackBuildResponse other)
    {
        if (other == null)
            return false;
        if (ReferenceEquals(other, this))
            return true;
        if (Status != other.Status)
            return false;
        // Compares through the getter, so an unset message and an explicit "" compare equal here.
        if (Message != other.Message)
            return false;
        return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode()
    {
        int hash = 1;
        if (Status != 0)
            hash ^= Status.GetHashCode();
        // The message hash is mixed in only when present.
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
        // Non-zero statuses are written; WriteInt32 sign-extends negatives into a ten-byte varint.
        if (Status != 0)
        {
            output.WriteRawTag(8);
            output.WriteInt32(Status);
        }
        // A present message is written even when empty: tag 18 then length 0, two bytes in all.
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
        // Example: Status 300 takes 1 + 2 = 3 bytes, while Status -1 takes 1 + 10 = 11 bytes
        // because of the sign extension.
        if (Status != 0)
            size += 1 + CodedOutputStream.ComputeInt32Size(Status);
        if (HasMessage)
            size += 1 + CodedOutputStream.ComputeStringSize(Message);
        if (_unknownFields != null)
            size += _unknownFields.CalculateSize();
        return size;
    }

    public void MergeFrom(RpcFeedbackBuildResponse other)
    {
        if (other == null)
            return;
        // A zero status in other leaves this Status alone, but a present message overwrites, even
        // with "".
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
            // End of a group: stop and let the enclosing parser see the tag.
            if ((tag & 7) == 4)
                return;
            switch (tag)
            {
                // Tag 8 is field 1 as a varint; tag 18 below is field 2 length-delimited.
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
/// Three strings and a flag, none with presence tracking, so an empty string or false is never
/// sent.
/// </summary>
[DebuggerDisplay("{ToString(),nq}")]
public sealed class RpcFeedbackSendRequest : IMessage<RpcFeedbackSendRequest>, IMessage, IEquatable<RpcFeedbackSendRequest>, IDeepCloneable<RpcFeedbackSendRequest>, IBufferMessage
{
    private UnknownFieldSet _unknownFields;
    public const int NameFieldNumber = 1;
    /// <summary>
    /// Starts as "" and setters reject null, keeping the Length checks below from dereferencing
    /// null.
    /// </summary>
    private string name_ = "";
    public const int EmailFieldNumber = 2;
    private string email_ = "";
    public const int MessageFieldNumber = 3;
    private string message_ = "";
    public const int IncludeAttachmentFieldNumber = 4;
    private bool includeAttachment_;

    public static MessageParser<RpcFeedbackSendRequest> Parser { get; } = new(() => new RpcFeedbackSendRequest());
    public static MessageDescriptor Descriptor => ZaltavanReflection.Descriptor.MessageTypes[27];
    MessageDescriptor IMessage.Descriptor => Descriptor;

    public RpcFeedbackSendRequest()
    {
    }

    /// <summary>
    /// Strings are shared, not duplicated, since they are immutable; only unknown fields are
    /// cloned.
    /// </summary>
    public RpcFeedbackSendRequest(RpcFeedbackSendRequest other) : this()
    {
        name_ = other.name_;
        email_ = other.email_;
        message_ = other.message_;
        includeAttachment_ = other.includeAttachment_;
        _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
    }

    public RpcFeedbackSendRequest Clone() => new RpcFeedbackSendRequest(this);

    /// <summary>
    /// Each string setter throws ArgumentNullException on null instead of storing it.
    /// </summary>
    public string Name { get => name_; set => name_ = ProtoPreconditions.CheckNotNull(value, nameof(value)); }
    public string Email { get => email_; set => email_ = ProtoPreconditions.CheckNotNull(value, nameof(value)); }
    public string Message { get => message_; set => message_ = ProtoPreconditions.CheckNotNull(value, nameof(value)); }
    public bool IncludeAttachment { get => includeAttachment_; set => includeAttachment_ = value; }

    public override bool Equals(object other) => Equals(other as RpcFeedbackSendRequest);

    public bool Equals(RpcFeedbackSendRequest other)
    {
        if (other == null)
            return false;
        if (ReferenceEquals(other, this))
            return true;
        // Ordinal, case-sensitive comparison, so addresses differing only in letter case are
        // unequal.
        if (Name != other.Name)
            return false;
        if (Email != other.Email)
            return false;
        if (Message != other.Message)
            return false;
        if (IncludeAttachment != other.IncludeAttachment)
            return false;
        return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode()
    {
        // Hash starts at 1; each non-empty string and a true flag are XORed in.
        int hash = 1;
        if (Name.Length != 0)
            hash ^= Name.GetHashCode();
        if (Email.Length != 0)
            hash ^= Email.GetHashCode();
        if (Message.Length != 0)
            hash ^= Message.GetHashCode();
        if (IncludeAttachment)
            hash ^= IncludeAttachment.GetHashCode();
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
    /// Tags 10, 18 and 26 are fields 1 to 3 length-delimited; tag 32 is field 4 as a varint.
    /// </summary>
    void IBufferMessage.InternalWriteTo(ref WriteContext output)
    {
        if (Name.Length != 0)
        {
            output.WriteRawTag(10);
            output.WriteString(Name);
        }
        if (Email.Length != 0)
        {
            output.WriteRawTag(18);
            output.WriteString(Email);
        }
        if (Message.Length != 0)
        {
            output.WriteRawTag(26);
            output.WriteString(Message);
        }
        if (IncludeAttachment)
        {
            output.WriteRawTag(32);
            output.WriteBool(IncludeAttachment);
        }
        if (_unknownFields != null)
            _unknownFields.WriteTo(ref output);
    }

    /// <summary>
    /// ComputeStringSize counts UTF-8 bytes plus the length prefix. Example: Name "ab" and
    /// IncludeAttachment true give (1 + 1 + 2) + (1 + 1) = 6 bytes; a two-byte character like "é"
    /// would add one more.
    /// </summary>
    public int CalculateSize()
    {
        int size = 0;
        if (Name.Length != 0)
            size += 1 + CodedOutputStream.ComputeStringSize(Name);
        if (Email.Length != 0)
            size += 1 + CodedOutputStream.ComputeStringSize(Email);
        if (Message.Length != 0)
            size += 1 + CodedOutputStream.ComputeStringSize(Message);
        if (IncludeAttachment)
            size += 1 + 1;
        if (_unknownFields != null)
            size += _unknownFields.CalculateSize();
        return size;
    }

    /// <summary>
    /// Empty strings and false in other never overwrite values already held here.
    /// </summary>
    public void MergeFrom(RpcFeedbackSendRequest other)
    {
        if (other == null)
            return;
        if (other.Name.Length != 0)
            Name = other.Name;
        if (other.Email.Length != 0)
            Email = other.Email;
        if (other.Message.Length != 0)
            Message = other.Message;
        if (other.IncludeAttachment)
            IncludeAttachment = other.IncludeAttachment;
        _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(CodedInputStream input)
    {
        input.ReadRawMessage(this);
    }

    /// <summary>
    /// Reads until the end of input or an end-group tag; fields may arrive in any order and repeats
    /// overwrite.
    /// </summary>
    void IBufferMessage.InternalMergeFrom(ref ParseContext input)
    {
        uint tag;
        while ((tag = input.ReadTag()) != 0)
        {
            if ((tag & 7) == 4)
                return;
            // Any tag outside the four below, including a known number with a different wire type,
            // is kept as an unknown field.
            switch (tag)
            {
                case 10:
                    Name = input.ReadString();
                    break;
                case 18:
                    Email = input.ReadString();
                    break;
                case 26:
                    Message = input.ReadString();
                    break;
                case 32:
                    IncludeAttachment = input.ReadBool();
                    break;
                default:
                    _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                    break;
            }
        }
    }
}

/// <summary>
/// Same layout and rules as RpcFeedbackBuildResponse, registered at descriptor index 28.
/// </summary>
[DebuggerDisplay("{ToString(),nq}")]
public sealed class RpcFeedbackSendResponse : IMessage<RpcFeedbackSendResponse>, IMessage, IEquatable<RpcFeedbackSendResponse>, IDeepCloneable<RpcFeedbackSendResponse>, IBufferMessage
{
    private UnknownFieldSet _unknownFields;
    public const int StatusFieldNumber = 1;
    private int status_;
    public const int MessageFieldNumber = 2;
    /// <summary>
    /// Null means unset; the getter substitutes "" and HasMessage reports false.
    /// </summary>
    private string message_;

    public static MessageParser<RpcFeedbackSendResponse> Parser { get; } = new(() => new RpcFeedbackSendResponse());
    public static MessageDescriptor Descriptor => ZaltavanReflection.Descriptor.MessageTypes[28];
    MessageDescriptor IMessage.Descriptor => Descriptor;

    public RpcFeedbackSendResponse()
    {
    }

    public RpcFeedbackSendResponse(RpcFeedbackSendResponse other) : this()
    {
        status_ = other.status_;
        message_ = other.message_;
        _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
    }

    public RpcFeedbackSendResponse Clone() => new RpcFeedbackSendResponse(this);

    public int Status { get => status_; set => status_ = value; }
    /// <summary>
    /// Setting "" still marks the field present, so it is then written as tag 18 with length 0.
    /// </summary>
    public string Message { get => message_ ?? MessageDefaultValue; set => message_ = ProtoPreconditions.CheckNotNull(value, nameof(value)); }
    private static readonly string MessageDefaultValue = "";

    public bool HasMessage => message_ != null;

    /// <summary>
    /// Clears presence only; the getter reads "" afterwards.
    /// </summary>
    public void ClearMessage()
    {
        message_ = null;
    }

    public override bool Equals(object other) => Equals(other as RpcFeedbackSendResponse);

    public bool Equals(RpcFeedbackSendResponse other)
    {
        if (other == null)
            return false;
        if (ReferenceEquals(other, this))
            return true;
        if (Status != other.Status)
            return false;
        // Uses the getter, so unset and "" compare equal.
        if (Message != other.Message)
            return false;
        return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode()
    {
        int hash = 1;
        if (Status != 0)
            hash ^= Status.GetHashCode();
        // Hashes the message only when present.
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
        // Zero status is skipped; negative values become ten-byte varints.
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
        // Must match the write conditions above byte for byte, or the library's size checks will
        // not line up with what is written.
        if (Status != 0)
            size += 1 + CodedOutputStream.ComputeInt32Size(Status);
        if (HasMessage)
            size += 1 + CodedOutputStream.ComputeStringSize(Message);
        if (_unknownFields != null)
            size += _unknownFields.CalculateSize();
        return size;
    }

    public void MergeFrom(RpcFeedbackSendResponse other)
    {
        if (other == null)
            return;
        if (other.Status != 0)
            Status = other.Status;
        // Only a non-zero status or a present message from other replaces the current value.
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
            // End-group wire type stops this parser.
            if ((tag & 7) == 4)
                return;
            // Tag 8 is field 1 varint and tag 18 is field 2 length-delimited; anything else goes
            // to unknown fields.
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
/// Mixes implicit fields (progress, two flags, file size) with two presence-tracked fields: Status
/// via a bit in _hasBits0 and Message via null.
/// </summary>
[DebuggerDisplay("{ToString(),nq}")]
public sealed class RpcFeedbackStatus : IMessage<RpcFeedbackStatus>, IMessage, IEquatable<RpcFeedbackStatus>, IDeepCloneable<RpcFeedbackStatus>, IBufferMessage
{
    private UnknownFieldSet _unknownFields;
    /// <summary>
    /// Bit 0 records whether Status has been set; no other bit is used in this class.
    /// </summary>
    private int _hasBits0;
    public const int ProgressFieldNumber = 1;
    /// <summary>
    /// Serialized as a fixed 8-byte double, not a varint.
    /// </summary>
    private double progress_;
    public const int FinishedFieldNumber = 2;
    private bool finished_;
    public const int CanceledFieldNumber = 3;
    private bool canceled_;
    public const int FileSizeFieldNumber = 4;
    private int fileSize_;
    public const int StatusFieldNumber = 5;
    private int status_;
    public const int MessageFieldNumber = 6;
    private string message_;

    public static MessageParser<RpcFeedbackStatus> Parser { get; } = new(() => new RpcFeedbackStatus());
    public static MessageDescriptor Descriptor => ZaltavanReflection.Descriptor.MessageTypes[29];
    MessageDescriptor IMessage.Descriptor => Descriptor;

    public RpcFeedbackStatus()
    {
    }

    public RpcFeedbackStatus(RpcFeedbackStatus other) : this()
    {
        // Presence bits are copied first so the copy reports HasStatus the same way as the
        // original.
        _hasBits0 = other._hasBits0;
        progress_ = other.progress_;
        finished_ = other.finished_;
        canceled_ = other.canceled_;
        fileSize_ = other.fileSize_;
        status_ = other.status_;
        message_ = other.message_;
        _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
    }

    public RpcFeedbackStatus Clone() => new RpcFeedbackStatus(this);

    public double Progress { get => progress_; set => progress_ = value; }
    public bool Finished { get => finished_; set => finished_ = value; }
    public bool Canceled { get => canceled_; set => canceled_ = value; }
    public int FileSize { get => fileSize_; set => fileSize_ = value; }
    /// <summary>
    /// Returns 0 when bit 0 is clear, even if status_ still holds an older value; setting any
    /// value, 0 included, sets the bit.
    /// </summary>
    public int Status { get => (_hasBits0 & 1) != 0 ? status_ : StatusDefaultValue; set { _hasBits0 |= 1; status_ = value; } }
    private static readonly int StatusDefaultValue = 0;
    public string Message { get => message_ ?? MessageDefaultValue; set => message_ = ProtoPreconditions.CheckNotNull(value, nameof(value)); }
    private static readonly string MessageDefaultValue = "";

    /// <summary>
    /// True after any Status assignment, including Status = 0.
    /// </summary>
    public bool HasStatus => (_hasBits0 & 1) != 0;

    /// <summary>
    /// Clears only the presence bit; the stale status_ is hidden by the getter and overwritten by
    /// the next set.
    /// </summary>
    public void ClearStatus()
    {
        _hasBits0 &= ~1;
    }

    public bool HasMessage => message_ != null;

    public void ClearMessage()
    {
        message_ = null;
    }

    public override bool Equals(object other) => Equals(other as RpcFeedbackStatus);

    public bool Equals(RpcFeedbackStatus other)
    {
        if (other == null)
            return false;
        if (ReferenceEquals(other, this))
            return true;
        // Bitwise comparison, so NaN equals NaN when the bits match, while 0.0 and -0.0 are
        // unequal.
        if (!ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(Progress, other.Progress))
            return false;
        if (Finished != other.Finished)
            return false;
        if (Canceled != other.Canceled)
            return false;
        if (FileSize != other.FileSize)
            return false;
        if (Status != other.Status)
            return false;
        if (Message != other.Message)
            return false;
        return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode()
    {
        int hash = 1;
        // Uses the same bitwise comparer as Equals, so doubles that compare equal also hash equal.
        if (Progress != 0D)
            hash ^= ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(Progress);
        if (Finished)
            hash ^= Finished.GetHashCode();
        if (Canceled)
            hash ^= Canceled.GetHashCode();
        if (FileSize != 0)
            hash ^= FileSize.GetHashCode();
        if (HasStatus)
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
        // -0.0 compares equal to 0, so negative zero is not written and reads back as 0.0; NaN is
        // written. Tag 9 is field 1 with wire type 1 (fixed 64-bit).
        if (Progress != 0D)
        {
            output.WriteRawTag(9);
            output.WriteDouble(Progress);
        }
        if (Finished)
        {
            output.WriteRawTag(16);
            output.WriteBool(Finished);
        }
        if (Canceled)
        {
            output.WriteRawTag(24);
            output.WriteBool(Canceled);
        }
        if (FileSize != 0)
        {
            output.WriteRawTag(32);
            output.WriteInt32(FileSize);
        }
        // Presence, not value, decides: Status set to 0 is still written as tag 40 and a 0 byte.
        if (HasStatus)
        {
            output.WriteRawTag(40);
            output.WriteInt32(Status);
        }
        if (HasMessage)
        {
            output.WriteRawTag(50);
            output.WriteString(Message);
        }
        if (_unknownFields != null)
            _unknownFields.WriteTo(ref output);
    }

    public int CalculateSize()
    {
        int size = 0;
        // A double always costs 1 tag byte plus 8. Example: Progress 0.5, Finished true and Status
        // set to 0 give 9 + 2 + 2 = 13 bytes.
        if (Progress != 0D)
            size += 1 + 8;
        if (Finished)
            size += 1 + 1;
        if (Canceled)
            size += 1 + 1;
        // FileSize 1000 needs a two-byte varint, adding 1 + 2 = 3 bytes.
        if (FileSize != 0)
            size += 1 + CodedOutputStream.ComputeInt32Size(FileSize);
        if (HasStatus)
            size += 1 + CodedOutputStream.ComputeInt32Size(Status);
        if (HasMessage)
            size += 1 + CodedOutputStream.ComputeStringSize(Message);
        if (_unknownFields != null)
            size += _unknownFields.CalculateSize();
        return size;
    }

    public void MergeFrom(RpcFeedbackStatus other)
    {
        if (other == null)
            return;
        if (other.Progress != 0D)
            Progress = other.Progress;
        if (other.Finished)
            Finished = other.Finished;
        if (other.Canceled)
            Canceled = other.Canceled;
        if (other.FileSize != 0)
            FileSize = other.FileSize;
        // A status explicitly set in other is copied even when it is 0, which also sets the
        // presence bit here.
        if (other.HasStatus)
            Status = other.Status;
        // A present message, even "", overwrites this one.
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
            // Wire type 4 ends a group; the loop returns to the caller.
            if ((tag & 7) == 4)
                return;
            switch (tag)
            {
                // Tag 9 reads 8 raw bytes; 16 and 24 are the flags, 32 and 40 varints for fields 4
                // and 5, 50 the length-delimited message.
                case 9:
                    Progress = input.ReadDouble();
                    break;
                case 16:
                    Finished = input.ReadBool();
                    break;
                case 24:
                    Canceled = input.ReadBool();
                    break;
                case 32:
                    FileSize = input.ReadInt32();
                    break;
                // Parsing a Status goes through the setter, so a zero on the wire still marks the
                // field present.
                case 40:
                    Status = input.ReadInt32();
                    break;
                case 50:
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
/// Carries a block of bytes and a separate integer size; the code does not tie Size to Data.Length.
/// </summary>
[DebuggerDisplay("{ToString(),nq}")]
public sealed class RpcFeedbackDownloadChunk : IMessage<RpcFeedbackDownloadChunk>, IMessage, IEquatable<RpcFeedbackDownloadChunk>, IDeepCloneable<RpcFeedbackDownloadChunk>, IBufferMessage
{
    private UnknownFieldSet _unknownFields;
    public const int DataFieldNumber = 1;
    /// <summary>
    /// Starts as ByteString.Empty and the setter rejects null, so Data.Length is always safe to
    /// read.
    /// </summary>
    private ByteString data_ = ByteString.Empty;
    public const int SizeFieldNumber = 2;
    private int size_;

    public static MessageParser<RpcFeedbackDownloadChunk> Parser { get; } = new(() => new RpcFeedbackDownloadChunk());
    public static MessageDescriptor Descriptor => ZaltavanReflection.Descriptor.MessageTypes[30];
    MessageDescriptor IMessage.Descriptor => Descriptor;

    public RpcFeedbackDownloadChunk()
    {
    }

    public RpcFeedbackDownloadChunk(RpcFeedbackDownloadChunk other) : this()
    {
        // ByteString is immutable, so sharing the reference gives an independent copy.
        data_ = other.data_;
        size_ = other.size_;
        _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
    }

    public RpcFeedbackDownloadChunk Clone() => new RpcFeedbackDownloadChunk(this);

    public ByteString Data { get => data_; set => data_ = ProtoPreconditions.CheckNotNull(value, nameof(value)); }
    /// <summary>
    /// Never checked against Data.Length; a caller may store any value.
    /// </summary>
    public int Size { get => size_; set => size_ = value; }

    public override bool Equals(object other) => Equals(other as RpcFeedbackDownloadChunk);

    public bool Equals(RpcFeedbackDownloadChunk other)
    {
        if (other == null)
            return false;
        if (ReferenceEquals(other, this))
            return true;
        // ByteString's != compares contents byte by byte, not references.
        if (Data != other.Data)
            return false;
        if (Size != other.Size)
            return false;
        return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode()
    {
        int hash = 1;
        // Hashes the byte contents only when non-empty.
        if (Data.Length != 0)
            hash ^= Data.GetHashCode();
        if (Size != 0)
            hash ^= Size.GetHashCode();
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
        // Tag 10 is field 1 length-delimited; WriteBytes writes a varint length, then the raw
        // bytes.
        if (Data.Length != 0)
        {
            output.WriteRawTag(10);
            output.WriteBytes(Data);
        }
        if (Size != 0)
        {
            output.WriteRawTag(16);
            output.WriteInt32(Size);
        }
        if (_unknownFields != null)
            _unknownFields.WriteTo(ref output);
    }

    public int CalculateSize()
    {
        int size = 0;
        // Example: 200 data bytes cost 1 tag + 2 length + 200 = 203, and Size 200 adds 1 + 2 = 3,
        // for 206 bytes in all.
        if (Data.Length != 0)
            size += 1 + CodedOutputStream.ComputeBytesSize(Data);
        if (Size != 0)
            size += 1 + CodedOutputStream.ComputeInt32Size(Size);
        if (_unknownFields != null)
            size += _unknownFields.CalculateSize();
        return size;
    }

    public void MergeFrom(RpcFeedbackDownloadChunk other)
    {
        if (other == null)
            return;
        // Non-empty Data replaces the current bytes entirely; chunks are not appended together.
        if (other.Data.Length != 0)
            Data = other.Data;
        if (other.Size != 0)
            Size = other.Size;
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
            // An end-group tag stops this parser without consuming further fields.
            if ((tag & 7) == 4)
                return;
            switch (tag)
            {
                case 10:
                    // A repeated field 1 replaces the previous Data rather than appending to it.
                    Data = input.ReadBytes();
                    break;
                case 16:
                    Size = input.ReadInt32();
                    break;
                default:
                    _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                    break;
            }
        }
    }
}
