/*
 * Describes a requested item transfer between two refs: the base id, count, durability and charge,
 * the merchant and pricing values, a drop position with rotation and cell coordinates, and a
 * cause. The struct has no constructor, so every field stays zero or at its enum default until it
 * is set, for example Count 0 and Position at the origin.
 */
using System.ComponentModel;
using BraviLor.Api.Interop.Registry;
using BraviLor.Api.Mapping.Tags;
using BraviLor.Relay.Common.Oblivion.Rpc;
using System.Numerics;

namespace OblivionMpCSharpMod.GameEvents;

/// <summary>Carries the source and target with their holder kinds plus the optional dropped position; propagates to ECS only.</summary>
[EditorBrowsable(EditorBrowsableState.Never)]
[InteropType]
public struct ItemTransferRequestedEvent : IAlwaysPropagatesToEcsOnly
{
    public uint FromRefId;
    public uint ToRefId;
    public uint BaseId;
    public int Count;
    public float Durability;
    public float Charge;
    public uint MerchantRefId;
    public int UnitValue;
    public int Price;
    public Vector3 Position;
    public float Rotation;
    public int IsExterior;
    public int CellX;
    public int CellY;
    public ItemTransferCause Cause;
    public ItemHolderKind FromKind;
    public ItemHolderKind ToKind;

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static int Id;

    int IInteropType.GetClassId() => Id;
}
