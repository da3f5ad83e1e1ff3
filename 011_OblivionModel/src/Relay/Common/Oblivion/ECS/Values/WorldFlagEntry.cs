/*
 * Carries one world flag over the network as a fixed-capacity name followed by a float value. It
 * is read back in that same order.
 */
using LiteNetLib.Utils;
using BraviLor.Native.Container;
using BraviLor.Native.Serialization;

namespace BraviLor.Relay.Common.Oblivion.ECS.Values;

/// <summary>One resolved world flag, keyed by name.</summary>
public struct WorldFlagEntry : INetSerializable
{
    public NativeString64 Name;
    public float Value;

    public void Serialize(NetDataWriter writer)
    {
        Name.Serialize(writer);
        writer.Put(Value);
    }

    public void Deserialize(NetDataReader reader)
    {
        Name.Deserialize(reader);
        Value = reader.GetFloat();
    }
}
