/*
 * Describes a bow release by a shooter given as a native pointer, with the aim direction, the
 * projectile spawn position, the draw duration, a swimming flag stored as a byte and an action
 * index. GetClassId returns the static Id, which is 0 until it is assigned.
 */
using System.ComponentModel;
using BraviLor.Api.Interop.Registry;
using BraviLor.Api.Mapping.Tags;
using System.Numerics;

namespace OblivionMpCSharpMod.GameEvents;

[EditorBrowsable(EditorBrowsableState.Never)]
[InteropType]
public struct BowReleaseEvent(nint shooter, Vector3 direction, Vector3 spawnPosition, float drawDuration, byte isSwimming, uint actionIndex) : IOwnershipBased
{
    public nint Shooter = shooter;
    public Vector3 Direction = direction;
    public Vector3 SpawnPosition = spawnPosition;
    public float DrawDuration = drawDuration;
    public byte IsSwimming = isSwimming;
    public uint ActionIndex = actionIndex; 

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static int Id;

    int IInteropType.GetClassId() => Id;
}
