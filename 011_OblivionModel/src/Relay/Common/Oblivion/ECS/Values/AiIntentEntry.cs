/*
 * Holds one recorded AI intent and the wrap-aware arithmetic for its Seq field. Serialize and
 * Deserialize write and read the same fields in the same order, so any change to one must be made
 * to the other. The save form writes named fields but leaves out the two network entity ids. When
 * reading a save, any name that is absent leaves its field as it was.
 */
using LiteNetLib.Utils;
using BraviLor.Api.Extensions;
using BraviLor.Api.Multiplayer.ECS.Values;
using BraviLor.Api.Multiplayer.Extensions;
using BraviLor.Api.Saves;
using System.ComponentModel;
using System.Numerics;

namespace BraviLor.Relay.Common.Oblivion.ECS.Values;

/// <summary>
/// Sequence helpers — wrap-aware reached check. Sequences wrap per ushort modulo arithmetic;
/// the half-range predicate keeps the check correct across the wrap so a slow observer cannot
/// mistake the wrap for a regression.
/// </summary>
internal static class AiIntentSequence
{
    /// <summary>
    /// 65535 / 2 + 1 = 32768. A wrapped difference below this counts as reached; a difference at or
    /// above it does not.
    /// </summary>
    private const ushort HalfRange = ushort.MaxValue / 2 + 1;

    /// <summary>
    /// The unchecked cast makes 65535 wrap to 0 instead of throwing, even inside a checked context.
    /// </summary>
    public static ushort Next(ushort lastIssued) => unchecked((ushort)(lastIssued + 1));

    /// <summary>
    /// True when reached equals seq or is ahead of it by less than half the range. For reached 2
    /// and seq 65534, (ushort)(2 - 65534) is 4, so the result is true. For reached 65534 and seq 2,
    /// the difference is 65532, so the result is false.
    /// </summary>
    public static bool Reached(ushort reached, ushort seq)
        => unchecked((ushort)(reached - seq)) < HalfRange;
}

/// <summary>
/// One recorded AI intent.
/// </summary>
public struct AiIntentEntry : INetSerializable, ISaveSerializable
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
    /// The two entity ids travel over the network only. WriteSave and ReadSave never touch them, so
    /// after a load they keep whatever value the struct already held.
    /// </summary>
    internal NetworkId TargetEntity;

    internal NetworkId LocationEntity;

    public void Serialize(NetDataWriter writer)
    {
        writer.Put(Seq);
        writer.Put((int)PackageType);
        writer.Put(TargetRefId);
        TargetPosition.Serialize(writer);
        writer.Put(LocationRefId);
        LocationPosition.Serialize(writer);
        writer.Put(Radius);
        writer.Put((byte)Flags);
        // The entity ids are written last, after Flags, and Deserialize reads them in that same
        // position.
        writer.Put(TargetEntity);
        writer.Put(LocationEntity);
    }

    public void Deserialize(NetDataReader reader)
    {
        Seq = reader.GetUShort();
        // The enums are narrowed on the wire: PackageType goes as an int and Flags as a byte. Each
        // is cast back to its enum type when read.
        PackageType = (AiPackageType)reader.GetInt();
        TargetRefId = reader.GetUInt();
        TargetPosition.Deserialize(reader);
        LocationRefId = reader.GetUInt();
        LocationPosition.Deserialize(reader);
        Radius = reader.GetFloat();
        Flags = (AiIntentFlags)reader.GetByte();
        TargetEntity = reader.Get<NetworkId>();
        LocationEntity = reader.Get<NetworkId>();
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void WriteSave(ISaveWriter writer, ISaveWriteContext context)
    {
        // Only scalar fields and the two positions are written. The entity ids are left out.
        writer.BeginObject();
        writer.Name("Seq");
        writer.Write(Seq);
        writer.Name("PackageType");
        writer.Write((int)PackageType);
        writer.Name("TargetRefId");
        writer.Write(TargetRefId);
        writer.Name("TargetPosition");
        TargetPosition.WriteSave(writer, context);
        writer.Name("LocationRefId");
        writer.Write(LocationRefId);
        writer.Name("LocationPosition");
        LocationPosition.WriteSave(writer, context);
        writer.Name("Radius");
        writer.Write(Radius);
        writer.Name("Flags");
        writer.Write((byte)Flags);
        writer.EndObject();
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ReadSave(ISaveReader reader, ISaveLoadContext context)
    {
        // Every field is guarded by TryName. A save that lacks some names still loads, and each
        // missing field keeps its current value.
        reader.BeginObject();
        if (reader.TryName("Seq"))
            Seq = reader.ReadUShort();
        if (reader.TryName("PackageType"))
            PackageType = (AiPackageType)reader.ReadInt();
        if (reader.TryName("TargetRefId"))
            TargetRefId = reader.ReadUInt();
        if (reader.TryName("TargetPosition"))
            TargetPosition.ReadSave(reader, context);
        if (reader.TryName("LocationRefId"))
            LocationRefId = reader.ReadUInt();
        if (reader.TryName("LocationPosition"))
            LocationPosition.ReadSave(reader, context);
        if (reader.TryName("Radius"))
            Radius = reader.ReadFloat();
        if (reader.TryName("Flags"))
            Flags = (AiIntentFlags)reader.ReadByte();
        reader.EndObject();
    }
}
