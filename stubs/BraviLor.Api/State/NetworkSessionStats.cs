// Stand-in for BraviLor.Api.State.NetworkSessionStats: the numbers of the client's relay session (its id, the round
// trip time and the ping budget it is shown against).
namespace BraviLor.Api.State;

public sealed class NetworkSessionStats(string sessionId, int pingMs, int maxPingMs)
{
    public string SessionId { get; set; } = sessionId;

    public int PingMs { get; set; } = pingMs;

    public int MaxPingMs { get; } = maxPingMs;
}
