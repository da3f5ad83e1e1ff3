// Stand-in for BraviLor.Api.Multiplayer.Interning.InternedAttribute: a string field the generator sends interned.
namespace BraviLor.Api.Multiplayer.Interning;

[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = true)]
public sealed class InternedAttribute : Attribute
{
}
