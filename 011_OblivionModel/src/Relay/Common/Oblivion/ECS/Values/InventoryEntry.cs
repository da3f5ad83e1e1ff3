using LiteNetLib.Utils;
using BraviLor.Api.Saves;
using BraviLor.Native.Serialization;
using System.ComponentModel;

namespace BraviLor.Relay.Common.Oblivion.ECS.Values;

/// <summary>
/// One inventory row. Carries per-instance state (health, charge) so the receiver can
/// reapply both after materialization.
/// </summary>
public struct InventoryEntry : INetSerializable, ISaveSerializable
{
    /// <summary>Form Id (+ optional network Id) of the inventory item.</summary>
    public NetworkFormId FormId;

    /// <summary>Stack count.</summary>
    public int Count;

    /// <summary>Worn flag.</summary>
    public byte Worn;

    /// <summary>
    /// Marker for no instance override on <see cref="Health"/> and <see cref="Charge"/>.
    /// </summary>
    public const float NoInstanceOverride = -1.0f;

    /// <summary>Instance health override. See <see cref="NoInstanceOverride"/>.</summary>
    public float Health;

    /// <summary>Instance charge override. See <see cref="NoInstanceOverride"/>.</summary>
    public float Charge;

    public InventoryEntry(NetworkFormId formId, int count, byte worn)
    {
        FormId = formId;
        Count = count;
        Worn = worn;
        Health = NoInstanceOverride;
        Charge = NoInstanceOverride;
    }

    public void Serialize(NetDataWriter writer)
    {
        writer.Put(FormId);
        writer.Put(Count);
        writer.Put(Worn);
        writer.Put(Health);
        writer.Put(Charge);
    }

    public void Deserialize(NetDataReader reader)
    {
        FormId = reader.Get<NetworkFormId>();
        Count = reader.GetInt();
        Worn = reader.GetByte();
        Health = reader.GetFloat();
        Charge = reader.GetFloat();
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void WriteSave(ISaveWriter writer, ISaveWriteContext context)
    {
        writer.BeginObject();
        writer.Name("FormId");
        FormId.WriteSave(writer, context);
        writer.Name("Count");
        writer.Write(Count);
        writer.Name("Worn");
        writer.Write(Worn);
        writer.Name("Health");
        writer.Write(Health);
        writer.Name("Charge");
        writer.Write(Charge);
        writer.EndObject();
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ReadSave(ISaveReader reader, ISaveLoadContext context)
    {
        Health = NoInstanceOverride;
        Charge = NoInstanceOverride;
        reader.BeginObject();
        if (reader.TryName("FormId"))
            FormId.ReadSave(reader, context);
        if (reader.TryName("Count"))
            Count = reader.ReadInt();
        if (reader.TryName("Worn"))
            Worn = reader.ReadByte();
        if (reader.TryName("Health"))
            Health = reader.ReadFloat();
        if (reader.TryName("Charge"))
            Charge = reader.ReadFloat();
        reader.EndObject();
    }
}
