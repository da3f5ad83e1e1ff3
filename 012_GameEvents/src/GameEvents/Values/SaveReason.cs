/*
 * Byte-sized reasons for a save, hidden from editor completion.
 */
using System.ComponentModel;

namespace OblivionMpCSharpMod.GameEvents.Values;

[EditorBrowsable(EditorBrowsableState.Never)]
public enum SaveReason : byte
{
    GameSave = 0,
    Disconnect,
    LeaveArea,
    Custom,
}
