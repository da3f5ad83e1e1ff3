namespace BraviLor.Relay.Common.Oblivion;

/// <summary>
/// Ref ids the server hands out for refs it creates itself sit at the top of the id space, above every ref id
/// the game's plugins use.
/// </summary>
public static class OblivionRefIds
{
    public const uint FirstServerAssigned = 0xFFF00000u;

    public static bool IsServerAssigned(uint refId) => refId >= FirstServerAssigned;
}
