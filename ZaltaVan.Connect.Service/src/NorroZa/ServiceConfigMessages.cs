/*
 * Defines two protobuf messages: RpcProtoServiceConfig, with 33 settings fields, and
 * RpcProtoSetServiceConfigResponse, with a signed status code and an optional message text. In
 * both, Parser or MergeFrom(CodedInputStream) leads into InternalMergeFrom, which dispatches on
 * encoded tag values. WriteTo leads into InternalWriteTo, and CalculateSize must predict its
 * output length byte for byte. Most fields use implicit presence, so zero, false and empty values
 * are neither written nor hashed. Four config strings and the response text use null to mean unset
 * and expose Has and Clear members. The timestamp field is a nested message that is deep-copied,
 * merged and length-prefixed.
 */
using System;
using System.Diagnostics;
using Google.Protobuf;
using Google.Protobuf.Reflection;
using Google.Protobuf.WellKnownTypes;

namespace NorroZa;

[DebuggerDisplay("{ToString(),nq}")]
public sealed class RpcProtoServiceConfig : IMessage<RpcProtoServiceConfig>, IMessage, IEquatable<RpcProtoServiceConfig>, IDeepCloneable<RpcProtoServiceConfig>, IBufferMessage
{
    /// <summary>
    /// Stays null until a field this class does not recognise is read; those raw fields are then
    /// re-emitted after the known ones, so their data survives a read and write cycle.
    /// </summary>
    private UnknownFieldSet _unknownFields;
    public const int InstanceIDFieldNumber = 1;
    private string instanceID_ = "";
    public const int AutoConnectFieldNumber = 2;
    private bool autoConnect_;
    public const int ActiveConfigFieldNumber = 3;
    private string activeConfig_ = "";
    public const int VirtualAdapterModeFieldNumber = 4;
    private bool virtualAdapterMode_;
    public const int ConnectionTimeoutFieldNumber = 5;
    private uint connectionTimeout_;
    public const int AutoUpdateFieldNumber = 6;
    private bool autoUpdate_;
    public const int LogLevelFieldNumber = 7;
    private int logLevel_;
    public const int LogLimitFieldNumber = 8;
    private uint logLimit_;
    public const int ReconnectFieldNumber = 9;
    private bool reconnect_;
    public const int EncryptProfilesFieldNumber = 10;
    private bool encryptProfiles_;
    public const int LastUpdateCheckFieldNumber = 11;
    /// <summary>
    /// Null means absent. A Timestamp holding zero seconds is still present and is still written.
    /// </summary>
    private Timestamp lastUpdateCheck_;
    public const int UpdateCheckScheduleFieldNumber = 12;
    private uint updateCheckSchedule_;
    public const int EnableJunkPacketsFieldNumber = 13;
    private bool enableJunkPackets_;
    public const int OverrideJunkPacketsSettingsFieldNumber = 14;
    private bool overrideJunkPacketsSettings_;
    public const int JcFieldNumber = 15;
    private uint jc_;
    /// <summary>
    /// Field numbers from 16 upward need two tag bytes on the wire. This shows up as the (byte, 1)
    /// and (byte, 2) pairs in InternalWriteTo and the 2 + terms in CalculateSize.
    /// </summary>
    public const int JdFieldNumber = 16;
    private uint jd_;
    public const int JminFieldNumber = 17;
    private uint jmin_;
    public const int JmaxFieldNumber = 18;
    private uint jmax_;
    public const int IdFieldNumber = 19;
    private string id_ = "";
    public const int IpFieldNumber = 20;
    private string ip_ = "";
    public const int IbFieldNumber = 21;
    private string ib_ = "";
    public const int TCPSocketTerminationFieldNumber = 22;
    private bool tCPSocketTermination_;
    public const int BypassLanTrafficFieldNumber = 23;
    private bool bypassLanTraffic_;
    public const int EnableKillSwitchFieldNumber = 24;
    private bool enableKillSwitch_;
    public const int KillSwitchPreserveLockFieldNumber = 25;
    private bool killSwitchPreserveLock_;
    public const int EnableSplitTunnelingGloballyFieldNumber = 26;
    private bool enableSplitTunnelingGlobally_;
    public const int OverrideSplitTunnelingSettingsFieldNumber = 27;
    private bool overrideSplitTunnelingSettings_;
    public const int EnableAnalyticsFieldNumber = 28;
    private bool enableAnalytics_;
    public const int DisableGettingExternalIpFieldNumber = 29;
    private bool disableGettingExternalIp_;
    public const int AllowedIPsFieldNumber = 30;
    /// <summary>
    /// These four strings start as null rather than empty, so an explicitly set empty string can be
    /// told apart from an unset one.
    /// </summary>
    private string allowedIPs_;
    public const int DisallowedIPsFieldNumber = 31;
    private string disallowedIPs_;
    public const int AllowedAppsFieldNumber = 32;
    private string allowedApps_;
    public const int DisallowedAppsFieldNumber = 33;
    private string disallowedApps_;

    /// <summary>
    /// Each parse gets a new, empty config from this factory to merge into.
    /// </summary>
    public static MessageParser<RpcProtoServiceConfig> Parser { get; } = new(() => new RpcProtoServiceConfig());
    /// <summary>
    /// Index 3 in the descriptor's message list, while the response below uses 4; both depend on
    /// the declaration order in the schema.
    /// </summary>
    public static MessageDescriptor Descriptor => ZaltavanReflection.Descriptor.MessageTypes[3];
    MessageDescriptor IMessage.Descriptor => Descriptor;

    public RpcProtoServiceConfig()
    {
    }

    /// <summary>
    /// Copies every field. LastUpdateCheck is cloned so the copy owns its own Timestamp, and
    /// strings are shared because they are immutable. Null optional strings stay null, so presence
    /// carries over to the copy.
    /// </summary>
    public RpcProtoServiceConfig(RpcProtoServiceConfig other) : this()
    {
        instanceID_ = other.instanceID_;
        autoConnect_ = other.autoConnect_;
        activeConfig_ = other.activeConfig_;
        virtualAdapterMode_ = other.virtualAdapterMode_;
        connectionTimeout_ = other.connectionTimeout_;
        autoUpdate_ = other.autoUpdate_;
        logLevel_ = other.logLevel_;
        logLimit_ = other.logLimit_;
        reconnect_ = other.reconnect_;
        encryptProfiles_ = other.encryptProfiles_;
        lastUpdateCheck_ = other.lastUpdateCheck_?.Clone();
        updateCheckSchedule_ = other.updateCheckSchedule_;
        enableJunkPackets_ = other.enableJunkPackets_;
        overrideJunkPacketsSettings_ = other.overrideJunkPacketsSettings_;
        jc_ = other.jc_;
        jd_ = other.jd_;
        jmin_ = other.jmin_;
        jmax_ = other.jmax_;
        id_ = other.id_;
        ip_ = other.ip_;
        ib_ = other.ib_;
        tCPSocketTermination_ = other.tCPSocketTermination_;
        bypassLanTraffic_ = other.bypassLanTraffic_;
        enableKillSwitch_ = other.enableKillSwitch_;
        killSwitchPreserveLock_ = other.killSwitchPreserveLock_;
        enableSplitTunnelingGlobally_ = other.enableSplitTunnelingGlobally_;
        overrideSplitTunnelingSettings_ = other.overrideSplitTunnelingSettings_;
        enableAnalytics_ = other.enableAnalytics_;
        disableGettingExternalIp_ = other.disableGettingExternalIp_;
        allowedIPs_ = other.allowedIPs_;
        disallowedIPs_ = other.disallowedIPs_;
        allowedApps_ = other.allowedApps_;
        disallowedApps_ = other.disallowedApps_;
        _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
    }

    public RpcProtoServiceConfig Clone() => new RpcProtoServiceConfig(this);

    /// <summary>
    /// Assigning null to any string property throws through CheckNotNull, so the implicit-presence
    /// strings are never null.
    /// </summary>
    public string InstanceID { get => instanceID_; set => instanceID_ = ProtoPreconditions.CheckNotNull(value, nameof(value)); }
    public bool AutoConnect { get => autoConnect_; set => autoConnect_ = value; }
    public string ActiveConfig { get => activeConfig_; set => activeConfig_ = ProtoPreconditions.CheckNotNull(value, nameof(value)); }
    public bool VirtualAdapterMode { get => virtualAdapterMode_; set => virtualAdapterMode_ = value; }
    public uint ConnectionTimeout { get => connectionTimeout_; set => connectionTimeout_ = value; }
    public bool AutoUpdate { get => autoUpdate_; set => autoUpdate_ = value; }
    public int LogLevel { get => logLevel_; set => logLevel_ = value; }
    public uint LogLimit { get => logLimit_; set => logLimit_ = value; }
    public bool Reconnect { get => reconnect_; set => reconnect_ = value; }
    public bool EncryptProfiles { get => encryptProfiles_; set => encryptProfiles_ = value; }
    /// <summary>
    /// Stores the given reference with no copy and no null check. Assigning null makes the field
    /// absent, and later changes to the caller's Timestamp show up in this message.
    /// </summary>
    public Timestamp LastUpdateCheck { get => lastUpdateCheck_; set => lastUpdateCheck_ = value; }
    public uint UpdateCheckSchedule { get => updateCheckSchedule_; set => updateCheckSchedule_ = value; }
    public bool EnableJunkPackets { get => enableJunkPackets_; set => enableJunkPackets_ = value; }
    public bool OverrideJunkPacketsSettings { get => overrideJunkPacketsSettings_; set => overrideJunkPacketsSettings_ = value; }
    public uint Jc { get => jc_; set => jc_ = value; }
    public uint Jd { get => jd_; set => jd_ = value; }
    public uint Jmin { get => jmin_; set => jmin_ = value; }
    public uint Jmax { get => jmax_; set => jmax_ = value; }
    public string Id { get => id_; set => id_ = ProtoPreconditions.CheckNotNull(value, nameof(value)); }
    public string Ip { get => ip_; set => ip_ = ProtoPreconditions.CheckNotNull(value, nameof(value)); }
    public string Ib { get => ib_; set => ib_ = ProtoPreconditions.CheckNotNull(value, nameof(value)); }
    public bool TCPSocketTermination { get => tCPSocketTermination_; set => tCPSocketTermination_ = value; }
    public bool BypassLanTraffic { get => bypassLanTraffic_; set => bypassLanTraffic_ = value; }
    public bool EnableKillSwitch { get => enableKillSwitch_; set => enableKillSwitch_ = value; }
    public bool KillSwitchPreserveLock { get => killSwitchPreserveLock_; set => killSwitchPreserveLock_ = value; }
    public bool EnableSplitTunnelingGlobally { get => enableSplitTunnelingGlobally_; set => enableSplitTunnelingGlobally_ = value; }
    public bool OverrideSplitTunnelingSettings { get => overrideSplitTunnelingSettings_; set => overrideSplitTunnelingSettings_ = value; }
    public bool EnableAnalytics { get => enableAnalytics_; set => enableAnalytics_ = value; }
    public bool DisableGettingExternalIp { get => disableGettingExternalIp_; set => disableGettingExternalIp_ = value; }
    /// <summary>
    /// The getter hides null behind the empty default, so callers read "" whether the field is
    /// unset or set to empty; HasAllowedIPs tells the two apart.
    /// </summary>
    public string AllowedIPs { get => allowedIPs_ ?? AllowedIPsDefaultValue; set => allowedIPs_ = ProtoPreconditions.CheckNotNull(value, nameof(value)); }
    private static readonly string AllowedIPsDefaultValue = "";
    public string DisallowedIPs { get => disallowedIPs_ ?? DisallowedIPsDefaultValue; set => disallowedIPs_ = ProtoPreconditions.CheckNotNull(value, nameof(value)); }
    private static readonly string DisallowedIPsDefaultValue = "";
    public string AllowedApps { get => allowedApps_ ?? AllowedAppsDefaultValue; set => allowedApps_ = ProtoPreconditions.CheckNotNull(value, nameof(value)); }
    private static readonly string AllowedAppsDefaultValue = "";
    public string DisallowedApps { get => disallowedApps_ ?? DisallowedAppsDefaultValue; set => disallowedApps_ = ProtoPreconditions.CheckNotNull(value, nameof(value)); }
    private static readonly string DisallowedAppsDefaultValue = "";

    public bool HasAllowedIPs => allowedIPs_ != null;

    /// <summary>
    /// This is the only way back to unset. Assigning "" instead keeps the field present, so it is
    /// still written with a zero length.
    /// </summary>
    public void ClearAllowedIPs()
    {
        allowedIPs_ = null;
    }

    public bool HasDisallowedIPs => disallowedIPs_ != null;

    public void ClearDisallowedIPs()
    {
        disallowedIPs_ = null;
    }

    public bool HasAllowedApps => allowedApps_ != null;

    public void ClearAllowedApps()
    {
        allowedApps_ = null;
    }

    public bool HasDisallowedApps => disallowedApps_ != null;

    public void ClearDisallowedApps()
    {
        disallowedApps_ = null;
    }

    public override bool Equals(object other) => Equals(other as RpcProtoServiceConfig);

    /// <summary>
    /// Compares through the getters, so an unset optional string equals one set to "". The
    /// two-argument Equals on LastUpdateCheck resolves to object.Equals, which treats two nulls as
    /// equal and otherwise compares the timestamps by value.
    /// </summary>
    public bool Equals(RpcProtoServiceConfig other)
    {
        if (other == null)
            return false;
        if (ReferenceEquals(other, this))
            return true;
        if (InstanceID != other.InstanceID)
            return false;
        if (AutoConnect != other.AutoConnect)
            return false;
        if (ActiveConfig != other.ActiveConfig)
            return false;
        if (VirtualAdapterMode != other.VirtualAdapterMode)
            return false;
        if (ConnectionTimeout != other.ConnectionTimeout)
            return false;
        if (AutoUpdate != other.AutoUpdate)
            return false;
        if (LogLevel != other.LogLevel)
            return false;
        if (LogLimit != other.LogLimit)
            return false;
        if (Reconnect != other.Reconnect)
            return false;
        if (EncryptProfiles != other.EncryptProfiles)
            return false;
        if (!Equals(LastUpdateCheck, other.LastUpdateCheck))
            return false;
        if (UpdateCheckSchedule != other.UpdateCheckSchedule)
            return false;
        if (EnableJunkPackets != other.EnableJunkPackets)
            return false;
        if (OverrideJunkPacketsSettings != other.OverrideJunkPacketsSettings)
            return false;
        if (Jc != other.Jc)
            return false;
        if (Jd != other.Jd)
            return false;
        if (Jmin != other.Jmin)
            return false;
        if (Jmax != other.Jmax)
            return false;
        if (Id != other.Id)
            return false;
        if (Ip != other.Ip)
            return false;
        if (Ib != other.Ib)
            return false;
        if (TCPSocketTermination != other.TCPSocketTermination)
            return false;
        if (BypassLanTraffic != other.BypassLanTraffic)
            return false;
        if (EnableKillSwitch != other.EnableKillSwitch)
            return false;
        if (KillSwitchPreserveLock != other.KillSwitchPreserveLock)
            return false;
        if (EnableSplitTunnelingGlobally != other.EnableSplitTunnelingGlobally)
            return false;
        if (OverrideSplitTunnelingSettings != other.OverrideSplitTunnelingSettings)
            return false;
        if (EnableAnalytics != other.EnableAnalytics)
            return false;
        if (DisableGettingExternalIp != other.DisableGettingExternalIp)
            return false;
        if (AllowedIPs != other.AllowedIPs)
            return false;
        if (DisallowedIPs != other.DisallowedIPs)
            return false;
        if (AllowedApps != other.AllowedApps)
            return false;
        if (DisallowedApps != other.DisallowedApps)
            return false;
        return Equals(_unknownFields, other._unknownFields);
    }

    /// <summary>
    /// XORs the hashes of fields that are non-default or present, seeded with 1. An all-default
    /// config with no unknown fields hashes to 1.
    /// </summary>
    public override int GetHashCode()
    {
        int hash = 1;
        if (InstanceID.Length != 0)
            hash ^= InstanceID.GetHashCode();
        if (AutoConnect)
            hash ^= AutoConnect.GetHashCode();
        if (ActiveConfig.Length != 0)
            hash ^= ActiveConfig.GetHashCode();
        if (VirtualAdapterMode)
            hash ^= VirtualAdapterMode.GetHashCode();
        if (ConnectionTimeout != 0)
            hash ^= ConnectionTimeout.GetHashCode();
        if (AutoUpdate)
            hash ^= AutoUpdate.GetHashCode();
        if (LogLevel != 0)
            hash ^= LogLevel.GetHashCode();
        if (LogLimit != 0)
            hash ^= LogLimit.GetHashCode();
        if (Reconnect)
            hash ^= Reconnect.GetHashCode();
        if (EncryptProfiles)
            hash ^= EncryptProfiles.GetHashCode();
        if (lastUpdateCheck_ != null)
            hash ^= LastUpdateCheck.GetHashCode();
        if (UpdateCheckSchedule != 0)
            hash ^= UpdateCheckSchedule.GetHashCode();
        if (EnableJunkPackets)
            hash ^= EnableJunkPackets.GetHashCode();
        if (OverrideJunkPacketsSettings)
            hash ^= OverrideJunkPacketsSettings.GetHashCode();
        if (Jc != 0)
            hash ^= Jc.GetHashCode();
        if (Jd != 0)
            hash ^= Jd.GetHashCode();
        if (Jmin != 0)
            hash ^= Jmin.GetHashCode();
        if (Jmax != 0)
            hash ^= Jmax.GetHashCode();
        if (Id.Length != 0)
            hash ^= Id.GetHashCode();
        if (Ip.Length != 0)
            hash ^= Ip.GetHashCode();
        if (Ib.Length != 0)
            hash ^= Ib.GetHashCode();
        if (TCPSocketTermination)
            hash ^= TCPSocketTermination.GetHashCode();
        if (BypassLanTraffic)
            hash ^= BypassLanTraffic.GetHashCode();
        if (EnableKillSwitch)
            hash ^= EnableKillSwitch.GetHashCode();
        if (KillSwitchPreserveLock)
            hash ^= KillSwitchPreserveLock.GetHashCode();
        if (EnableSplitTunnelingGlobally)
            hash ^= EnableSplitTunnelingGlobally.GetHashCode();
        if (OverrideSplitTunnelingSettings)
            hash ^= OverrideSplitTunnelingSettings.GetHashCode();
        if (EnableAnalytics)
            hash ^= EnableAnalytics.GetHashCode();
        if (DisableGettingExternalIp)
            hash ^= DisableGettingExternalIp.GetHashCode();
        if (HasAllowedIPs)
            hash ^= AllowedIPs.GetHashCode();
        if (HasDisallowedIPs)
            hash ^= DisallowedIPs.GetHashCode();
        if (HasAllowedApps)
            hash ^= AllowedApps.GetHashCode();
        if (HasDisallowedApps)
            hash ^= DisallowedApps.GetHashCode();
        if (_unknownFields != null)
            hash ^= _unknownFields.GetHashCode();
        return hash;
    }

    public override string ToString() => JsonFormatter.ToDiagnosticString(this);

    /// <summary>
    /// Passes this message to the stream's buffer-based writer, which calls InternalWriteTo.
    /// </summary>
    public void WriteTo(CodedOutputStream output)
    {
        output.WriteRawMessage(this);
    }

    /// <summary>
    /// Fields are written in field-number order. Each tag is (number &lt;&lt; 3) | wire type: for
    /// example, ActiveConfig (field 3, length-delimited) gives (3 &lt;&lt; 3) | 2 = 26, and
    /// AutoConnect (field 2, varint) gives 16.
    /// </summary>
    void IBufferMessage.InternalWriteTo(ref WriteContext output)
    {
        if (InstanceID.Length != 0)
        {
            output.WriteRawTag(10);
            output.WriteString(InstanceID);
        }
        if (AutoConnect)
        {
            output.WriteRawTag(16);
            output.WriteBool(AutoConnect);
        }
        if (ActiveConfig.Length != 0)
        {
            output.WriteRawTag(26);
            output.WriteString(ActiveConfig);
        }
        if (VirtualAdapterMode)
        {
            output.WriteRawTag(32);
            output.WriteBool(VirtualAdapterMode);
        }
        if (ConnectionTimeout != 0)
        {
            output.WriteRawTag(40);
            output.WriteUInt32(ConnectionTimeout);
        }
        if (AutoUpdate)
        {
            output.WriteRawTag(48);
            output.WriteBool(AutoUpdate);
        }
        if (LogLevel != 0)
        {
            output.WriteRawTag(56);
            output.WriteInt32(LogLevel);
        }
        if (LogLimit != 0)
        {
            output.WriteRawTag(64);
            output.WriteUInt32(LogLimit);
        }
        if (Reconnect)
        {
            output.WriteRawTag(72);
            output.WriteBool(Reconnect);
        }
        if (EncryptProfiles)
        {
            output.WriteRawTag(80);
            output.WriteBool(EncryptProfiles);
        }
        // Tag 90 is field 11, length-delimited. The Timestamp goes out with its own length prefix,
        // so a present but empty one still emits the two bytes 90, 0.
        if (lastUpdateCheck_ != null)
        {
            output.WriteRawTag(90);
            output.WriteMessage(LastUpdateCheck);
        }
        if (UpdateCheckSchedule != 0)
        {
            output.WriteRawTag(96);
            output.WriteUInt32(UpdateCheckSchedule);
        }
        if (EnableJunkPackets)
        {
            output.WriteRawTag(104);
            output.WriteBool(EnableJunkPackets);
        }
        if (OverrideJunkPacketsSettings)
        {
            output.WriteRawTag(112);
            output.WriteBool(OverrideJunkPacketsSettings);
        }
        if (Jc != 0)
        {
            output.WriteRawTag(120);
            output.WriteUInt32(Jc);
        }
        // Field 16 as a varint is tag 128. As a varint that becomes two bytes: 128 (low seven bits
        // 0 plus the continuation bit), then 1.
        if (Jd != 0)
        {
            output.WriteRawTag(128, 1);
            output.WriteUInt32(Jd);
        }
        if (Jmin != 0)
        {
            output.WriteRawTag(136, 1);
            output.WriteUInt32(Jmin);
        }
        if (Jmax != 0)
        {
            output.WriteRawTag(144, 1);
            output.WriteUInt32(Jmax);
        }
        if (Id.Length != 0)
        {
            output.WriteRawTag(154, 1);
            output.WriteString(Id);
        }
        if (Ip.Length != 0)
        {
            output.WriteRawTag(162, 1);
            output.WriteString(Ip);
        }
        if (Ib.Length != 0)
        {
            output.WriteRawTag(170, 1);
            output.WriteString(Ib);
        }
        if (TCPSocketTermination)
        {
            output.WriteRawTag(176, 1);
            output.WriteBool(TCPSocketTermination);
        }
        if (BypassLanTraffic)
        {
            output.WriteRawTag(184, 1);
            output.WriteBool(BypassLanTraffic);
        }
        if (EnableKillSwitch)
        {
            output.WriteRawTag(192, 1);
            output.WriteBool(EnableKillSwitch);
        }
        if (KillSwitchPreserveLock)
        {
            output.WriteRawTag(200, 1);
            output.WriteBool(KillSwitchPreserveLock);
        }
        if (EnableSplitTunnelingGlobally)
        {
            output.WriteRawTag(208, 1);
            output.WriteBool(EnableSplitTunnelingGlobally);
        }
        if (OverrideSplitTunnelingSettings)
        {
            output.WriteRawTag(216, 1);
            output.WriteBool(OverrideSplitTunnelingSettings);
        }
        if (EnableAnalytics)
        {
            output.WriteRawTag(224, 1);
            output.WriteBool(EnableAnalytics);
        }
        if (DisableGettingExternalIp)
        {
            output.WriteRawTag(232, 1);
            output.WriteBool(DisableGettingExternalIp);
        }
        // Optional strings are written whenever present, even if empty, so presence survives the
        // round trip.
        if (HasAllowedIPs)
        {
            output.WriteRawTag(242, 1);
            output.WriteString(AllowedIPs);
        }
        if (HasDisallowedIPs)
        {
            output.WriteRawTag(250, 1);
            output.WriteString(DisallowedIPs);
        }
        // Field 32, length-delimited, is tag (32 << 3) | 2 = 258. Its varint bytes are 130 (the
        // low bits 2 plus the continuation bit) and then 2.
        if (HasAllowedApps)
        {
            output.WriteRawTag(130, 2);
            output.WriteString(AllowedApps);
        }
        if (HasDisallowedApps)
        {
            output.WriteRawTag(138, 2);
            output.WriteString(DisallowedApps);
        }
        if (_unknownFields != null)
            _unknownFields.WriteTo(ref output);
    }

    /// <summary>
    /// Must agree with InternalWriteTo: one tag byte for fields 1 to 15 and two for fields 16 to
    /// 33, plus the encoded value.
    /// </summary>
    public int CalculateSize()
    {
        int size = 0;
        if (InstanceID.Length != 0)
            size += 1 + CodedOutputStream.ComputeStringSize(InstanceID);
        // A true bool encodes as a one-byte varint, hence the fixed 1 + 1.
        if (AutoConnect)
            size += 1 + 1;
        if (ActiveConfig.Length != 0)
            size += 1 + CodedOutputStream.ComputeStringSize(ActiveConfig);
        if (VirtualAdapterMode)
            size += 1 + 1;
        // ComputeUInt32Size counts varint bytes. A timeout of 300 needs 2 bytes, so the field adds
        // 1 + 2 = 3.
        if (ConnectionTimeout != 0)
            size += 1 + CodedOutputStream.ComputeUInt32Size(ConnectionTimeout);
        if (AutoUpdate)
            size += 1 + 1;
        // LogLevel is a signed int32, so a negative value is sign-extended on the wire and costs
        // 10 bytes, giving 11 for the field.
        if (LogLevel != 0)
            size += 1 + CodedOutputStream.ComputeInt32Size(LogLevel);
        if (LogLimit != 0)
            size += 1 + CodedOutputStream.ComputeUInt32Size(LogLimit);
        if (Reconnect)
            size += 1 + 1;
        if (EncryptProfiles)
            size += 1 + 1;
        // ComputeMessageSize includes the nested length prefix, so an empty but present Timestamp
        // costs 1 + 1 = 2.
        if (lastUpdateCheck_ != null)
            size += 1 + CodedOutputStream.ComputeMessageSize(LastUpdateCheck);
        if (UpdateCheckSchedule != 0)
            size += 1 + CodedOutputStream.ComputeUInt32Size(UpdateCheckSchedule);
        if (EnableJunkPackets)
            size += 1 + 1;
        if (OverrideJunkPacketsSettings)
            size += 1 + 1;
        if (Jc != 0)
            size += 1 + CodedOutputStream.ComputeUInt32Size(Jc);
        if (Jd != 0)
            size += 2 + CodedOutputStream.ComputeUInt32Size(Jd);
        if (Jmin != 0)
            size += 2 + CodedOutputStream.ComputeUInt32Size(Jmin);
        if (Jmax != 0)
            size += 2 + CodedOutputStream.ComputeUInt32Size(Jmax);
        if (Id.Length != 0)
            size += 2 + CodedOutputStream.ComputeStringSize(Id);
        if (Ip.Length != 0)
            size += 2 + CodedOutputStream.ComputeStringSize(Ip);
        if (Ib.Length != 0)
            size += 2 + CodedOutputStream.ComputeStringSize(Ib);
        if (TCPSocketTermination)
            size += 2 + 1;
        if (BypassLanTraffic)
            size += 2 + 1;
        if (EnableKillSwitch)
            size += 2 + 1;
        if (KillSwitchPreserveLock)
            size += 2 + 1;
        if (EnableSplitTunnelingGlobally)
            size += 2 + 1;
        if (OverrideSplitTunnelingSettings)
            size += 2 + 1;
        if (EnableAnalytics)
            size += 2 + 1;
        if (DisableGettingExternalIp)
            size += 2 + 1;
        // Presence, not content, decides inclusion. A set but empty AllowedIPs costs 2 tag bytes
        // plus 1 length byte, which is 3.
        if (HasAllowedIPs)
            size += 2 + CodedOutputStream.ComputeStringSize(AllowedIPs);
        if (HasDisallowedIPs)
            size += 2 + CodedOutputStream.ComputeStringSize(DisallowedIPs);
        if (HasAllowedApps)
            size += 2 + CodedOutputStream.ComputeStringSize(AllowedApps);
        if (HasDisallowedApps)
            size += 2 + CodedOutputStream.ComputeStringSize(DisallowedApps);
        if (_unknownFields != null)
            size += _unknownFields.CalculateSize();
        return size;
    }

    /// <summary>
    /// Implicit-presence fields are copied only when non-default in other. So a false, zero or
    /// empty value there does not reset a true, non-zero or non-empty value here.
    /// </summary>
    public void MergeFrom(RpcProtoServiceConfig other)
    {
        if (other == null)
            return;
        if (other.InstanceID.Length != 0)
            InstanceID = other.InstanceID;
        if (other.AutoConnect)
            AutoConnect = other.AutoConnect;
        if (other.ActiveConfig.Length != 0)
            ActiveConfig = other.ActiveConfig;
        if (other.VirtualAdapterMode)
            VirtualAdapterMode = other.VirtualAdapterMode;
        if (other.ConnectionTimeout != 0)
            ConnectionTimeout = other.ConnectionTimeout;
        if (other.AutoUpdate)
            AutoUpdate = other.AutoUpdate;
        if (other.LogLevel != 0)
            LogLevel = other.LogLevel;
        if (other.LogLimit != 0)
            LogLimit = other.LogLimit;
        if (other.Reconnect)
            Reconnect = other.Reconnect;
        if (other.EncryptProfiles)
            EncryptProfiles = other.EncryptProfiles;
        // The timestamp is merged into the existing instance rather than replaced, and an instance
        // is created first if none exists. Its seconds and nanos then follow Timestamp's own merge
        // rules.
        if (other.lastUpdateCheck_ != null)
        {
            if (lastUpdateCheck_ == null)
                LastUpdateCheck = new Timestamp();
            LastUpdateCheck.MergeFrom(other.LastUpdateCheck);
        }
        if (other.UpdateCheckSchedule != 0)
            UpdateCheckSchedule = other.UpdateCheckSchedule;
        if (other.EnableJunkPackets)
            EnableJunkPackets = other.EnableJunkPackets;
        if (other.OverrideJunkPacketsSettings)
            OverrideJunkPacketsSettings = other.OverrideJunkPacketsSettings;
        if (other.Jc != 0)
            Jc = other.Jc;
        if (other.Jd != 0)
            Jd = other.Jd;
        if (other.Jmin != 0)
            Jmin = other.Jmin;
        if (other.Jmax != 0)
            Jmax = other.Jmax;
        if (other.Id.Length != 0)
            Id = other.Id;
        if (other.Ip.Length != 0)
            Ip = other.Ip;
        if (other.Ib.Length != 0)
            Ib = other.Ib;
        if (other.TCPSocketTermination)
            TCPSocketTermination = other.TCPSocketTermination;
        if (other.BypassLanTraffic)
            BypassLanTraffic = other.BypassLanTraffic;
        if (other.EnableKillSwitch)
            EnableKillSwitch = other.EnableKillSwitch;
        if (other.KillSwitchPreserveLock)
            KillSwitchPreserveLock = other.KillSwitchPreserveLock;
        if (other.EnableSplitTunnelingGlobally)
            EnableSplitTunnelingGlobally = other.EnableSplitTunnelingGlobally;
        if (other.OverrideSplitTunnelingSettings)
            OverrideSplitTunnelingSettings = other.OverrideSplitTunnelingSettings;
        if (other.EnableAnalytics)
            EnableAnalytics = other.EnableAnalytics;
        if (other.DisableGettingExternalIp)
            DisableGettingExternalIp = other.DisableGettingExternalIp;
        // Present optional strings are copied even when empty, so other can turn a non-empty value
        // here into an empty one.
        if (other.HasAllowedIPs)
            AllowedIPs = other.AllowedIPs;
        if (other.HasDisallowedIPs)
            DisallowedIPs = other.DisallowedIPs;
        if (other.HasAllowedApps)
            AllowedApps = other.AllowedApps;
        if (other.HasDisallowedApps)
            DisallowedApps = other.DisallowedApps;
        _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    /// <summary>
    /// The stream calls InternalMergeFrom on this instance, so existing values are overwritten or
    /// merged, not cleared first.
    /// </summary>
    public void MergeFrom(CodedInputStream input)
    {
        input.ReadRawMessage(this);
    }

    /// <summary>
    /// Reads until ReadTag returns 0 at the end of input. A scalar or string seen twice keeps the
    /// last value, while a second timestamp is merged into the first.
    /// </summary>
    void IBufferMessage.InternalMergeFrom(ref ParseContext input)
    {
        uint tag;
        while ((tag = input.ReadTag()) != 0)
        {
            // An end-group tag (wire type 4) ends this message early when it is embedded as a
            // group.
            if ((tag & 7) == 4)
                return;
            switch (tag)
            {
                case 10:
                    InstanceID = input.ReadString();
                    break;
                case 16:
                    AutoConnect = input.ReadBool();
                    break;
                case 26:
                    ActiveConfig = input.ReadString();
                    break;
                case 32:
                    VirtualAdapterMode = input.ReadBool();
                    break;
                case 40:
                    ConnectionTimeout = input.ReadUInt32();
                    break;
                case 48:
                    AutoUpdate = input.ReadBool();
                    break;
                case 56:
                    LogLevel = input.ReadInt32();
                    break;
                case 64:
                    LogLimit = input.ReadUInt32();
                    break;
                case 72:
                    Reconnect = input.ReadBool();
                    break;
                case 80:
                    EncryptProfiles = input.ReadBool();
                    break;
                case 90:
                    // Reuses an existing Timestamp, so reading into a message that already has one
                    // merges into it rather than replacing it.
                    if (lastUpdateCheck_ == null)
                        LastUpdateCheck = new Timestamp();
                    input.ReadMessage(LastUpdateCheck);
                    break;
                case 96:
                    UpdateCheckSchedule = input.ReadUInt32();
                    break;
                case 104:
                    EnableJunkPackets = input.ReadBool();
                    break;
                case 112:
                    OverrideJunkPacketsSettings = input.ReadBool();
                    break;
                case 120:
                    Jc = input.ReadUInt32();
                    break;
                // From here the cases match decoded tag values, not wire bytes: 128 is field 16 as
                // a varint, even though it arrived as the bytes 128, 1.
                case 128:
                    Jd = input.ReadUInt32();
                    break;
                case 136:
                    Jmin = input.ReadUInt32();
                    break;
                case 144:
                    Jmax = input.ReadUInt32();
                    break;
                case 154:
                    Id = input.ReadString();
                    break;
                case 162:
                    Ip = input.ReadString();
                    break;
                case 170:
                    Ib = input.ReadString();
                    break;
                case 176:
                    TCPSocketTermination = input.ReadBool();
                    break;
                case 184:
                    BypassLanTraffic = input.ReadBool();
                    break;
                case 192:
                    EnableKillSwitch = input.ReadBool();
                    break;
                case 200:
                    KillSwitchPreserveLock = input.ReadBool();
                    break;
                case 208:
                    EnableSplitTunnelingGlobally = input.ReadBool();
                    break;
                case 216:
                    OverrideSplitTunnelingSettings = input.ReadBool();
                    break;
                case 224:
                    EnableAnalytics = input.ReadBool();
                    break;
                case 232:
                    DisableGettingExternalIp = input.ReadBool();
                    break;
                case 242:
                    AllowedIPs = input.ReadString();
                    break;
                case 250:
                    DisallowedIPs = input.ReadString();
                    break;
                case 258:
                    AllowedApps = input.ReadString();
                    break;
                case 266:
                    DisallowedApps = input.ReadString();
                    break;
                // Anything else, including a known field number with an unexpected wire type, is
                // stored in _unknownFields and written back after the known fields.
                default:
                    _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                    break;
            }
        }
    }
}

/// <summary>
/// Protobuf message with a signed int32 status (field 1) and an optional text (field 2) whose
/// presence is tracked by null.
/// </summary>
[DebuggerDisplay("{ToString(),nq}")]
public sealed class RpcProtoSetServiceConfigResponse : IMessage<RpcProtoSetServiceConfigResponse>, IMessage, IEquatable<RpcProtoSetServiceConfigResponse>, IDeepCloneable<RpcProtoSetServiceConfigResponse>, IBufferMessage
{
    private UnknownFieldSet _unknownFields;
    public const int StatusFieldNumber = 1;
    private int status_;
    public const int MessageFieldNumber = 2;
    private string message_;

    public static MessageParser<RpcProtoSetServiceConfigResponse> Parser { get; } = new(() => new RpcProtoSetServiceConfigResponse());
    /// <summary>
    /// Index 4 in the descriptor's message list, right after the config message's index 3.
    /// </summary>
    public static MessageDescriptor Descriptor => ZaltavanReflection.Descriptor.MessageTypes[4];
    MessageDescriptor IMessage.Descriptor => Descriptor;

    public RpcProtoSetServiceConfigResponse()
    {
    }

    /// <summary>
    /// A null message_ stays null in the copy, so HasMessage matches the source. The unknown fields
    /// are cloned.
    /// </summary>
    public RpcProtoSetServiceConfigResponse(RpcProtoSetServiceConfigResponse other) : this()
    {
        status_ = other.status_;
        message_ = other.message_;
        _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
    }

    public RpcProtoSetServiceConfigResponse Clone() => new RpcProtoSetServiceConfigResponse(this);

    public int Status { get => status_; set => status_ = value; }
    /// <summary>
    /// Returns "" while unset; HasMessage distinguishes unset from an explicitly empty text.
    /// Assigning null throws, so ClearMessage is the only way to unset it.
    /// </summary>
    public string Message { get => message_ ?? MessageDefaultValue; set => message_ = ProtoPreconditions.CheckNotNull(value, nameof(value)); }
    private static readonly string MessageDefaultValue = "";

    public bool HasMessage => message_ != null;

    public void ClearMessage()
    {
        message_ = null;
    }

    public override bool Equals(object other) => Equals(other as RpcProtoSetServiceConfigResponse);

    /// <summary>
    /// Compares Message through the getter, so an unset text equals one set to "".
    /// </summary>
    public bool Equals(RpcProtoSetServiceConfigResponse other)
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
    /// A zero status and an unset message add nothing, so a fresh response hashes to 1.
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
        if (Status != 0)
        {
            // Tag 8 is field 1 as a varint: (1 << 3) | 0. A zero status is left out and reads back
            // as 0.
            output.WriteRawTag(8);
            output.WriteInt32(Status);
        }
        // Written whenever present, even if empty: tag 18 followed by a zero length.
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
        // For example, a status of 5 adds 1 + 1 = 2 bytes, while a negative status adds 1 + 10
        // because of sign extension.
        if (Status != 0)
            size += 1 + CodedOutputStream.ComputeInt32Size(Status);
        if (HasMessage)
            size += 1 + CodedOutputStream.ComputeStringSize(Message);
        if (_unknownFields != null)
            size += _unknownFields.CalculateSize();
        return size;
    }

    /// <summary>
    /// Status overwrites only when non-zero, so a zero status in other cannot clear one here. A
    /// present Message overwrites even when empty.
    /// </summary>
    public void MergeFrom(RpcProtoSetServiceConfigResponse other)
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
        // ReadTag returns 0 at the end of input, which ends the loop. A field seen twice keeps its
        // last value.
        while ((tag = input.ReadTag()) != 0)
        {
            // An end-group tag stops reading when this response is embedded as a group.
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
                // Unrecognised tags, including field 1 or 2 with an unexpected wire type, go into
                // _unknownFields and are written back later.
                default:
                    _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                    break;
            }
        }
    }
}
