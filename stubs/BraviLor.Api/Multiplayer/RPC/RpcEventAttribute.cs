// Stand-in for BraviLor.Api.Multiplayer.RPC's client RPC declarations: a method a client RPC class receives, with how
// the relay sends it on (RelayMode).
namespace BraviLor.Api.Multiplayer.RPC;

public enum RelayMode : byte
{
    /// <summary>Relayed to the other players as it arrives.</summary>
    Unsynchronized,

    /// <summary>Relayed to the other players and back to the sender, in the relay's one order.</summary>
    Synchronized,
}

[AttributeUsage(AttributeTargets.Method)]
public sealed class RpcEventAttribute(RelayMode mode) : Attribute
{
    public RelayMode Mode { get; } = mode;
}
