/*
 * Signals that a game save was requested and carries the reason. Unlike the ECS-only and game-only
 * events, it implements IAlwaysPropagates. GetClassId returns the static Id.
 */
using System.ComponentModel;
using OblivionMpCSharpMod.GameEvents.Values;
using BraviLor.Api.Interop.Registry;
using BraviLor.Api.Mapping.Tags;

namespace OblivionMpCSharpMod.GameEvents;

[EditorBrowsable(EditorBrowsableState.Never)]
[InteropType]
public struct GameSaveRequestedEvent(SaveReason reason) : IAlwaysPropagates
{
    public SaveReason Reason = reason;

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static int Id;

    int IInteropType.GetClassId() => Id;
}
