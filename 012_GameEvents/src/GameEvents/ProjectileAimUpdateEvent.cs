/*
 * Updates where a caster's projectile spawns and where it aims, given as a caster pointer, a spawn
 * position, an aim direction and a cast index. The event carries no spell data of its own.
 */
using System.ComponentModel;
using BraviLor.Api.Interop.Registry;
using BraviLor.Api.Mapping.Tags;
using System.Numerics;

namespace OblivionMpCSharpMod.GameEvents;

/// <summary>CastIndex pairs with SpellReleaseCastEvent to identify the cast.</summary>
[EditorBrowsable(EditorBrowsableState.Never)]
[InteropType]
public struct ProjectileAimUpdateEvent(nint caster, Vector3 spawnPosition, Vector3 aimDirection, uint castIndex) : IOwnershipBased
{
    public nint Caster = caster;
    public Vector3 SpawnPosition = spawnPosition;
    public Vector3 AimDirection = aimDirection;
    public uint CastIndex = castIndex;

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static int Id;

    int IInteropType.GetClassId() => Id;
}
