// Stand-in for BraviLor.Relay.Common.Game.Player: the relay's player entity type, named by generator hints.
namespace BraviLor.Relay.Common.Game;

public struct Player
{
}
