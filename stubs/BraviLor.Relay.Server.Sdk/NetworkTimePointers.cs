// Stand-in for BraviLor.Relay.Server.Sdk.NetworkTimePointers: the native server's network clock.
namespace BraviLor.Relay.Server.Sdk;

public unsafe struct NetworkTimePointers
{
    public nint Context;

    /// <summary>(context) → milliseconds of network time.</summary>
    public delegate* unmanaged<nint, uint> GetCurrentTime;
}
