namespace BraviLor.Relay.Common.Oblivion.ECS.Values;

public enum SitSleepState : byte
{
    Normal = 0,
    LoadSitIdle,         // Transitional: loading sit idle
    WantToSit,           // Actor wants to sit down
    WaitingForSitAnim,   // Sit transition animation playing
    IsSitting,           // Fully seated
    WantToStand,         // Actor wants to stand up
    LoadSleepIdle,       // Transitional: loading sleep idle
    WantToSleep,         // Actor wants to sleep
    WaitingForSleepAnim, // Sleep transition animation playing
    IsSleeping,          // Fully asleep
    WantToWake,          // Actor wants to wake up
    Count,
}
