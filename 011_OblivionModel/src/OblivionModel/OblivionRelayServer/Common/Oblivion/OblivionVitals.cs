/*
 * Holds one shared vitals constant, KillHealth, fixed at 1 as a float.
 */
namespace BraviLor.Relay.Common.Oblivion;

internal static class OblivionVitals
{
    public const float KillHealth = 1f;
}
