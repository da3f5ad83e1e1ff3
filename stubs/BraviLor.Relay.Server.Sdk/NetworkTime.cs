// Stand-in for BraviLor.Relay.Server.Sdk.NetworkTime: the network clock read through the native server's pointer.
using BraviLor.Api.Multiplayer;

namespace BraviLor.Relay.Server.Sdk;

public sealed unsafe class NetworkTime(NetworkTimePointers pointers) : INetworkTime
{
    public uint GetCurrentTime() => pointers.GetCurrentTime(pointers.Context);
}
