/*
 * Records a spell cast by a caster given as a native pointer, together with the form id of the
 * magic used. GetClassId returns the static Id.
 */
using System.ComponentModel;
using BraviLor.Api.Interop.Registry;
using BraviLor.Api.Mapping.Tags;

namespace OblivionMpCSharpMod.GameEvents;

[EditorBrowsable(EditorBrowsableState.Never)]
[InteropType]
public struct SpellCastEvent(nint caster, uint magicFormId) : IOwnershipBased
{
    public nint Caster = caster;
    public uint MagicFormId = magicFormId;

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static int Id;

    int IInteropType.GetClassId() => Id;
}
