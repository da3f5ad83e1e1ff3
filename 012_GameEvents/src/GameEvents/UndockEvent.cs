/*
 * Carries only the actor leaving a dock, as a native pointer; unlike DockEvent, it has no target
 * or marker. GetClassId returns the static Id.
 */
using System.ComponentModel;
using BraviLor.Api.Interop.Registry;
using BraviLor.Api.Mapping.Tags;

namespace OblivionMpCSharpMod.GameEvents;

[EditorBrowsable(EditorBrowsableState.Never)]
[InteropType]
public struct UndockEvent(nint dockingActor) : IOwnershipBased
{
    public nint DockingActor = dockingActor;

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static int Id;

    int IInteropType.GetClassId() => Id;
}
