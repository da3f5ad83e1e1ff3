// Stand-in for BraviLor.Api.Idents.PlayerId: the relay's one-byte number for a connected player, or the server.
using LiteNetLib.Utils;

namespace BraviLor.Api.Idents;

public struct PlayerId : INetSerializable, IEquatable<PlayerId>
{
    private byte _value;

    public PlayerId(byte value) { _value = value; }

    public static PlayerId Invalid => default;

    public static PlayerId Server => new(byte.MaxValue);

    public byte Value => _value;

    public void Serialize(NetDataWriter writer) => writer.Put(_value);

    public void Deserialize(NetDataReader reader) => _value = reader.GetByte();

    public bool Equals(PlayerId other) => _value == other._value;

    public override bool Equals(object? obj) => obj is PlayerId other && Equals(other);

    public override int GetHashCode() => _value;

    public static bool operator ==(PlayerId left, PlayerId right) => left._value == right._value;

    public static bool operator !=(PlayerId left, PlayerId right) => left._value != right._value;

    public override string ToString() => _value.ToString();
}
