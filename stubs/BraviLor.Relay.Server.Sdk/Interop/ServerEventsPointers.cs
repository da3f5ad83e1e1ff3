// Stand-in for BraviLor.Relay.Server.Sdk.Interop.ServerEventsPointers: the native server's optional observation hook
// (Subscribe is 0 when the server offers none).
namespace BraviLor.Relay.Server.Sdk.Interop;

public struct ServerEventsPointers
{
    public nint Context;

    public nint Subscribe;
}
