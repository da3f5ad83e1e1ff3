// Stand-in for BraviLor.Relay.Server.Sdk.Interop.HostInitParams: the native server's pointer groups passed to
// ModHost.InitializeManaged.
using BraviLor.Relay.Server.Sdk.Ecs;
using BraviLor.Relay.Server.Sdk.Players;
using BraviLor.Relay.Server.Sdk.Rpc;

namespace BraviLor.Relay.Server.Sdk.Interop;

public struct HostInitParams
{
    public EcsApiPointers EcsApiPointers;

    public ArchetypePointers ArchetypePointers;

    public NetworkTimePointers NetworkTimePointers;

    public RpcApiPointers RpcApiPointers;

    public PlayerApiPointers PlayerApiPointers;

    public InternedStringsPointers InternedStringsPointers;

    public ServerEventsPointers ServerEventsPointers;
}
