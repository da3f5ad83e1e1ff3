// Stand-in for BraviLor.Api.Idents.AreaId: the relay's number for one routing area (a worldspace or interior).
using System.Runtime.CompilerServices;
using LiteNetLib.Utils;

namespace BraviLor.Api.Idents;

public readonly record struct AreaId(int Value) : INetSerializable
{
    /// <summary>An area named by its number written out (as in a world snapshot's index).</summary>
    public AreaId(string value) : this(int.Parse(value, System.Globalization.CultureInfo.InvariantCulture))
    {
    }

    void INetSerializable.Serialize(NetDataWriter writer) => writer.Put(Value);

    void INetSerializable.Deserialize(NetDataReader reader) => Unsafe.AsRef(in this) = new AreaId(reader.GetInt());
}
