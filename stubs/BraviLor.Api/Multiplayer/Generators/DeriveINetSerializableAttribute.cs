// Stand-in for BraviLor.Api.Multiplayer.Generators.DeriveINetSerializableAttribute: marks a type whose
// INetSerializable code a source generator writes (only read by the generator, which is not part of this build).
using BraviLor.Api.Serialization;

namespace BraviLor.Api.Multiplayer.Generators;

[AttributeUsage(AttributeTargets.Struct | AttributeTargets.Class)]
public sealed class DeriveINetSerializableAttribute : Attribute
{
    public DeriveINetSerializableAttribute(SerializableMode mode = default) { Mode = mode; }

    public SerializableMode Mode { get; }
}
