using Google.Protobuf;
using Google.Protobuf.Reflection;
using System;
using System.CodeDom.Compiler;
using System.Diagnostics;

namespace NorroZa;

[DebuggerDisplay("{ToString(),nq}")]
public sealed class RpcServerHelloResponse : IMessage<RpcServerHelloResponse>, IMessage, IEquatable<RpcServerHelloResponse>, IDeepCloneable<RpcServerHelloResponse>, IBufferMessage
{
    private static readonly MessageParser<RpcServerHelloResponse> _parser = new MessageParser<RpcServerHelloResponse>(() => new RpcServerHelloResponse());

    private UnknownFieldSet _unknownFields;
    private int _hasBits0;

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public static MessageParser<RpcServerHelloResponse> Parser { get { return _parser; } }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public static MessageDescriptor Descriptor
    {
        get { return ZaltavanReflection.Descriptor.MessageTypes[1]; }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    MessageDescriptor IMessage.Descriptor
    {
        get { return Descriptor; }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public RpcServerHelloResponse()
    {
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public RpcServerHelloResponse(RpcServerHelloResponse other) : this()
    {
        _hasBits0 = other._hasBits0;
        serverVersion_ = other.serverVersion_;
        protocolVersion_ = other.protocolVersion_;
        connectionState_ = other.connectionState_;
        isNetworkLockActive_ = other.isNetworkLockActive_;
        prohibitProfileReading_ = other.prohibitProfileReading_;
        prohibitProfileSaving_ = other.prohibitProfileSaving_;
        prohibitProfileListing_ = other.prohibitProfileListing_;
        prohibitProfileImport_ = other.prohibitProfileImport_;
        prohibitProfileExport_ = other.prohibitProfileExport_;
        prohibitConnectDisconnect_ = other.prohibitConnectDisconnect_;
        prohibitProfileDeletion_ = other.prohibitProfileDeletion_;
        prohibitProfileDuplication_ = other.prohibitProfileDuplication_;
        prohibitProfileRenaming_ = other.prohibitProfileRenaming_;
        _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public RpcServerHelloResponse Clone()
    {
        return new RpcServerHelloResponse(this);
    }

    public const int ServerVersionFieldNumber = 1;
    private string serverVersion_ = "";

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public string ServerVersion
    {
        get { return serverVersion_; }
        set { serverVersion_ = ProtoPreconditions.CheckNotNull(value, "value"); }
    }

    public const int ProtocolVersionFieldNumber = 2;
    private ProtocolVersion protocolVersion_;

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public ProtocolVersion ProtocolVersion
    {
        get { return protocolVersion_; }
        set { protocolVersion_ = value; }
    }

    public const int ConnectionStateFieldNumber = 3;
    private int connectionState_;

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public int ConnectionState
    {
        get { return connectionState_; }
        set { connectionState_ = value; }
    }

    public const int IsNetworkLockActiveFieldNumber = 4;
    private static readonly bool IsNetworkLockActiveDefaultValue = false;
    private bool isNetworkLockActive_;

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public bool IsNetworkLockActive
    {
        get
        {
            if ((_hasBits0 & 1) != 0) { return isNetworkLockActive_; }
            return IsNetworkLockActiveDefaultValue;
        }
        set
        {
            _hasBits0 |= 1;
            isNetworkLockActive_ = value;
        }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public bool HasIsNetworkLockActive
    {
        get { return (_hasBits0 & 1) != 0; }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public void ClearIsNetworkLockActive()
    {
        _hasBits0 &= ~1;
    }

    public const int ProhibitProfileReadingFieldNumber = 5;
    private static readonly bool ProhibitProfileReadingDefaultValue = false;
    private bool prohibitProfileReading_;

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public bool ProhibitProfileReading
    {
        get
        {
            if ((_hasBits0 & 2) != 0) { return prohibitProfileReading_; }
            return ProhibitProfileReadingDefaultValue;
        }
        set
        {
            _hasBits0 |= 2;
            prohibitProfileReading_ = value;
        }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public bool HasProhibitProfileReading
    {
        get { return (_hasBits0 & 2) != 0; }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public void ClearProhibitProfileReading()
    {
        _hasBits0 &= ~2;
    }

    public const int ProhibitProfileSavingFieldNumber = 6;
    private static readonly bool ProhibitProfileSavingDefaultValue = false;
    private bool prohibitProfileSaving_;

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public bool ProhibitProfileSaving
    {
        get
        {
            if ((_hasBits0 & 4) != 0) { return prohibitProfileSaving_; }
            return ProhibitProfileSavingDefaultValue;
        }
        set
        {
            _hasBits0 |= 4;
            prohibitProfileSaving_ = value;
        }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public bool HasProhibitProfileSaving
    {
        get { return (_hasBits0 & 4) != 0; }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public void ClearProhibitProfileSaving()
    {
        _hasBits0 &= ~4;
    }

    public const int ProhibitProfileListingFieldNumber = 7;
    private static readonly bool ProhibitProfileListingDefaultValue = false;
    private bool prohibitProfileListing_;

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public bool ProhibitProfileListing
    {
        get
        {
            if ((_hasBits0 & 8) != 0) { return prohibitProfileListing_; }
            return ProhibitProfileListingDefaultValue;
        }
        set
        {
            _hasBits0 |= 8;
            prohibitProfileListing_ = value;
        }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public bool HasProhibitProfileListing
    {
        get { return (_hasBits0 & 8) != 0; }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public void ClearProhibitProfileListing()
    {
        _hasBits0 &= ~8;
    }

    public const int ProhibitProfileImportFieldNumber = 8;
    private static readonly bool ProhibitProfileImportDefaultValue = false;
    private bool prohibitProfileImport_;

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public bool ProhibitProfileImport
    {
        get
        {
            if ((_hasBits0 & 16) != 0) { return prohibitProfileImport_; }
            return ProhibitProfileImportDefaultValue;
        }
        set
        {
            _hasBits0 |= 16;
            prohibitProfileImport_ = value;
        }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public bool HasProhibitProfileImport
    {
        get { return (_hasBits0 & 16) != 0; }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public void ClearProhibitProfileImport()
    {
        _hasBits0 &= ~16;
    }

    public const int ProhibitProfileExportFieldNumber = 9;
    private static readonly bool ProhibitProfileExportDefaultValue = false;
    private bool prohibitProfileExport_;

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public bool ProhibitProfileExport
    {
        get
        {
            if ((_hasBits0 & 32) != 0) { return prohibitProfileExport_; }
            return ProhibitProfileExportDefaultValue;
        }
        set
        {
            _hasBits0 |= 32;
            prohibitProfileExport_ = value;
        }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public bool HasProhibitProfileExport
    {
        get { return (_hasBits0 & 32) != 0; }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public void ClearProhibitProfileExport()
    {
        _hasBits0 &= ~32;
    }

    public const int ProhibitConnectDisconnectFieldNumber = 10;
    private static readonly bool ProhibitConnectDisconnectDefaultValue = false;
    private bool prohibitConnectDisconnect_;

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public bool ProhibitConnectDisconnect
    {
        get
        {
            if ((_hasBits0 & 64) != 0) { return prohibitConnectDisconnect_; }
            return ProhibitConnectDisconnectDefaultValue;
        }
        set
        {
            _hasBits0 |= 64;
            prohibitConnectDisconnect_ = value;
        }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public bool HasProhibitConnectDisconnect
    {
        get { return (_hasBits0 & 64) != 0; }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public void ClearProhibitConnectDisconnect()
    {
        _hasBits0 &= ~64;
    }

    public const int ProhibitProfileDeletionFieldNumber = 11;
    private static readonly bool ProhibitProfileDeletionDefaultValue = false;
    private bool prohibitProfileDeletion_;

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public bool ProhibitProfileDeletion
    {
        get
        {
            if ((_hasBits0 & 128) != 0) { return prohibitProfileDeletion_; }
            return ProhibitProfileDeletionDefaultValue;
        }
        set
        {
            _hasBits0 |= 128;
            prohibitProfileDeletion_ = value;
        }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public bool HasProhibitProfileDeletion
    {
        get { return (_hasBits0 & 128) != 0; }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public void ClearProhibitProfileDeletion()
    {
        _hasBits0 &= ~128;
    }

    public const int ProhibitProfileDuplicationFieldNumber = 12;
    private static readonly bool ProhibitProfileDuplicationDefaultValue = false;
    private bool prohibitProfileDuplication_;

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public bool ProhibitProfileDuplication
    {
        get
        {
            if ((_hasBits0 & 256) != 0) { return prohibitProfileDuplication_; }
            return ProhibitProfileDuplicationDefaultValue;
        }
        set
        {
            _hasBits0 |= 256;
            prohibitProfileDuplication_ = value;
        }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public bool HasProhibitProfileDuplication
    {
        get { return (_hasBits0 & 256) != 0; }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public void ClearProhibitProfileDuplication()
    {
        _hasBits0 &= ~256;
    }

    public const int ProhibitProfileRenamingFieldNumber = 13;
    private static readonly bool ProhibitProfileRenamingDefaultValue = false;
    private bool prohibitProfileRenaming_;

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public bool ProhibitProfileRenaming
    {
        get
        {
            if ((_hasBits0 & 512) != 0) { return prohibitProfileRenaming_; }
            return ProhibitProfileRenamingDefaultValue;
        }
        set
        {
            _hasBits0 |= 512;
            prohibitProfileRenaming_ = value;
        }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public bool HasProhibitProfileRenaming
    {
        get { return (_hasBits0 & 512) != 0; }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public void ClearProhibitProfileRenaming()
    {
        _hasBits0 &= ~512;
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public override bool Equals(object other)
    {
        return Equals(other as RpcServerHelloResponse);
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public bool Equals(RpcServerHelloResponse other)
    {
        if (ReferenceEquals(other, null)) { return false; }
        if (ReferenceEquals(other, this)) { return true; }
        if (ServerVersion != other.ServerVersion) return false;
        if (ProtocolVersion != other.ProtocolVersion) return false;
        if (ConnectionState != other.ConnectionState) return false;
        if (IsNetworkLockActive != other.IsNetworkLockActive) return false;
        if (ProhibitProfileReading != other.ProhibitProfileReading) return false;
        if (ProhibitProfileSaving != other.ProhibitProfileSaving) return false;
        if (ProhibitProfileListing != other.ProhibitProfileListing) return false;
        if (ProhibitProfileImport != other.ProhibitProfileImport) return false;
        if (ProhibitProfileExport != other.ProhibitProfileExport) return false;
        if (ProhibitConnectDisconnect != other.ProhibitConnectDisconnect) return false;
        if (ProhibitProfileDeletion != other.ProhibitProfileDeletion) return false;
        if (ProhibitProfileDuplication != other.ProhibitProfileDuplication) return false;
        if (ProhibitProfileRenaming != other.ProhibitProfileRenaming) return false;
        return Equals(_unknownFields, other._unknownFields);
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public override int GetHashCode()
    {
        int hash = 1;
        if (ServerVersion.Length != 0) hash ^= ServerVersion.GetHashCode();
        if (ProtocolVersion != default(ProtocolVersion)) hash ^= ProtocolVersion.GetHashCode();
        if (ConnectionState != 0) hash ^= ConnectionState.GetHashCode();
        if (HasIsNetworkLockActive) hash ^= IsNetworkLockActive.GetHashCode();
        if (HasProhibitProfileReading) hash ^= ProhibitProfileReading.GetHashCode();
        if (HasProhibitProfileSaving) hash ^= ProhibitProfileSaving.GetHashCode();
        if (HasProhibitProfileListing) hash ^= ProhibitProfileListing.GetHashCode();
        if (HasProhibitProfileImport) hash ^= ProhibitProfileImport.GetHashCode();
        if (HasProhibitProfileExport) hash ^= ProhibitProfileExport.GetHashCode();
        if (HasProhibitConnectDisconnect) hash ^= ProhibitConnectDisconnect.GetHashCode();
        if (HasProhibitProfileDeletion) hash ^= ProhibitProfileDeletion.GetHashCode();
        if (HasProhibitProfileDuplication) hash ^= ProhibitProfileDuplication.GetHashCode();
        if (HasProhibitProfileRenaming) hash ^= ProhibitProfileRenaming.GetHashCode();
        if (_unknownFields != null)
        {
            hash ^= _unknownFields.GetHashCode();
        }
        return hash;
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public override string ToString()
    {
        return JsonFormatter.ToDiagnosticString(this);
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public void WriteTo(CodedOutputStream output)
    {
        output.WriteRawMessage(this);
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    void IBufferMessage.InternalWriteTo(ref WriteContext output)
    {
        if (ServerVersion.Length != 0)
        {
            output.WriteRawTag(10);
            output.WriteString(ServerVersion);
        }
        if (ProtocolVersion != default(ProtocolVersion))
        {
            output.WriteRawTag(16);
            output.WriteEnum((int)ProtocolVersion);
        }
        if (ConnectionState != 0)
        {
            output.WriteRawTag(24);
            output.WriteInt32(ConnectionState);
        }
        if (HasIsNetworkLockActive)
        {
            output.WriteRawTag(32);
            output.WriteBool(IsNetworkLockActive);
        }
        if (HasProhibitProfileReading)
        {
            output.WriteRawTag(40);
            output.WriteBool(ProhibitProfileReading);
        }
        if (HasProhibitProfileSaving)
        {
            output.WriteRawTag(48);
            output.WriteBool(ProhibitProfileSaving);
        }
        if (HasProhibitProfileListing)
        {
            output.WriteRawTag(56);
            output.WriteBool(ProhibitProfileListing);
        }
        if (HasProhibitProfileImport)
        {
            output.WriteRawTag(64);
            output.WriteBool(ProhibitProfileImport);
        }
        if (HasProhibitProfileExport)
        {
            output.WriteRawTag(72);
            output.WriteBool(ProhibitProfileExport);
        }
        if (HasProhibitConnectDisconnect)
        {
            output.WriteRawTag(80);
            output.WriteBool(ProhibitConnectDisconnect);
        }
        if (HasProhibitProfileDeletion)
        {
            output.WriteRawTag(88);
            output.WriteBool(ProhibitProfileDeletion);
        }
        if (HasProhibitProfileDuplication)
        {
            output.WriteRawTag(96);
            output.WriteBool(ProhibitProfileDuplication);
        }
        if (HasProhibitProfileRenaming)
        {
            output.WriteRawTag(104);
            output.WriteBool(ProhibitProfileRenaming);
        }
        if (_unknownFields != null)
        {
            _unknownFields.WriteTo(ref output);
        }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public int CalculateSize()
    {
        int size = 0;
        if (ServerVersion.Length != 0)
        {
            size += 1 + CodedOutputStream.ComputeStringSize(ServerVersion);
        }
        if (ProtocolVersion != default(ProtocolVersion))
        {
            size += 1 + CodedOutputStream.ComputeEnumSize((int)ProtocolVersion);
        }
        if (ConnectionState != 0)
        {
            size += 1 + CodedOutputStream.ComputeInt32Size(ConnectionState);
        }
        if (HasIsNetworkLockActive) size += 1 + 1;
        if (HasProhibitProfileReading) size += 1 + 1;
        if (HasProhibitProfileSaving) size += 1 + 1;
        if (HasProhibitProfileListing) size += 1 + 1;
        if (HasProhibitProfileImport) size += 1 + 1;
        if (HasProhibitProfileExport) size += 1 + 1;
        if (HasProhibitConnectDisconnect) size += 1 + 1;
        if (HasProhibitProfileDeletion) size += 1 + 1;
        if (HasProhibitProfileDuplication) size += 1 + 1;
        if (HasProhibitProfileRenaming) size += 1 + 1;
        if (_unknownFields != null)
        {
            size += _unknownFields.CalculateSize();
        }
        return size;
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public void MergeFrom(RpcServerHelloResponse other)
    {
        if (other == null)
        {
            return;
        }
        if (other.ServerVersion.Length != 0) ServerVersion = other.ServerVersion;
        if (other.ProtocolVersion != default(ProtocolVersion)) ProtocolVersion = other.ProtocolVersion;
        if (other.ConnectionState != 0) ConnectionState = other.ConnectionState;
        if (other.HasIsNetworkLockActive) IsNetworkLockActive = other.IsNetworkLockActive;
        if (other.HasProhibitProfileReading) ProhibitProfileReading = other.ProhibitProfileReading;
        if (other.HasProhibitProfileSaving) ProhibitProfileSaving = other.ProhibitProfileSaving;
        if (other.HasProhibitProfileListing) ProhibitProfileListing = other.ProhibitProfileListing;
        if (other.HasProhibitProfileImport) ProhibitProfileImport = other.ProhibitProfileImport;
        if (other.HasProhibitProfileExport) ProhibitProfileExport = other.ProhibitProfileExport;
        if (other.HasProhibitConnectDisconnect) ProhibitConnectDisconnect = other.ProhibitConnectDisconnect;
        if (other.HasProhibitProfileDeletion) ProhibitProfileDeletion = other.ProhibitProfileDeletion;
        if (other.HasProhibitProfileDuplication) ProhibitProfileDuplication = other.ProhibitProfileDuplication;
        if (other.HasProhibitProfileRenaming) ProhibitProfileRenaming = other.ProhibitProfileRenaming;
        _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public void MergeFrom(CodedInputStream input)
    {
        input.ReadRawMessage(this);
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    void IBufferMessage.InternalMergeFrom(ref ParseContext input)
    {
        uint tag;
        while ((tag = input.ReadTag()) != 0)
        {
            if ((tag & 7) == 4)
            {
                return;
            }
            switch (tag)
            {
                default:
                    _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                    break;
                case 10:
                    ServerVersion = input.ReadString();
                    break;
                case 16:
                    ProtocolVersion = (ProtocolVersion)input.ReadEnum();
                    break;
                case 24:
                    ConnectionState = input.ReadInt32();
                    break;
                case 32:
                    IsNetworkLockActive = input.ReadBool();
                    break;
                case 40:
                    ProhibitProfileReading = input.ReadBool();
                    break;
                case 48:
                    ProhibitProfileSaving = input.ReadBool();
                    break;
                case 56:
                    ProhibitProfileListing = input.ReadBool();
                    break;
                case 64:
                    ProhibitProfileImport = input.ReadBool();
                    break;
                case 72:
                    ProhibitProfileExport = input.ReadBool();
                    break;
                case 80:
                    ProhibitConnectDisconnect = input.ReadBool();
                    break;
                case 88:
                    ProhibitProfileDeletion = input.ReadBool();
                    break;
                case 96:
                    ProhibitProfileDuplication = input.ReadBool();
                    break;
                case 104:
                    ProhibitProfileRenaming = input.ReadBool();
                    break;
            }
        }
    }
}
