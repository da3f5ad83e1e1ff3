/*
 * Carries the clock values that a group time skip is requested with: the target game hour, the
 * days passed and the time scale. GetClassId returns the static Id that all instances share.
 */
using System.ComponentModel;
using BraviLor.Api.Interop.Registry;
using BraviLor.Api.Mapping.Tags;

namespace OblivionMpCSharpMod.GameEvents;

/// <summary>Request for a coordinated group time skip.</summary>
[EditorBrowsable(EditorBrowsableState.Never)]
[InteropType]
public struct GroupTimeSkipRequestEvent(float gameHour, float gameDaysPassed, float timeScale) : IAlwaysPropagatesToEcsOnly
{
    public float GameHour = gameHour;
    public float GameDaysPassed = gameDaysPassed;
    public float TimeScale = timeScale;

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static int Id;

    int IInteropType.GetClassId() => Id;
}
