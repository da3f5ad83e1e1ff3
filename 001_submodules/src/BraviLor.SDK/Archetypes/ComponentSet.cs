using Friflo.Engine.ECS;

namespace BraviLor.SDK.Archetypes;

/// <summary>
/// The component types an archetype, mixin or query needs, in a stable order whatever order they were given in.
/// </summary>
public sealed class ComponentSet
{
    private ComponentSet(IEnumerable<Type> types)
    {
        Types = types.Distinct().OrderBy(type => type.FullName, StringComparer.Ordinal).ToArray();
    }

    internal IReadOnlyList<Type> Types { get; }

    public static ComponentSet Of<T>() where T : struct, IComponent => new([typeof(T)]);

    /// <summary>The union of components, archetypes and mixins given by type.</summary>
    public static ComponentSet Of(params Type[] types) => new(types.SelectMany(ExpandType));

    public static ComponentSet Archetype(bool isSealed, params ComponentSet[] parts) =>
        new(parts.SelectMany(part => part.Types));

    public static ComponentSet Archetype(bool networked, ComponentSet part, params ComponentSet[] parts) =>
        new(part.Types.Concat(parts.SelectMany(other => other.Types)));

    internal bool Contains(ComponentSet other) => other.Types.All(Types.Contains);

    private static IEnumerable<Type> ExpandType(Type type) =>
        typeof(IArchetypeQueryable).IsAssignableFrom(type)
            ? ((IArchetypeQueryable)Activator.CreateInstance(type)!).Components.Types
            : [type];
}
