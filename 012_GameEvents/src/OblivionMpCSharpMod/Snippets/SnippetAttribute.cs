/*
 * Marks a method as a snippet that is called by Name.
 */
namespace OblivionMpCSharpMod.SnippetRuntime;

[AttributeUsage(AttributeTargets.Method)]
public sealed class SnippetAttribute : Attribute
{
    public SnippetAttribute(string name) => Name = name;
    public string Name { get; }
}
