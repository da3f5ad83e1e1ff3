/*
 * A byte-sized script policy for objects: Run is zero, while Block and OwnerOnly sit on separate
 * bits.
 */
namespace BraviLor.Relay.Common.Oblivion.ECS.Values.Scripting;

public enum ObjectScriptPolicy : byte
{
    Run       = 0,
    Block     = 1 << 0,
    OwnerOnly = 1 << 1,
}
