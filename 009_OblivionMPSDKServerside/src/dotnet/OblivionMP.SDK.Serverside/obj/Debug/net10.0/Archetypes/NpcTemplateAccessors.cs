namespace OblivionMP.SDK.Serverside.Archetypes;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using BraviLor.SDK.Archetypes;

/// <summary>
/// Fast-lane access helpers for components of the 'NpcTemplate' archetype.
/// </summary>
[EditorBrowsable(EditorBrowsableState.Never)]
public static class NpcTemplateAccessors
{
    /// <summary>
    /// The composed component set. A cached instance — treat as read-only.
    /// </summary>
    public static ComponentSet Components { get; } = ComponentSet.Archetype(
        networked: false,
        OblivionMP.SDK.Common.Archetypes.Mixins.NpcTemplateMixinAccessors.Components
    );
}

/// <summary>Module initializer keeping the declared archetype type live under trimming.</summary>
[EditorBrowsable(EditorBrowsableState.Never)]
internal static class NpcTemplateDeclared
{
    [ModuleInitializer]
    public static void Register() => ArchetypeRegistry.Declare(typeof(NpcTemplate));
}
