/*
 * Records the release of a cast: the caster pointer, a slot flag, the aim direction and a cast
 * index. Unlike SpellCastEvent, it holds no magic form id. GetClassId returns the static Id.
 */
using System.ComponentModel;
using BraviLor.Api.Interop.Registry;
using BraviLor.Api.Mapping.Tags;
using System.Numerics;

namespace OblivionMpCSharpMod.GameEvents;

/// <summary>Paired with ProjectileAimUpdateEvent through CastIndex. IsStaff == 0 = spell slot / 1 = staff slot.</summary>
[EditorBrowsable(EditorBrowsableState.Never)]
[InteropType]
public struct SpellReleaseCastEvent(nint caster, byte isStaff, Vector3 aimDirection, uint castIndex) : IOwnershipBased
{
    public nint Caster = caster;
    public byte IsStaff = isStaff;
    public Vector3 AimDirection = aimDirection;
    public uint CastIndex = castIndex;

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static int Id;

    int IInteropType.GetClassId() => Id;
}
