/*
 * Returns the clock values of a group time skip together with an Accepted flag stored as a byte
 * and a GroupActionRejectReason. Each field comes straight from the constructor argument of the
 * same name. GetClassId returns the static Id that all instances share.
 */
using System.ComponentModel;
using OblivionMpCSharpMod.GameEvents.Values;
using BraviLor.Api.Interop.Registry;
using BraviLor.Api.Mapping.Tags;

namespace OblivionMpCSharpMod.GameEvents;

/// <summary>Verdict on a group time skip request, delivered to the game only.</summary>
[EditorBrowsable(EditorBrowsableState.Never)]
[InteropType]
public struct GroupTimeSkipResultEvent(
    float gameHour,
    float gameDaysPassed,
    float timeScale,
    byte accepted,
    GroupActionRejectReason reason
) : IAlwaysPropagatesToGameOnly
{
    public float GameHour = gameHour;
    public float GameDaysPassed = gameDaysPassed;
    public float TimeScale = timeScale;
    public byte Accepted = accepted;
    public GroupActionRejectReason Reason = reason;

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static int Id;

    int IInteropType.GetClassId() => Id;
}
