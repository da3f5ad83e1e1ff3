/*
 * Two byte enums, hidden from editor browsing, that describe an item transfer: the kind of holder,
 * with None at 0, and the cause of the transfer, numbered 0 to 7 from Pickup to ScriptAdd.
 */
using System.ComponentModel;
namespace BraviLor.Relay.Common.Oblivion.Rpc;

[EditorBrowsable(EditorBrowsableState.Never)]
public enum ItemHolderKind : byte
{
    None = 0,
    Player = 1,
    Actor = 2,
    Container = 3,
    World = 4,
}

[EditorBrowsable(EditorBrowsableState.Never)]
public enum ItemTransferCause : byte
{
    Pickup      = 0,
    Drop        = 1,
    Container   = 2,
    Trade       = 3,
    Pickpocket  = 4,
    Harvest     = 5,
    Spawn       = 6,
    ScriptAdd   = 7,
}
