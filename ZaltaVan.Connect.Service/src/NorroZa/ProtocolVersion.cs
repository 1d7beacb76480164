// ReSharper disable All
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.Reflection;
using Grpc.Core;
namespace NorroZa {
    public enum ProtocolVersion {

        [OriginalName("PROTOCOL_CURRENT")] ProtocolCurrent = 0,

        /// <summary>
        /// Has the same value 0 as ProtocolCurrent; PreferredAlias = false marks this name as the
        /// non-preferred one for that value.
        /// </summary>
        [OriginalName("PROTOCOL_V0", PreferredAlias = false)] ProtocolV0 = 0,
    }
}
