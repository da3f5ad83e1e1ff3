/*
 * Byte script policy for actors whose non-zero members are single bits: Run 0, Block 1, OwnerOnly
 * 2.
 */
namespace BraviLor.Relay.Common.Oblivion.ECS.Values.Scripting;

public enum ActorScriptPolicy : byte
{
    Run       = 0,
    Block     = 1 << 0,
    OwnerOnly = 1 << 1,
}
