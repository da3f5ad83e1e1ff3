/*
 * Holds the player save format version constant, set to 4.
 */
namespace OblivionMpCSharpMod.Save;

internal static class PlayerSaveFormat
{
    public const ushort Version = 4;
}
