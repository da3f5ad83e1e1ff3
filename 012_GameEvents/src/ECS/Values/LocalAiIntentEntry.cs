/*
 * Holds one AI intent entry: a sequence number, a package type, a target and a location each given
 * as a ref id plus a position, a radius and flags. Equals compares all eight fields and
 * GetHashCode combines the same eight, so entries that are equal also hash alike.
 */
using System.Numerics;
using BraviLor.Relay.Common.Oblivion.ECS.Values;

namespace OblivionMpCSharpMod.ECS.Values;

/// <summary>Value type; equality compares the whole entry.</summary>
internal struct LocalAiIntentEntry : IEquatable<LocalAiIntentEntry>
{
    public ushort Seq;
    public AiPackageType PackageType;
    public uint TargetRefId;
    public Vector3 TargetPosition;
    public uint LocationRefId;
    public Vector3 LocationPosition;
    public float Radius;
    public AiIntentFlags Flags;

    /// <summary>
    /// Floats and vectors are compared exactly, so two positions that differ only in the last bit
    /// make the entries unequal.
    /// </summary>
    public bool Equals(LocalAiIntentEntry other) =>
        Seq == other.Seq
        && PackageType == other.PackageType
        && TargetRefId == other.TargetRefId
        && TargetPosition == other.TargetPosition
        && LocationRefId == other.LocationRefId
        && LocationPosition == other.LocationPosition
        && Radius == other.Radius
        && Flags == other.Flags;

    public override bool Equals(object? obj) =>
        obj is LocalAiIntentEntry other && Equals(other);

    public override int GetHashCode() =>
        HashCode.Combine(
            Seq,
            PackageType,
            TargetRefId,
            TargetPosition,
            LocationRefId,
            LocationPosition,
            Radius,
            Flags
        );
}
