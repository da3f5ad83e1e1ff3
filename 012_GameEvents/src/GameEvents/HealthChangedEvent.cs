/*
 * Reports a health change, with the victim and the source as native pointers and the amount as a
 * float. GetClassId returns the shared static Id.
 */
using System.ComponentModel;
using BraviLor.Api.Interop.Registry;
using BraviLor.Api.Mapping.Tags;

namespace OblivionMpCSharpMod.GameEvents;

[EditorBrowsable(EditorBrowsableState.Never)]
[InteropType]
public struct HealthChangedEvent(nint victim, nint source, float amount) : IOwnershipBased
{
    public nint Victim = victim;
    public nint Source = source;
    public float Amount = amount;

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static int Id;

    int IInteropType.GetClassId() => Id;
}
