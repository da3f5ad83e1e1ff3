using System.ComponentModel;
using BraviLor.Api.Interop.Registry;
using BraviLor.Api.Mapping.Tags;
using BraviLor.Relay.Common.Oblivion.ECS.Values;

namespace OblivionMpCSharpMod.GameEvents;

/// <summary>Dock records the docking actor and its target, the marker number, the marker index within the array, and the SitSleepState.</summary>
[EditorBrowsable(EditorBrowsableState.Never)]
[InteropType]
public struct DockEvent(nint dockingActor, nint dockTarget, uint markerNumber, uint markerIndex, SitSleepState sitSleepState) : IOwnershipBased
{
    public nint DockingActor = dockingActor;
    public nint DockTarget = dockTarget;
    public uint MarkerNumber = markerNumber;
    public uint MarkerIndex = markerIndex;
    public SitSleepState SitSleepState = sitSleepState;

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static int Id;

    int IInteropType.GetClassId() => Id;
}
