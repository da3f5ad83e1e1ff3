/*
 * Wraps a 32-bit form id so that it travels over LiteNetLib and into saves as a single uint and
 * compares by value.
 */
using LiteNetLib.Utils;
using BraviLor.Api.Saves;

namespace BraviLor.Relay.Common.Oblivion;

/// <summary>
/// The game's 32-bit identity of a form (a record of the loaded plugins).
/// </summary>
public struct FormId : INetSerializable, ISaveSerializable, IEquatable<FormId>
{
    private uint _value;

    public FormId(uint value)
    {
        _value = value;
    }

    public readonly uint Value => _value;

    /// <summary>
    /// There is no implicit conversion either way; a FormId is built with the constructor and read
    /// through Value or this cast.
    /// </summary>
    public static explicit operator uint(FormId formId) => formId._value;

    public readonly void Serialize(NetDataWriter writer) => writer.Put(_value);

    /// <summary>
    /// Must mirror Serialize: one uint out, one uint back.
    /// </summary>
    public void Deserialize(NetDataReader reader) => _value = reader.GetUInt();

    public readonly void WriteSave(ISaveWriter writer, ISaveWriteContext context) => writer.Write(_value);

    public void ReadSave(ISaveReader reader, ISaveLoadContext context) => _value = reader.ReadUInt();

    public readonly bool Equals(FormId other) => _value == other._value;

    public override readonly bool Equals(object? obj) => obj is FormId other && Equals(other);

    /// <summary>
    /// Reuses the raw bits as the hash, so 0x80000001 gives -2147483647; equal ids always hash the
    /// same.
    /// </summary>
    public override readonly int GetHashCode() => (int)_value;

    public static bool operator ==(FormId left, FormId right) => left._value == right._value;

    public static bool operator !=(FormId left, FormId right) => left._value != right._value;
}
