// Stand-in for BraviLor.Api.Multiplayer.INetworkTime: the relay's network clock.
namespace BraviLor.Api.Multiplayer;

public interface INetworkTime
{
    uint GetCurrentTime();
}
