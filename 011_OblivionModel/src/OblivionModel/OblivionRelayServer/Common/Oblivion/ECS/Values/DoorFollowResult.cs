/*
 * Byte-sized result of a door follow, hidden from editor browsing: Unknown 0, then Followed,
 * Stayed and Left as 1 to 3.
 */
using System.ComponentModel;
namespace BraviLor.Relay.Common.Oblivion.ECS.Values;

[EditorBrowsable(EditorBrowsableState.Never)]
public enum DoorFollowResult : byte
{
    Unknown  = 0,
    Followed = 1,
    Stayed   = 2,
    Left     = 3,
}
