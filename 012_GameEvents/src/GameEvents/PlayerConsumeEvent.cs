/*
 * Records a consumption by an actor: the actor as a native pointer, the consumed form id and a
 * ConsumeKind. GetClassId returns the static Id that every instance shares.
 */
using System.ComponentModel;
using BraviLor.Api.Interop.Registry;
using BraviLor.Api.Mapping.Tags;
using BraviLor.Relay.Common.Oblivion.ECS.Values;

namespace OblivionMpCSharpMod.GameEvents;

[EditorBrowsable(EditorBrowsableState.Never)]
[InteropType]
public struct PlayerConsumeEvent(nint actor, uint formId, ConsumeKind kind) : IOwnershipBased
{
    public nint Actor = actor;
    public uint FormId = formId;
    public ConsumeKind Kind = kind;

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static int Id;

    int IInteropType.GetClassId() => Id;
}
