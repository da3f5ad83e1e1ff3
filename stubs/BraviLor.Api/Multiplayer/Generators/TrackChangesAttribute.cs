// Stand-in for BraviLor.Api.Multiplayer.Generators.TrackChangesAttribute: a generator hint on a component field.
namespace BraviLor.Api.Multiplayer.Generators;

[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = true)]
public sealed class TrackChangesAttribute : Attribute
{
}
