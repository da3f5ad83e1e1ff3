/*
 * Shares one mutable static native pointer, Pawn, across the program.
 */
namespace OblivionMpCSharpMod.Utils;

internal static class SpawnUtils
{
    public static nint Pawn;
}
