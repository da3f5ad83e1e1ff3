/*
 * Carries the actor that died as a native pointer. GetClassId reports the shared static Id, which
 * is 0 until it is assigned.
 */
using System.ComponentModel;
using BraviLor.Api.Interop.Registry;
using BraviLor.Api.Mapping.Tags;

namespace OblivionMpCSharpMod.GameEvents;

[EditorBrowsable(EditorBrowsableState.Never)]
[InteropType]
public struct CharacterDiedEvent(nint actor) : IOwnershipBased
{
    public nint Actor = actor;

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static int Id;

    int IInteropType.GetClassId() => Id;
}
