// Stand-in for BraviLor.Relay.Server.Sdk.Interop.TickSystemsDelegate: the tick callback (seconds since the last tick,
// seconds since the server started).
namespace BraviLor.Relay.Server.Sdk.Interop;

public delegate void TickSystemsDelegate(float deltaTime, double time);
