// Stand-in for BraviLor.Api.Multiplayer.ECS.Values.NetworkId: the relay-wide number of a networked entity
// (0 = none).
using LiteNetLib.Utils;

namespace BraviLor.Api.Multiplayer.ECS.Values;

public struct NetworkId : INetSerializable, IEquatable<NetworkId>
{
    private uint _value;

    public NetworkId(uint value) { _value = value; }

    public readonly uint Value => _value;

    public readonly void Serialize(NetDataWriter writer) => writer.Put(_value);

    public void Deserialize(NetDataReader reader) => _value = reader.GetUInt();

    public readonly bool Equals(NetworkId other) => _value == other._value;

    public override readonly bool Equals(object? obj) => obj is NetworkId other && Equals(other);

    public override readonly int GetHashCode() => (int)_value;

    public static bool operator ==(NetworkId left, NetworkId right) => left._value == right._value;

    public static bool operator !=(NetworkId left, NetworkId right) => left._value != right._value;

    public override readonly string ToString() => _value.ToString();
}
