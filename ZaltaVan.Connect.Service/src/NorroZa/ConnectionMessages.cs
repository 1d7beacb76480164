/*
 * Defines seven protocol buffer message types for a connect, disconnect and connection-status
 * exchange: two request and response pairs, a status request and response, and a statistics
 * message nested inside the status response. Each type serializes itself through the
 * Google.Protobuf buffer interfaces: WriteTo and MergeFrom(CodedInputStream) hand the message to
 * the stream, which calls back into InternalWriteTo or InternalMergeFrom. CalculateSize must
 * predict exactly the bytes those writers emit. Field presence is tracked in three ways, and the
 * choice decides whether a field is written, merged or hashed: a bit in _hasBits0, a null backing
 * reference, or simply a non-default value. Tags that parsing does not recognize are kept in
 * _unknownFields and written back after the known fields, so a parse followed by a write keeps
 * them.
 */
using System;
using System.Diagnostics;
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.Reflection;
using Google.Protobuf.WellKnownTypes;

namespace NorroZa;

/// <summary>
/// Request carrying a profile name plus three settings whose presence is tracked apart from their
/// value. Bits 1, 2 and 4 of _hasBits0 record whether VirtualAdapterMode, LogLevel and
/// EnableKillSwitch were assigned. An explicit false or 0 is therefore still sent on the wire,
/// while a field never assigned is left out.
/// </summary>
[DebuggerDisplay("{ToString(),nq}")]
public sealed class RpcConnectRequest : IMessage<RpcConnectRequest>, IMessage, IEquatable<RpcConnectRequest>, IDeepCloneable<RpcConnectRequest>, IBufferMessage
{
    /// <summary>
    /// Holds fields parsed with tags this type does not handle. It stays null until the first such
    /// field arrives, and InternalWriteTo re-emits it after the known fields.
    /// </summary>
    private UnknownFieldSet _unknownFields;
    /// <summary>
    /// Presence mask: bit 1 is VirtualAdapterMode, bit 2 is LogLevel and bit 4 is EnableKillSwitch.
    /// Only the property setters set bits and only the Clear methods remove them; the backing
    /// fields keep their last value after a clear, but the getters stop returning it.
    /// </summary>
    private int _hasBits0;
    /// <summary>
    /// Field numbers feed the tags used by the writer and parser: a tag is the field number shifted
    /// left by 3 plus the wire type, so field 1 as a length-delimited string gives 1*8+2 = 10.
    /// </summary>
    public const int ProfileFieldNumber = 1;
    /// <summary>
    /// Starts as an empty string rather than null, so Profile never returns null and presence is
    /// judged by Length != 0.
    /// </summary>
    private string profile_ = "";
    public const int VirtualAdapterModeFieldNumber = 2;
    private bool virtualAdapterMode_;
    public const int LogLevelFieldNumber = 3;
    private int logLevel_;
    public const int EnableKillSwitchFieldNumber = 4;
    private bool enableKillSwitch_;

    /// <summary>
    /// Shared parser that builds each message through the parameterless constructor and then merges
    /// the input into it.
    /// </summary>
    public static MessageParser<RpcConnectRequest> Parser { get; } = new(() => new RpcConnectRequest());
    /// <summary>
    /// The descriptor is looked up by position in the file descriptor's MessageTypes list, so index
    /// 5 has to keep pointing at this message's entry there.
    /// </summary>
    public static MessageDescriptor Descriptor => ZaltavanReflection.Descriptor.MessageTypes[5];
    MessageDescriptor IMessage.Descriptor => Descriptor;

    public RpcConnectRequest()
    {
    }

    /// <summary>
    /// Copy constructor used by Clone. Strings are immutable, so sharing their references is
    /// enough, and copying the presence mask makes the copy serialize the same fields as the
    /// source.
    /// </summary>
    public RpcConnectRequest(RpcConnectRequest other) : this()
    {
        _hasBits0 = other._hasBits0;
        profile_ = other.profile_;
        virtualAdapterMode_ = other.virtualAdapterMode_;
        logLevel_ = other.logLevel_;
        enableKillSwitch_ = other.enableKillSwitch_;
        // Unknown fields go through UnknownFieldSet.Clone instead of sharing the reference with
        // the source.
        _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
    }

    public RpcConnectRequest Clone() => new RpcConnectRequest(this);

    /// <summary>
    /// The setter rejects null through ProtoPreconditions.CheckNotNull, which throws
    /// ArgumentNullException; the empty string is what stands for an absent Profile.
    /// </summary>
    public string Profile { get => profile_; set => profile_ = ProtoPreconditions.CheckNotNull(value, nameof(value)); }
    /// <summary>
    /// The getter returns false unless bit 1 is set. The setter always sets the bit, so assigning
    /// false marks the field present and InternalWriteTo emits it as tag 16 with value 0.
    /// </summary>
    public bool VirtualAdapterMode { get => (_hasBits0 & 1) != 0 ? virtualAdapterMode_ : VirtualAdapterModeDefaultValue; set { _hasBits0 |= 1; virtualAdapterMode_ = value; } }
    private static readonly bool VirtualAdapterModeDefaultValue = false;
    /// <summary>
    /// Same pattern on bit 2: LogLevel = 0 is present and sent, while an untouched LogLevel also
    /// reads 0 but is omitted.
    /// </summary>
    public int LogLevel { get => (_hasBits0 & 2) != 0 ? logLevel_ : LogLevelDefaultValue; set { _hasBits0 |= 2; logLevel_ = value; } }
    private static readonly int LogLevelDefaultValue = 0;
    /// <summary>
    /// Same pattern on bit 4 for the kill-switch flag.
    /// </summary>
    public bool EnableKillSwitch { get => (_hasBits0 & 4) != 0 ? enableKillSwitch_ : EnableKillSwitchDefaultValue; set { _hasBits0 |= 4; enableKillSwitch_ = value; } }
    private static readonly bool EnableKillSwitchDefaultValue = false;

    public bool HasVirtualAdapterMode => (_hasBits0 & 1) != 0;

    /// <summary>
    /// Clears only the presence bit. The old value stays in virtualAdapterMode_, hidden by the
    /// getter until the next assignment overwrites it.
    /// </summary>
    public void ClearVirtualAdapterMode()
    {
        _hasBits0 &= ~1;
    }

    public bool HasLogLevel => (_hasBits0 & 2) != 0;

    /// <summary>
    /// Drops bit 2, so LogLevel reads 0 and stops being written, hashed or merged.
    /// </summary>
    public void ClearLogLevel()
    {
        _hasBits0 &= ~2;
    }

    public bool HasEnableKillSwitch => (_hasBits0 & 4) != 0;

    /// <summary>
    /// Drops bit 4, so EnableKillSwitch reads false and stops being written.
    /// </summary>
    public void ClearEnableKillSwitch()
    {
        _hasBits0 &= ~4;
    }

    /// <summary>
    /// The as cast turns an argument of any other type into null, which compares unequal.
    /// </summary>
    public override bool Equals(object other) => Equals(other as RpcConnectRequest);

    /// <summary>
    /// Compares the values the getters return, then the unknown-field sets. A field set explicitly
    /// to its default reads the same as an unset one, so the two messages compare equal even though
    /// their encodings differ.
    /// </summary>
    public bool Equals(RpcConnectRequest other)
    {
        if (other == null)
            return false;
        if (ReferenceEquals(other, this))
            return true;
        if (Profile != other.Profile)
            return false;
        if (VirtualAdapterMode != other.VirtualAdapterMode)
            return false;
        if (LogLevel != other.LogLevel)
            return false;
        if (EnableKillSwitch != other.EnableKillSwitch)
            return false;
        return Equals(_unknownFields, other._unknownFields);
    }

    /// <summary>
    /// XORs the hash of each present field into a seed of 1. The same presence checks that
    /// InternalWriteTo uses decide which fields contribute.
    /// </summary>
    public override int GetHashCode()
    {
        int hash = 1;
        if (Profile.Length != 0)
            hash ^= Profile.GetHashCode();
        if (HasVirtualAdapterMode)
            hash ^= VirtualAdapterMode.GetHashCode();
        if (HasLogLevel)
            hash ^= LogLevel.GetHashCode();
        if (HasEnableKillSwitch)
            hash ^= EnableKillSwitch.GetHashCode();
        if (_unknownFields != null)
            hash ^= _unknownFields.GetHashCode();
        return hash;
    }

    /// <summary>
    /// Produces the diagnostic JSON form, which the DebuggerDisplay attribute on the class also
    /// shows in the debugger without quotes.
    /// </summary>
    public override string ToString() => JsonFormatter.ToDiagnosticString(this);

    /// <summary>
    /// Hands the message to the stream, which calls back into InternalWriteTo through
    /// IBufferMessage.
    /// </summary>
    public void WriteTo(CodedOutputStream output)
    {
        output.WriteRawMessage(this);
    }

    /// <summary>
    /// Writes present fields in field-number order, each as a one-byte tag followed by its value,
    /// then appends any unknown fields. Any change here must be mirrored in CalculateSize, whose
    /// count must equal the bytes written.
    /// </summary>
    void IBufferMessage.InternalWriteTo(ref WriteContext output)
    {
        if (Profile.Length != 0)
        {
            // Tag 10 is field 1 with wire type 2 (length-delimited); WriteString puts the UTF-8
            // byte length before the bytes.
            output.WriteRawTag(10);
            output.WriteString(Profile);
        }
        if (HasVirtualAdapterMode)
        {
            // Tag 16 is field 2 with wire type 0 (varint).
            output.WriteRawTag(16);
            output.WriteBool(VirtualAdapterMode);
        }
        if (HasLogLevel)
        {
            // Tag 24 is field 3 as a varint. A negative LogLevel is sign-extended to 64 bits and
            // takes ten bytes.
            output.WriteRawTag(24);
            output.WriteInt32(LogLevel);
        }
        if (HasEnableKillSwitch)
        {
            // Tag 32 is field 4 as a varint.
            output.WriteRawTag(32);
            output.WriteBool(EnableKillSwitch);
        }
        if (_unknownFields != null)
            _unknownFields.WriteTo(ref output);
    }

    /// <summary>
    /// Mirrors InternalWriteTo byte for byte. Each known tag fits in one byte because every field
    /// number here is 15 or less. Example: Profile "abc" with LogLevel 300 set gives 1 + (1 + 3)
    /// for the string and 1 + 2 for the varint, 8 bytes in all.
    /// </summary>
    public int CalculateSize()
    {
        int size = 0;
        if (Profile.Length != 0)
            size += 1 + CodedOutputStream.ComputeStringSize(Profile);
        // A bool is one tag byte plus one varint byte, whether true or false.
        if (HasVirtualAdapterMode)
            size += 1 + 1;
        if (HasLogLevel)
            size += 1 + CodedOutputStream.ComputeInt32Size(LogLevel);
        if (HasEnableKillSwitch)
            size += 1 + 1;
        if (_unknownFields != null)
            size += _unknownFields.CalculateSize();
        return size;
    }

    /// <summary>
    /// Copies only the fields that are present in other, so absent fields leave this message's
    /// values alone. An empty Profile in other never clears a non-empty one here, and a null
    /// argument is ignored.
    /// </summary>
    public void MergeFrom(RpcConnectRequest other)
    {
        if (other == null)
            return;
        if (other.Profile.Length != 0)
            Profile = other.Profile;
        if (other.HasVirtualAdapterMode)
            VirtualAdapterMode = other.VirtualAdapterMode;
        if (other.HasLogLevel)
            LogLevel = other.LogLevel;
        if (other.HasEnableKillSwitch)
            EnableKillSwitch = other.EnableKillSwitch;
        // Unknown fields are combined rather than replaced; the result is assigned back because
        // _unknownFields may start as null.
        _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    /// <summary>
    /// Hands parsing to the stream, which calls back into InternalMergeFrom. Existing values are
    /// kept unless the input overwrites them.
    /// </summary>
    public void MergeFrom(CodedInputStream input)
    {
        input.ReadRawMessage(this);
    }

    /// <summary>
    /// Reads tags until ReadTag returns 0 at the end of input. A later occurrence of the same
    /// scalar tag overwrites the earlier one, so the last value wins.
    /// </summary>
    void IBufferMessage.InternalMergeFrom(ref ParseContext input)
    {
        uint tag;
        while ((tag = input.ReadTag()) != 0)
        {
            // Wire type 4 marks the end of a group. Returning here leaves the terminator for the
            // enclosing parser when this message is read inside a group.
            if ((tag & 7) == 4)
                return;
            switch (tag)
            {
                case 10:
                    // Assigning through the properties sets the presence bits, so parsed values
                    // count as present even when they equal the default.
                    Profile = input.ReadString();
                    break;
                case 16:
                    VirtualAdapterMode = input.ReadBool();
                    break;
                case 24:
                    LogLevel = input.ReadInt32();
                    break;
                case 32:
                    EnableKillSwitch = input.ReadBool();
                    break;
                // The switch matches the whole tag, so unrecognized field numbers and known ones
                // arriving with an unexpected wire type are both stored here rather than dropped.
                default:
                    _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                    break;
            }
        }
    }
}

/// <summary>
/// Response pairing a numeric Status with an optional text Message. Status has no presence
/// tracking, so 0 is never written and cannot be told apart from unset. Message tracks presence by
/// whether message_ is null.
/// </summary>
[DebuggerDisplay("{ToString(),nq}")]
public sealed class RpcConnectResponse : IMessage<RpcConnectResponse>, IMessage, IEquatable<RpcConnectResponse>, IDeepCloneable<RpcConnectResponse>, IBufferMessage
{
    private UnknownFieldSet _unknownFields;
    public const int StatusFieldNumber = 1;
    private int status_;
    public const int MessageFieldNumber = 2;
    /// <summary>
    /// Null means absent. The getter substitutes the empty string, so callers never see null, while
    /// HasMessage still tells unset from set-to-empty.
    /// </summary>
    private string message_;

    public static MessageParser<RpcConnectResponse> Parser { get; } = new(() => new RpcConnectResponse());
    public static MessageDescriptor Descriptor => ZaltavanReflection.Descriptor.MessageTypes[6];
    MessageDescriptor IMessage.Descriptor => Descriptor;

    public RpcConnectResponse()
    {
    }

    /// <summary>
    /// Copies the raw backing fields, not the properties, so an absent Message stays absent in the
    /// clone.
    /// </summary>
    public RpcConnectResponse(RpcConnectResponse other) : this()
    {
        status_ = other.status_;
        message_ = other.message_;
        _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
    }

    public RpcConnectResponse Clone() => new RpcConnectResponse(this);

    /// <summary>
    /// A plain value with no presence; InternalWriteTo skips it when it is 0.
    /// </summary>
    public int Status { get => status_; set => status_ = value; }
    public string Message { get => message_ ?? MessageDefaultValue; set => message_ = ProtoPreconditions.CheckNotNull(value, nameof(value)); }
    private static readonly string MessageDefaultValue = "";

    public bool HasMessage => message_ != null;

    /// <summary>
    /// Setting message_ to null makes HasMessage false and stops Message from being written, hashed
    /// or merged.
    /// </summary>
    public void ClearMessage()
    {
        message_ = null;
    }

    public override bool Equals(object other) => Equals(other as RpcConnectResponse);

    /// <summary>
    /// Message is compared through its getter, so an absent Message equals an explicit empty one.
    /// </summary>
    public bool Equals(RpcConnectResponse other)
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
    /// Status contributes only when non-zero and Message only when present, the same conditions
    /// under which they are written.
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
    /// Writes Status as tag 8 (field 1, varint) when non-zero and Message as tag 18 (field 2,
    /// length-delimited) when present. An explicit empty Message still costs two bytes: the tag and
    /// a zero length.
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
    /// Example: Status 5 and Message "ok" give 1 + 1 plus 1 + (1 + 2), six bytes.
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
    /// A Status of 0 in other is treated as absent and never overwrites a non-zero Status here.
    /// </summary>
    public void MergeFrom(RpcConnectResponse other)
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
    /// Same parsing loop as the request types: the last value wins for each tag, and unknown tags
    /// are preserved.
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
/// Request naming a profile and an optional second profile. Profile uses empty-string presence like
/// the connect request. ReconnectProfile is null until assigned, so an explicit empty
/// ReconnectProfile is still sent.
/// </summary>
[DebuggerDisplay("{ToString(),nq}")]
public sealed class RpcDisconnectRequest : IMessage<RpcDisconnectRequest>, IMessage, IEquatable<RpcDisconnectRequest>, IDeepCloneable<RpcDisconnectRequest>, IBufferMessage
{
    private UnknownFieldSet _unknownFields;
    public const int ProfileFieldNumber = 1;
    private string profile_ = "";
    public const int ReconnectProfileFieldNumber = 2;
    /// <summary>
    /// Null until assigned or parsed; HasReconnectProfile reads this null check.
    /// </summary>
    private string reconnectProfile_;

    public static MessageParser<RpcDisconnectRequest> Parser { get; } = new(() => new RpcDisconnectRequest());
    public static MessageDescriptor Descriptor => ZaltavanReflection.Descriptor.MessageTypes[7];
    MessageDescriptor IMessage.Descriptor => Descriptor;

    public RpcDisconnectRequest()
    {
    }

    public RpcDisconnectRequest(RpcDisconnectRequest other) : this()
    {
        profile_ = other.profile_;
        reconnectProfile_ = other.reconnectProfile_;
        _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
    }

    public RpcDisconnectRequest Clone() => new RpcDisconnectRequest(this);

    public string Profile { get => profile_; set => profile_ = ProtoPreconditions.CheckNotNull(value, nameof(value)); }
    /// <summary>
    /// The getter falls back to the empty string and the setter rejects null, so
    /// ClearReconnectProfile is the only way back to absent.
    /// </summary>
    public string ReconnectProfile { get => reconnectProfile_ ?? ReconnectProfileDefaultValue; set => reconnectProfile_ = ProtoPreconditions.CheckNotNull(value, nameof(value)); }
    private static readonly string ReconnectProfileDefaultValue = "";

    public bool HasReconnectProfile => reconnectProfile_ != null;

    public void ClearReconnectProfile()
    {
        reconnectProfile_ = null;
    }

    public override bool Equals(object other) => Equals(other as RpcDisconnectRequest);

    /// <summary>
    /// Both strings are compared through their getters, so an absent ReconnectProfile equals an
    /// explicit empty one.
    /// </summary>
    public bool Equals(RpcDisconnectRequest other)
    {
        if (other == null)
            return false;
        if (ReferenceEquals(other, this))
            return true;
        if (Profile != other.Profile)
            return false;
        if (ReconnectProfile != other.ReconnectProfile)
            return false;
        return Equals(_unknownFields, other._unknownFields);
    }

    /// <summary>
    /// Profile contributes only when non-empty and ReconnectProfile only when present.
    /// </summary>
    public override int GetHashCode()
    {
        int hash = 1;
        if (Profile.Length != 0)
            hash ^= Profile.GetHashCode();
        if (HasReconnectProfile)
            hash ^= ReconnectProfile.GetHashCode();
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
    /// Both fields are length-delimited strings: tag 10 for Profile (field 1) and tag 18 for
    /// ReconnectProfile (field 2). Profile is skipped when empty, while ReconnectProfile is written
    /// whenever present, even if empty.
    /// </summary>
    void IBufferMessage.InternalWriteTo(ref WriteContext output)
    {
        if (Profile.Length != 0)
        {
            output.WriteRawTag(10);
            output.WriteString(Profile);
        }
        if (HasReconnectProfile)
        {
            output.WriteRawTag(18);
            output.WriteString(ReconnectProfile);
        }
        if (_unknownFields != null)
            _unknownFields.WriteTo(ref output);
    }

    /// <summary>
    /// Example: Profile "a" and ReconnectProfile "bc" give 1 + (1 + 1) plus 1 + (1 + 2), seven
    /// bytes.
    /// </summary>
    public int CalculateSize()
    {
        int size = 0;
        if (Profile.Length != 0)
            size += 1 + CodedOutputStream.ComputeStringSize(Profile);
        if (HasReconnectProfile)
            size += 1 + CodedOutputStream.ComputeStringSize(ReconnectProfile);
        if (_unknownFields != null)
            size += _unknownFields.CalculateSize();
        return size;
    }

    /// <summary>
    /// Profile is copied only when non-empty, and ReconnectProfile only when present in other.
    /// </summary>
    public void MergeFrom(RpcDisconnectRequest other)
    {
        if (other == null)
            return;
        if (other.Profile.Length != 0)
            Profile = other.Profile;
        if (other.HasReconnectProfile)
            ReconnectProfile = other.ReconnectProfile;
        _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(CodedInputStream input)
    {
        input.ReadRawMessage(this);
    }

    /// <summary>
    /// Tag 10 fills Profile and tag 18 fills ReconnectProfile; every other tag goes to the unknown
    /// set.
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
                    ReconnectProfile = input.ReadString();
                    break;
                default:
                    _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                    break;
            }
        }
    }
}

/// <summary>
/// Same shape and encoding as RpcConnectResponse: a Status written only when non-zero and a Message
/// whose presence is tracked by null.
/// </summary>
[DebuggerDisplay("{ToString(),nq}")]
public sealed class RpcDisconnectResponse : IMessage<RpcDisconnectResponse>, IMessage, IEquatable<RpcDisconnectResponse>, IDeepCloneable<RpcDisconnectResponse>, IBufferMessage
{
    private UnknownFieldSet _unknownFields;
    public const int StatusFieldNumber = 1;
    private int status_;
    public const int MessageFieldNumber = 2;
    private string message_;

    public static MessageParser<RpcDisconnectResponse> Parser { get; } = new(() => new RpcDisconnectResponse());
    public static MessageDescriptor Descriptor => ZaltavanReflection.Descriptor.MessageTypes[8];
    MessageDescriptor IMessage.Descriptor => Descriptor;

    public RpcDisconnectResponse()
    {
    }

    public RpcDisconnectResponse(RpcDisconnectResponse other) : this()
    {
        status_ = other.status_;
        message_ = other.message_;
        _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
    }

    public RpcDisconnectResponse Clone() => new RpcDisconnectResponse(this);

    /// <summary>
    /// No presence tracking, so assigning 0 is the same as never assigning.
    /// </summary>
    public int Status { get => status_; set => status_ = value; }
    public string Message { get => message_ ?? MessageDefaultValue; set => message_ = ProtoPreconditions.CheckNotNull(value, nameof(value)); }
    private static readonly string MessageDefaultValue = "";

    public bool HasMessage => message_ != null;

    public void ClearMessage()
    {
        // Returns Message to absent; the getter then yields the empty string.
        message_ = null;
    }

    public override bool Equals(object other) => Equals(other as RpcDisconnectResponse);

    /// <summary>
    /// Reading through the getters means a null Message and an empty one compare equal.
    /// </summary>
    public bool Equals(RpcDisconnectResponse other)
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

    /// <summary>
    /// Tag 8 carries Status as a varint and tag 18 the Message string, followed by any unknown
    /// fields.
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
    /// A negative Status is sign-extended, and its varint takes ten bytes, so Status -1 alone costs
    /// 11.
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
    /// A Status of 0 in other never overwrites this one, and Message is copied only when present in
    /// other.
    /// </summary>
    public void MergeFrom(RpcDisconnectResponse other)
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
    /// Tag 8 reads Status and tag 18 reads Message; the last occurrence of each wins.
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
/// Request with a single optional Profile whose presence is tracked by null. A message with no
/// Profile and one with an explicit empty Profile encode differently: zero bytes versus two.
/// </summary>
[DebuggerDisplay("{ToString(),nq}")]
public sealed class RpcGetConnectionStatusRequest : IMessage<RpcGetConnectionStatusRequest>, IMessage, IEquatable<RpcGetConnectionStatusRequest>, IDeepCloneable<RpcGetConnectionStatusRequest>, IBufferMessage
{
    private UnknownFieldSet _unknownFields;
    public const int ProfileFieldNumber = 1;
    /// <summary>
    /// Unlike the other request types, this Profile starts as null rather than empty, which is what
    /// makes it optional.
    /// </summary>
    private string profile_;

    public static MessageParser<RpcGetConnectionStatusRequest> Parser { get; } = new(() => new RpcGetConnectionStatusRequest());
    public static MessageDescriptor Descriptor => ZaltavanReflection.Descriptor.MessageTypes[9];
    MessageDescriptor IMessage.Descriptor => Descriptor;

    public RpcGetConnectionStatusRequest()
    {
    }

    public RpcGetConnectionStatusRequest(RpcGetConnectionStatusRequest other) : this()
    {
        profile_ = other.profile_;
        _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
    }

    public RpcGetConnectionStatusRequest Clone() => new RpcGetConnectionStatusRequest(this);

    /// <summary>
    /// The getter falls back to the empty string, so callers must use HasProfile to tell absent
    /// from empty.
    /// </summary>
    public string Profile { get => profile_ ?? ProfileDefaultValue; set => profile_ = ProtoPreconditions.CheckNotNull(value, nameof(value)); }
    private static readonly string ProfileDefaultValue = "";

    public bool HasProfile => profile_ != null;

    public void ClearProfile()
    {
        // Returns Profile to absent, so the request encodes as nothing unless unknown fields
        // remain.
        profile_ = null;
    }

    public override bool Equals(object other) => Equals(other as RpcGetConnectionStatusRequest);

    /// <summary>
    /// Profile is compared through its getter, so an absent Profile equals an empty one here.
    /// </summary>
    public bool Equals(RpcGetConnectionStatusRequest other)
    {
        if (other == null)
            return false;
        if (ReferenceEquals(other, this))
            return true;
        if (Profile != other.Profile)
            return false;
        return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode()
    {
        int hash = 1;
        if (HasProfile)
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
    /// Writes tag 10 and the string only when Profile is present.
    /// </summary>
    void IBufferMessage.InternalWriteTo(ref WriteContext output)
    {
        if (HasProfile)
        {
            output.WriteRawTag(10);
            output.WriteString(Profile);
        }
        if (_unknownFields != null)
            _unknownFields.WriteTo(ref output);
    }

    /// <summary>
    /// An absent Profile leaves the size at 0 when there are no unknown fields, so an empty request
    /// encodes to nothing.
    /// </summary>
    public int CalculateSize()
    {
        int size = 0;
        if (HasProfile)
            size += 1 + CodedOutputStream.ComputeStringSize(Profile);
        if (_unknownFields != null)
            size += _unknownFields.CalculateSize();
        return size;
    }

    /// <summary>
    /// Copies Profile only when other has one, so an absent Profile in other keeps the value here.
    /// </summary>
    public void MergeFrom(RpcGetConnectionStatusRequest other)
    {
        if (other == null)
            return;
        if (other.HasProfile)
            Profile = other.Profile;
        _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(CodedInputStream input)
    {
        input.ReadRawMessage(this);
    }

    /// <summary>
    /// Tag 10 assigns Profile through the setter, which marks it present even if the parsed string
    /// is empty.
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
/// Statistics message nested inside RpcGetConnectionStatusResponse. Its scalar fields have no
/// presence tracking: each is written, hashed and merged only when non-zero. ConnectionTime, a
/// Duration, counts as present when its reference is non-null.
/// </summary>
[DebuggerDisplay("{ToString(),nq}")]
public sealed class RpcProtoConnectionStatistics : IMessage<RpcProtoConnectionStatistics>, IMessage, IEquatable<RpcProtoConnectionStatistics>, IDeepCloneable<RpcProtoConnectionStatistics>, IBufferMessage
{
    private UnknownFieldSet _unknownFields;
    public const int TxBytesFieldNumber = 1;
    private ulong txBytes_;
    public const int RxBytesFieldNumber = 2;
    private ulong rxBytes_;
    public const int TxBytesSecFieldNumber = 3;
    private ulong txBytesSec_;
    public const int RxBytesSecFieldNumber = 4;
    private ulong rxBytesSec_;
    public const int EstimatedLossFieldNumber = 5;
    /// <summary>
    /// Encoded as a fixed four-byte float, not as a varint.
    /// </summary>
    private float estimatedLoss_;
    public const int EstimatedRttFieldNumber = 6;
    /// <summary>
    /// Encoded as a varint; a negative value takes ten bytes.
    /// </summary>
    private int estimatedRtt_;
    public const int ConnectionTimeFieldNumber = 7;
    /// <summary>
    /// Null means absent. The copy constructor clones it and MergeFrom merges into it, so neither
    /// path shares the other message's Duration.
    /// </summary>
    private Duration connectionTime_;

    public static MessageParser<RpcProtoConnectionStatistics> Parser { get; } = new(() => new RpcProtoConnectionStatistics());
    public static MessageDescriptor Descriptor => ZaltavanReflection.Descriptor.MessageTypes[10];
    MessageDescriptor IMessage.Descriptor => Descriptor;

    public RpcProtoConnectionStatistics()
    {
    }

    public RpcProtoConnectionStatistics(RpcProtoConnectionStatistics other) : this()
    {
        txBytes_ = other.txBytes_;
        rxBytes_ = other.rxBytes_;
        txBytesSec_ = other.txBytesSec_;
        rxBytesSec_ = other.rxBytesSec_;
        estimatedLoss_ = other.estimatedLoss_;
        estimatedRtt_ = other.estimatedRtt_;
        // Duration is itself a message, so it is deep-cloned; a null ConnectionTime stays null.
        connectionTime_ = other.connectionTime_?.Clone();
        _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
    }

    public RpcProtoConnectionStatistics Clone() => new RpcProtoConnectionStatistics(this);

    public ulong TxBytes { get => txBytes_; set => txBytes_ = value; }
    public ulong RxBytes { get => rxBytes_; set => rxBytes_ = value; }
    public ulong TxBytesSec { get => txBytesSec_; set => txBytesSec_ = value; }
    public ulong RxBytesSec { get => rxBytesSec_; set => rxBytesSec_ = value; }
    public float EstimatedLoss { get => estimatedLoss_; set => estimatedLoss_ = value; }
    public int EstimatedRtt { get => estimatedRtt_; set => estimatedRtt_ = value; }
    /// <summary>
    /// The setter stores the reference as given, including null, which removes the field from
    /// output.
    /// </summary>
    public Duration ConnectionTime { get => connectionTime_; set => connectionTime_ = value; }

    public override bool Equals(object other) => Equals(other as RpcProtoConnectionStatistics);

    public bool Equals(RpcProtoConnectionStatistics other)
    {
        if (other == null)
            return false;
        if (ReferenceEquals(other, this))
            return true;
        if (TxBytes != other.TxBytes)
            return false;
        if (RxBytes != other.RxBytes)
            return false;
        if (TxBytesSec != other.TxBytesSec)
            return false;
        if (RxBytesSec != other.RxBytesSec)
            return false;
        // The float is compared by bit pattern, so NaN values with the same bits compare equal,
        // while 0.0 and -0.0 do not.
        if (!ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(EstimatedLoss, other.EstimatedLoss))
            return false;
        if (EstimatedRtt != other.EstimatedRtt)
            return false;
        // Static object.Equals handles null on either side before deferring to Duration equality.
        if (!Equals(ConnectionTime, other.ConnectionTime))
            return false;
        return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode()
    {
        int hash = 1;
        if (TxBytes != 0UL)
            hash ^= TxBytes.GetHashCode();
        if (RxBytes != 0UL)
            hash ^= RxBytes.GetHashCode();
        if (TxBytesSec != 0UL)
            hash ^= TxBytesSec.GetHashCode();
        if (RxBytesSec != 0UL)
            hash ^= RxBytesSec.GetHashCode();
        // Hashing uses the same bitwise comparer as Equals, so it agrees with how the float is
        // compared.
        if (EstimatedLoss != 0F)
            hash ^= ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(EstimatedLoss);
        if (EstimatedRtt != 0)
            hash ^= EstimatedRtt.GetHashCode();
        if (connectionTime_ != null)
            hash ^= ConnectionTime.GetHashCode();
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
    /// Writes fields 1 to 7 in order. Tags 8, 16, 24 and 32 are varints for the unsigned counters,
    /// 45 is field 5 with wire type 5 (fixed 32-bit), 48 is field 6 as a varint, and 58 is field 7,
    /// length-delimited.
    /// </summary>
    void IBufferMessage.InternalWriteTo(ref WriteContext output)
    {
        if (TxBytes != 0UL)
        {
            output.WriteRawTag(8);
            output.WriteUInt64(TxBytes);
        }
        if (RxBytes != 0UL)
        {
            output.WriteRawTag(16);
            output.WriteUInt64(RxBytes);
        }
        if (TxBytesSec != 0UL)
        {
            output.WriteRawTag(24);
            output.WriteUInt64(TxBytesSec);
        }
        if (RxBytesSec != 0UL)
        {
            output.WriteRawTag(32);
            output.WriteUInt64(RxBytesSec);
        }
        if (EstimatedLoss != 0F)
        {
            output.WriteRawTag(45);
            output.WriteFloat(EstimatedLoss);
        }
        if (EstimatedRtt != 0)
        {
            output.WriteRawTag(48);
            output.WriteInt32(EstimatedRtt);
        }
        if (connectionTime_ != null)
        {
            output.WriteRawTag(58);
            // WriteMessage writes the Duration's length before its bytes, which is why
            // CalculateSize uses ComputeMessageSize for this field.
            output.WriteMessage(ConnectionTime);
        }
        if (_unknownFields != null)
            _unknownFields.WriteTo(ref output);
    }

    /// <summary>
    /// Example: TxBytes 150 and EstimatedLoss 0.5 give 1 + 2 for the varint, since 150 needs two
    /// seven-bit groups, plus 1 + 4 for the float, eight bytes.
    /// </summary>
    public int CalculateSize()
    {
        int size = 0;
        if (TxBytes != 0UL)
            size += 1 + CodedOutputStream.ComputeUInt64Size(TxBytes);
        if (RxBytes != 0UL)
            size += 1 + CodedOutputStream.ComputeUInt64Size(RxBytes);
        if (TxBytesSec != 0UL)
            size += 1 + CodedOutputStream.ComputeUInt64Size(TxBytesSec);
        if (RxBytesSec != 0UL)
            size += 1 + CodedOutputStream.ComputeUInt64Size(RxBytesSec);
        // A float always takes four bytes after its tag, whatever its value.
        if (EstimatedLoss != 0F)
            size += 1 + 4;
        if (EstimatedRtt != 0)
            size += 1 + CodedOutputStream.ComputeInt32Size(EstimatedRtt);
        if (connectionTime_ != null)
            size += 1 + CodedOutputStream.ComputeMessageSize(ConnectionTime);
        if (_unknownFields != null)
            size += _unknownFields.CalculateSize();
        return size;
    }

    /// <summary>
    /// Scalars are copied only when non-zero in other. ConnectionTime is merged field by field into
    /// this message's own Duration, which is created first if needed, instead of taking over
    /// other's reference.
    /// </summary>
    public void MergeFrom(RpcProtoConnectionStatistics other)
    {
        if (other == null)
            return;
        if (other.TxBytes != 0UL)
            TxBytes = other.TxBytes;
        if (other.RxBytes != 0UL)
            RxBytes = other.RxBytes;
        if (other.TxBytesSec != 0UL)
            TxBytesSec = other.TxBytesSec;
        if (other.RxBytesSec != 0UL)
            RxBytesSec = other.RxBytesSec;
        if (other.EstimatedLoss != 0F)
            EstimatedLoss = other.EstimatedLoss;
        if (other.EstimatedRtt != 0)
            EstimatedRtt = other.EstimatedRtt;
        if (other.connectionTime_ != null)
        {
            if (connectionTime_ == null)
                ConnectionTime = new Duration();
            ConnectionTime.MergeFrom(other.ConnectionTime);
        }
        _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(CodedInputStream input)
    {
        input.ReadRawMessage(this);
    }

    /// <summary>
    /// Same loop as the other types, except that tag 45 is read as a fixed 32-bit float and tag 58
    /// as a nested message.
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
                    TxBytes = input.ReadUInt64();
                    break;
                case 16:
                    RxBytes = input.ReadUInt64();
                    break;
                case 24:
                    TxBytesSec = input.ReadUInt64();
                    break;
                case 32:
                    RxBytesSec = input.ReadUInt64();
                    break;
                case 45:
                    EstimatedLoss = input.ReadFloat();
                    break;
                case 48:
                    EstimatedRtt = input.ReadInt32();
                    break;
                case 58:
                    // Reuses an existing Duration, so a second occurrence of tag 58 merges into
                    // the first rather than replacing it.
                    if (connectionTime_ == null)
                        ConnectionTime = new Duration();
                    input.ReadMessage(ConnectionTime);
                    break;
                default:
                    _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                    break;
            }
        }
    }
}

/// <summary>
/// Status snapshot that combines all three presence schemes. ConnectionState, VirtualAdapterMode,
/// Profile and LastError are written only when non-default; TunnelEvent and IsNetworkLockActive use
/// bits 1 and 2 of _hasBits0; the four External strings use null; and ConnectionStatistics is a
/// nested message present when non-null. Which scheme a field uses decides whether a default value
/// can reach the receiver.
/// </summary>
[DebuggerDisplay("{ToString(),nq}")]
public sealed class RpcGetConnectionStatusResponse : IMessage<RpcGetConnectionStatusResponse>, IMessage, IEquatable<RpcGetConnectionStatusResponse>, IDeepCloneable<RpcGetConnectionStatusResponse>, IBufferMessage
{
    private UnknownFieldSet _unknownFields;
    /// <summary>
    /// Bit 1 is TunnelEvent and bit 2 is IsNetworkLockActive. VirtualAdapterMode has no bit here,
    /// unlike in RpcConnectRequest.
    /// </summary>
    private int _hasBits0;
    public const int ConnectionStateFieldNumber = 1;
    private int connectionState_;
    public const int VirtualAdapterModeFieldNumber = 2;
    private bool virtualAdapterMode_;
    public const int ProfileFieldNumber = 3;
    /// <summary>
    /// Starts empty, so Profile never returns null and is omitted when empty.
    /// </summary>
    private string profile_ = "";
    public const int LastErrorFieldNumber = 4;
    private int lastError_;
    public const int TunnelEventFieldNumber = 5;
    private int tunnelEvent_;
    public const int IsNetworkLockActiveFieldNumber = 6;
    private bool isNetworkLockActive_;
    public const int ExternalAddressFieldNumber = 7;
    private string externalAddress_;
    public const int ExternalCountryFieldNumber = 8;
    private string externalCountry_;
    public const int ExternalCountryCodeFieldNumber = 9;
    private string externalCountryCode_;
    public const int ExternalCityFieldNumber = 10;
    private string externalCity_;
    public const int ConnectionStatisticsFieldNumber = 11;
    /// <summary>
    /// Nested statistics; null means absent.
    /// </summary>
    private RpcProtoConnectionStatistics connectionStatistics_;

    public static MessageParser<RpcGetConnectionStatusResponse> Parser { get; } = new(() => new RpcGetConnectionStatusResponse());
    public static MessageDescriptor Descriptor => ZaltavanReflection.Descriptor.MessageTypes[11];
    MessageDescriptor IMessage.Descriptor => Descriptor;

    public RpcGetConnectionStatusResponse()
    {
    }

    public RpcGetConnectionStatusResponse(RpcGetConnectionStatusResponse other) : this()
    {
        _hasBits0 = other._hasBits0;
        connectionState_ = other.connectionState_;
        virtualAdapterMode_ = other.virtualAdapterMode_;
        profile_ = other.profile_;
        lastError_ = other.lastError_;
        tunnelEvent_ = other.tunnelEvent_;
        isNetworkLockActive_ = other.isNetworkLockActive_;
        externalAddress_ = other.externalAddress_;
        externalCountry_ = other.externalCountry_;
        externalCountryCode_ = other.externalCountryCode_;
        externalCity_ = other.externalCity_;
        // Statistics are deep-cloned, and through their own copy constructor so is their
        // ConnectionTime.
        connectionStatistics_ = other.connectionStatistics_?.Clone();
        _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
    }

    public RpcGetConnectionStatusResponse Clone() => new RpcGetConnectionStatusResponse(this);

    public int ConnectionState { get => connectionState_; set => connectionState_ = value; }
    /// <summary>
    /// No presence: false is never written, so a receiver cannot tell false from unset.
    /// </summary>
    public bool VirtualAdapterMode { get => virtualAdapterMode_; set => virtualAdapterMode_ = value; }
    public string Profile { get => profile_; set => profile_ = ProtoPreconditions.CheckNotNull(value, nameof(value)); }
    public int LastError { get => lastError_; set => lastError_ = value; }
    /// <summary>
    /// Assigning any value, including 0, sets bit 1 and sends the field as tag 40.
    /// </summary>
    public int TunnelEvent { get => (_hasBits0 & 1) != 0 ? tunnelEvent_ : TunnelEventDefaultValue; set { _hasBits0 |= 1; tunnelEvent_ = value; } }
    private static readonly int TunnelEventDefaultValue = 0;
    /// <summary>
    /// Assigning false still sets bit 2 and sends tag 48 with value 0.
    /// </summary>
    public bool IsNetworkLockActive { get => (_hasBits0 & 2) != 0 ? isNetworkLockActive_ : IsNetworkLockActiveDefaultValue; set { _hasBits0 |= 2; isNetworkLockActive_ = value; } }
    private static readonly bool IsNetworkLockActiveDefaultValue = false;
    /// <summary>
    /// Null-backed like the other External strings; an explicit empty string counts as present and
    /// is written.
    /// </summary>
    public string ExternalAddress { get => externalAddress_ ?? ExternalAddressDefaultValue; set => externalAddress_ = ProtoPreconditions.CheckNotNull(value, nameof(value)); }
    private static readonly string ExternalAddressDefaultValue = "";
    public string ExternalCountry { get => externalCountry_ ?? ExternalCountryDefaultValue; set => externalCountry_ = ProtoPreconditions.CheckNotNull(value, nameof(value)); }
    private static readonly string ExternalCountryDefaultValue = "";
    public string ExternalCountryCode { get => externalCountryCode_ ?? ExternalCountryCodeDefaultValue; set => externalCountryCode_ = ProtoPreconditions.CheckNotNull(value, nameof(value)); }
    private static readonly string ExternalCountryCodeDefaultValue = "";
    public string ExternalCity { get => externalCity_ ?? ExternalCityDefaultValue; set => externalCity_ = ProtoPreconditions.CheckNotNull(value, nameof(value)); }
    private static readonly string ExternalCityDefaultValue = "";
    /// <summary>
    /// Stores the given reference; assigning null removes the field from output.
    /// </summary>
    public RpcProtoConnectionStatistics ConnectionStatistics { get => connectionStatistics_; set => connectionStatistics_ = value; }

    public bool HasTunnelEvent => (_hasBits0 & 1) != 0;

    public void ClearTunnelEvent()
    {
        // Clears bit 1 only; the stale value in tunnelEvent_ is hidden until the next assignment.
        _hasBits0 &= ~1;
    }

    public bool HasIsNetworkLockActive => (_hasBits0 & 2) != 0;

    public void ClearIsNetworkLockActive()
    {
        // Clears bit 2 only, with the same hidden-value behaviour as ClearTunnelEvent.
        _hasBits0 &= ~2;
    }

    public bool HasExternalAddress => externalAddress_ != null;

    public void ClearExternalAddress()
    {
        externalAddress_ = null;
    }

    public bool HasExternalCountry => externalCountry_ != null;

    public void ClearExternalCountry()
    {
        externalCountry_ = null;
    }

    public bool HasExternalCountryCode => externalCountryCode_ != null;

    public void ClearExternalCountryCode()
    {
        externalCountryCode_ = null;
    }

    public bool HasExternalCity => externalCity_ != null;

    public void ClearExternalCity()
    {
        externalCity_ = null;
    }

    public override bool Equals(object other) => Equals(other as RpcGetConnectionStatusResponse);

    /// <summary>
    /// Scalar and string fields are compared through their getters, so absent and default values
    /// compare equal. ConnectionStatistics goes through static Equals, which handles null and then
    /// calls the nested message's Equals.
    /// </summary>
    public bool Equals(RpcGetConnectionStatusResponse other)
    {
        if (other == null)
            return false;
        if (ReferenceEquals(other, this))
            return true;
        if (ConnectionState != other.ConnectionState)
            return false;
        if (VirtualAdapterMode != other.VirtualAdapterMode)
            return false;
        if (Profile != other.Profile)
            return false;
        if (LastError != other.LastError)
            return false;
        if (TunnelEvent != other.TunnelEvent)
            return false;
        if (IsNetworkLockActive != other.IsNetworkLockActive)
            return false;
        if (ExternalAddress != other.ExternalAddress)
            return false;
        if (ExternalCountry != other.ExternalCountry)
            return false;
        if (ExternalCountryCode != other.ExternalCountryCode)
            return false;
        if (ExternalCity != other.ExternalCity)
            return false;
        if (!Equals(ConnectionStatistics, other.ConnectionStatistics))
            return false;
        return Equals(_unknownFields, other._unknownFields);
    }

    /// <summary>
    /// Each field contributes under the same condition InternalWriteTo uses to emit it.
    /// </summary>
    public override int GetHashCode()
    {
        int hash = 1;
        if (ConnectionState != 0)
            hash ^= ConnectionState.GetHashCode();
        if (VirtualAdapterMode)
            hash ^= VirtualAdapterMode.GetHashCode();
        if (Profile.Length != 0)
            hash ^= Profile.GetHashCode();
        if (LastError != 0)
            hash ^= LastError.GetHashCode();
        if (HasTunnelEvent)
            hash ^= TunnelEvent.GetHashCode();
        if (HasIsNetworkLockActive)
            hash ^= IsNetworkLockActive.GetHashCode();
        if (HasExternalAddress)
            hash ^= ExternalAddress.GetHashCode();
        if (HasExternalCountry)
            hash ^= ExternalCountry.GetHashCode();
        if (HasExternalCountryCode)
            hash ^= ExternalCountryCode.GetHashCode();
        if (HasExternalCity)
            hash ^= ExternalCity.GetHashCode();
        if (connectionStatistics_ != null)
            hash ^= ConnectionStatistics.GetHashCode();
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
    /// Field order follows field numbers 1 through 11. Tag 26 is field 3 as a string, 40 and 48 are
    /// fields 5 and 6 as varints, 58, 66, 74 and 82 are fields 7 to 10 as strings, and 90 is field
    /// 11, the nested statistics, length-delimited.
    /// </summary>
    void IBufferMessage.InternalWriteTo(ref WriteContext output)
    {
        if (ConnectionState != 0)
        {
            output.WriteRawTag(8);
            output.WriteInt32(ConnectionState);
        }
        if (VirtualAdapterMode)
        {
            output.WriteRawTag(16);
            output.WriteBool(VirtualAdapterMode);
        }
        if (Profile.Length != 0)
        {
            output.WriteRawTag(26);
            output.WriteString(Profile);
        }
        if (LastError != 0)
        {
            output.WriteRawTag(32);
            output.WriteInt32(LastError);
        }
        if (HasTunnelEvent)
        {
            output.WriteRawTag(40);
            output.WriteInt32(TunnelEvent);
        }
        if (HasIsNetworkLockActive)
        {
            output.WriteRawTag(48);
            output.WriteBool(IsNetworkLockActive);
        }
        if (HasExternalAddress)
        {
            output.WriteRawTag(58);
            output.WriteString(ExternalAddress);
        }
        if (HasExternalCountry)
        {
            output.WriteRawTag(66);
            output.WriteString(ExternalCountry);
        }
        if (HasExternalCountryCode)
        {
            output.WriteRawTag(74);
            output.WriteString(ExternalCountryCode);
        }
        if (HasExternalCity)
        {
            output.WriteRawTag(82);
            output.WriteString(ExternalCity);
        }
        if (connectionStatistics_ != null)
        {
            output.WriteRawTag(90);
            // Writes the nested message's length, taken from its CalculateSize, ahead of its
            // bytes, so that method and its writer have to agree or this message's bytes go wrong.
            output.WriteMessage(ConnectionStatistics);
        }
        if (_unknownFields != null)
            _unknownFields.WriteTo(ref output);
    }

    /// <summary>
    /// Example: ConnectionState 2, IsNetworkLockActive set to false and ExternalCity "xy" give 1 +
    /// 1, plus 1 + 1, plus 1 + (1 + 2), eight bytes.
    /// </summary>
    public int CalculateSize()
    {
        int size = 0;
        if (ConnectionState != 0)
            size += 1 + CodedOutputStream.ComputeInt32Size(ConnectionState);
        // VirtualAdapterMode counts only when true, matching InternalWriteTo.
        if (VirtualAdapterMode)
            size += 1 + 1;
        if (Profile.Length != 0)
            size += 1 + CodedOutputStream.ComputeStringSize(Profile);
        if (LastError != 0)
            size += 1 + CodedOutputStream.ComputeInt32Size(LastError);
        if (HasTunnelEvent)
            size += 1 + CodedOutputStream.ComputeInt32Size(TunnelEvent);
        if (HasIsNetworkLockActive)
            size += 1 + 1;
        if (HasExternalAddress)
            size += 1 + CodedOutputStream.ComputeStringSize(ExternalAddress);
        if (HasExternalCountry)
            size += 1 + CodedOutputStream.ComputeStringSize(ExternalCountry);
        if (HasExternalCountryCode)
            size += 1 + CodedOutputStream.ComputeStringSize(ExternalCountryCode);
        if (HasExternalCity)
            size += 1 + CodedOutputStream.ComputeStringSize(ExternalCity);
        if (connectionStatistics_ != null)
            size += 1 + CodedOutputStream.ComputeMessageSize(ConnectionStatistics);
        if (_unknownFields != null)
            size += _unknownFields.CalculateSize();
        return size;
    }

    /// <summary>
    /// Fields without presence are copied only when non-default in other, so a false
    /// VirtualAdapterMode or a zero LastError there never overwrites a set value here.
    /// </summary>
    public void MergeFrom(RpcGetConnectionStatusResponse other)
    {
        if (other == null)
            return;
        if (other.ConnectionState != 0)
            ConnectionState = other.ConnectionState;
        if (other.VirtualAdapterMode)
            VirtualAdapterMode = other.VirtualAdapterMode;
        if (other.Profile.Length != 0)
            Profile = other.Profile;
        if (other.LastError != 0)
            LastError = other.LastError;
        if (other.HasTunnelEvent)
            TunnelEvent = other.TunnelEvent;
        if (other.HasIsNetworkLockActive)
            IsNetworkLockActive = other.IsNetworkLockActive;
        if (other.HasExternalAddress)
            ExternalAddress = other.ExternalAddress;
        if (other.HasExternalCountry)
            ExternalCountry = other.ExternalCountry;
        if (other.HasExternalCountryCode)
            ExternalCountryCode = other.ExternalCountryCode;
        if (other.HasExternalCity)
            ExternalCity = other.ExternalCity;
        // Merges into this message's own statistics object, creating one if needed, so fields
        // already present here survive unless other sets them.
        if (other.connectionStatistics_ != null)
        {
            if (connectionStatistics_ == null)
                ConnectionStatistics = new RpcProtoConnectionStatistics();
            ConnectionStatistics.MergeFrom(other.ConnectionStatistics);
        }
        _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(CodedInputStream input)
    {
        input.ReadRawMessage(this);
    }

    /// <summary>
    /// Reads tags until the end of input or an end-group tag. String, varint and message fields
    /// each map to one tag, and anything else goes to the unknown set.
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
                    ConnectionState = input.ReadInt32();
                    break;
                case 16:
                    VirtualAdapterMode = input.ReadBool();
                    break;
                case 26:
                    Profile = input.ReadString();
                    break;
                case 32:
                    LastError = input.ReadInt32();
                    break;
                case 40:
                    TunnelEvent = input.ReadInt32();
                    break;
                case 48:
                    IsNetworkLockActive = input.ReadBool();
                    break;
                case 58:
                    ExternalAddress = input.ReadString();
                    break;
                case 66:
                    ExternalCountry = input.ReadString();
                    break;
                case 74:
                    ExternalCountryCode = input.ReadString();
                    break;
                case 82:
                    ExternalCity = input.ReadString();
                    break;
                case 90:
                    // Reuses an existing statistics object, so fields from an earlier occurrence
                    // of tag 90 survive unless the new one overwrites them.
                    if (connectionStatistics_ == null)
                        ConnectionStatistics = new RpcProtoConnectionStatistics();
                    input.ReadMessage(ConnectionStatistics);
                    break;
                default:
                    _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                    break;
            }
        }
    }
}
