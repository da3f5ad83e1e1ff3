/*
 * Byte-sized reasons for rejecting a group action, hidden from editor completion.
 */
using System.ComponentModel;

namespace OblivionMpCSharpMod.GameEvents.Values;

[EditorBrowsable(EditorBrowsableState.Never)]
public enum GroupActionRejectReason : byte
{
    None = 0,
    PlayerInCombat,
    PlayerInDialogue,
}
