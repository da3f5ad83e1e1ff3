/*
 * Byte code for what changed a lock, from Lockpick 0 to Engine 4.
 */
namespace BraviLor.Relay.Common.Oblivion.Rpc;

public enum LockChangeSource : byte
{
    Lockpick = 0,
    Key      = 1,
    Spell    = 2,
    Script   = 3,
    Engine   = 4,
}
