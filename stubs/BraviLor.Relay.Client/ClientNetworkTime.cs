// Stand-in for BraviLor.Relay.Client.ClientNetworkTime: the network clock on the client, in milliseconds since it started.
using System.Diagnostics;
using BraviLor.Api.Multiplayer;

namespace BraviLor.Relay.Client;

public sealed class ClientNetworkTime : INetworkTime
{
    private readonly Stopwatch _clock = Stopwatch.StartNew();

    public uint GetCurrentTime() => (uint)_clock.ElapsedMilliseconds;
}
