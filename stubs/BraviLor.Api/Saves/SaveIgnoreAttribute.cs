// Stand-in for BraviLor.Api.Saves.SaveIgnoreAttribute: a field the save generator leaves out.
namespace BraviLor.Api.Saves;

[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = true)]
public sealed class SaveIgnoreAttribute : Attribute
{
}
