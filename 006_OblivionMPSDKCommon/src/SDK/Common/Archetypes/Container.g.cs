using System.ComponentModel;
using System.Runtime.CompilerServices;
using BraviLor.Api.Multiplayer.ECS.Tags;
using BraviLor.SDK.Archetypes;

namespace OblivionMp.Sdk.Common.Archetypes;

/// <summary>
/// Generated static accessors for the <see cref="Container"/> archetype.
/// </summary>
[EditorBrowsable(EditorBrowsableState.Never)]
public static class ContainerAccessors
{
    /// <summary>Component set for the archetype (root components + subarchetype components).</summary>
    public static BraviLor.SDK.Archetypes.ComponentSet Components { get; } = BraviLor.SDK.Archetypes.ComponentSet.Archetype(true, OblivionMp.Sdk.Common.Archetypes.Mixins.RefIdMixinAccessors.Components, OblivionMp.Sdk.Common.Archetypes.Mixins.BaseIdMixinAccessors.Components, OblivionMp.Sdk.Common.Archetypes.Mixins.TransformAccessors.Components, OblivionMp.Sdk.Common.Archetypes.Mixins.PresenceAccessors.Components, OblivionMp.Sdk.Common.Archetypes.Mixins.ContainerItemsAccessors.Components);
}

[EditorBrowsable(EditorBrowsableState.Never)]
internal static class ContainerTags
{
    [ModuleInitializer]
    public static void Register() => BraviLor.SDK.Archetypes.ArchetypeRegistry.Tag(typeof(Container), typeof(AllowOwnershipTransferOnScopeEnterTag), typeof(AllowOwnershipTransferOnScopeLeaveTag));
}

[EditorBrowsable(EditorBrowsableState.Never)]
internal static class ContainerDeclared
{
    [ModuleInitializer]
    public static void Register() => BraviLor.SDK.Archetypes.ArchetypeRegistry.Declare(typeof(Container));
}
