// Stand-in for BraviLor.Api.Serialization.VarUShort: a ushort written in variable length on the wire.
namespace BraviLor.Api.Serialization;

public readonly struct VarUShort(ushort value)
{
    public ushort Value { get; } = value;

    public static implicit operator VarUShort(ushort value) => new(value);

    public static implicit operator ushort(VarUShort value) => value.Value;

    public override string ToString() => Value.ToString();
}
