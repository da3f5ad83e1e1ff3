/*
 * Carries one active quest-log objective for the compass over the network. The fields are the
 * quest id, a fixed-capacity gate flag name, a reference id, a float threshold and a stage byte,
 * in that order.
 */
using LiteNetLib.Utils;
using BraviLor.Native.Container;
using BraviLor.Native.Serialization;

namespace BraviLor.Relay.Common.Oblivion.ECS.Values;

/// <summary>One active quest-log objective for the compass.</summary>
public struct QuestCompassTarget : INetSerializable
{
    public uint QuestId;
    public NativeString64 GateFlag;
    public uint RefId;
    /// <summary>
    /// The threshold is a float, while Stage is a single byte.
    /// </summary>
    public float GateAtLeast;
    public byte Stage;

    public void Serialize(NetDataWriter writer)
    {
        writer.Put(QuestId);
        GateFlag.Serialize(writer);
        writer.Put(RefId);
        writer.Put(GateAtLeast);
        writer.Put(Stage);
    }

    public void Deserialize(NetDataReader reader)
    {
        QuestId = reader.GetUInt();
        GateFlag.Deserialize(reader);
        RefId = reader.GetUInt();
        GateAtLeast = reader.GetFloat();
        Stage = reader.GetByte();
    }
}
