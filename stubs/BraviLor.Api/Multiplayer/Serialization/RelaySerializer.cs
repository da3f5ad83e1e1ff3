// Stand-in for BraviLor.Api.Multiplayer.Serialization.RelaySerializer: the relay serializer over a registration. It
// writes an enum as its underlying number, an INetSerializable by itself, and the primitives LiteNetLib puts.
using LiteNetLib.Utils;

namespace BraviLor.Api.Multiplayer.Serialization;

public sealed class RelaySerializer(IRelaySerializerRegistration registration) : IRelaySerializer
{
    /// <summary>
    /// The registration is kept but never read here: this stub writes only enums, INetSerializable
    /// values and LiteNetLib primitives, while the relay serializer takes its serializers from the
    /// registration.
    /// </summary>
    public IRelaySerializerRegistration Registration { get; } = registration;

    public void SerializeObject<T>(NetDataWriter writer, T value)
    {
        var type = typeof(T).IsEnum ? Enum.GetUnderlyingType(typeof(T)) : typeof(T);
        object boxed = typeof(T).IsEnum ? Convert.ChangeType(value, type)! : value!;
        switch (boxed)
        {
            case INetSerializable serializable: serializable.Serialize(writer); break;
            case byte v: writer.Put(v); break;
            case sbyte v: writer.Put(v); break;
            case short v: writer.Put(v); break;
            case ushort v: writer.Put(v); break;
            case int v: writer.Put(v); break;
            case uint v: writer.Put(v); break;
            case long v: writer.Put(v); break;
            case ulong v: writer.Put(v); break;
            case float v: writer.Put(v); break;
            case double v: writer.Put(v); break;
            case bool v: writer.Put(v); break;
            case string v: writer.Put(v); break;
            default: throw new NotSupportedException($"The relay serializer has no way to write {typeof(T)}.");
        }
    }

    public T DeserializeObject<T>(NetDataReader reader)
    {
        var type = typeof(T).IsEnum ? Enum.GetUnderlyingType(typeof(T)) : typeof(T);
        object value = type switch
        {
            _ when typeof(INetSerializable).IsAssignableFrom(type) => Read(reader, type),
            _ when type == typeof(byte) => reader.GetByte(),
            _ when type == typeof(sbyte) => reader.GetSByte(),
            _ when type == typeof(short) => reader.GetShort(),
            _ when type == typeof(ushort) => reader.GetUShort(),
            _ when type == typeof(int) => reader.GetInt(),
            _ when type == typeof(uint) => reader.GetUInt(),
            _ when type == typeof(long) => reader.GetLong(),
            _ when type == typeof(ulong) => reader.GetULong(),
            _ when type == typeof(float) => reader.GetFloat(),
            _ when type == typeof(double) => reader.GetDouble(),
            _ when type == typeof(bool) => reader.GetBool(),
            _ when type == typeof(string) => reader.GetString(),
            _ => throw new NotSupportedException($"The relay serializer has no way to read {typeof(T)}."),
        };
        return typeof(T).IsEnum ? (T)Enum.ToObject(typeof(T), value) : (T)value;
    }

    private static object Read(NetDataReader reader, Type type)
    {
        var value = (INetSerializable)Activator.CreateInstance(type)!;
        value.Deserialize(reader);
        return value;
    }
}
