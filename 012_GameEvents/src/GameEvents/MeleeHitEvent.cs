/*
 * Records a melee hit: the attacker and the struck actor as native pointers, a power-attack flag
 * stored as a byte, a critical damage multiplier and an action index. GetClassId returns the
 * static Id that all instances share.
 */
using System.ComponentModel;
using BraviLor.Api.Interop.Registry;
using BraviLor.Api.Mapping.Tags;

namespace OblivionMpCSharpMod.GameEvents;

[EditorBrowsable(EditorBrowsableState.Never)]
[InteropType]
public struct MeleeHitEvent(nint attacker, nint struck, byte isPowerAttack, float critDamageMultiplier, uint actionIndex) : IOwnershipBased
{
    public nint Attacker = attacker;
    public nint Struck = struck;
    public byte IsPowerAttack = isPowerAttack;
    public float CritDamageMultiplier = critDamageMultiplier;
    public uint ActionIndex = actionIndex; 

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static int Id;

    int IInteropType.GetClassId() => Id;
}
