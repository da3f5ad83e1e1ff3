namespace OblivionMP.SDK.Serverside.Archetypes;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using BraviLor.SDK.Archetypes;

/// <summary>
/// Fast-lane access helpers for components of the 'LeveledListTemplate' archetype.
/// </summary>
[EditorBrowsable(EditorBrowsableState.Never)]
public static class LeveledListTemplateAccessors
{
    /// <summary>
    /// The composed component set. A cached instance — treat as read-only.
    /// </summary>
    public static ComponentSet Components { get; } = ComponentSet.Archetype(
        networked: false,
        OblivionMP.SDK.Common.Archetypes.Mixins.LeveledListTemplateMixinAccessors.Components
    );
}

/// <summary>Module initializer keeping the declared archetype type live under trimming.</summary>
[EditorBrowsable(EditorBrowsableState.Never)]
internal static class LeveledListTemplateDeclared
{
    [ModuleInitializer]
    public static void Register() => ArchetypeRegistry.Declare(typeof(LeveledListTemplate));
}
