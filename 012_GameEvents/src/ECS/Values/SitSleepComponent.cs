/*
 * Sitting and sleeping each pass through load, want, waiting-for-animation, active and leave
 * states.
 */
namespace OblivionMpCSharpMod.ECS.Values;

// Local sit/sleep lifecycle state.
public enum SitSleepState : byte
{
    Normal = 0,
    LoadSitIdle,
    WantToSit,
    WaitingForSitAnim,
    IsSitting,
    WantToStand,
    LoadSleepIdle,
    WantToSleep,
    WaitingForSleepAnim,
    IsSleeping,
    WantToWake,
    /// <summary>
    /// Count equals 11, the number of members before it.
    /// </summary>
    Count
}
