using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using BraviLor.Api.Multiplayer.ECS.Tags;
using BraviLor.Relay.Common.Oblivion.ECS.Components;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Entities;

namespace OblivionMp.Sdk.Common.Archetypes;

/// <summary>
/// Generated static accessors for the <see cref="DroppedItem"/> archetype.
/// </summary>
[EditorBrowsable(EditorBrowsableState.Never)]
public static class DroppedItemAccessors
{
    public static bool Has(in EntityHandle handle)
        => handle.HasComponent<StackCountComponent>();

    // getters / setters ------------------------------------------------

    public static int GetStackSize(in EntityHandle handle)
        => handle.GetComponent<StackCountComponent>().Count;

    public static void SetStackSize(in EntityHandle handle, int value)
        => handle.Write<StackCountComponent, int>(StackCountComponent.Fields.Count, value);

    public static bool TryGetStackSize(in EntityHandle handle, out int value)
    {
        if (handle.TryGetComponent<StackCountComponent>(out var component))
        {
            value = component.Count;
            return true;
        }

        value = default;
        return false;
    }

    /// <summary>Component set for the archetype (root components + subarchetype components).</summary>
    public static BraviLor.SDK.Archetypes.ComponentSet Components { get; } = BraviLor.SDK.Archetypes.ComponentSet.Archetype(true, BraviLor.SDK.Archetypes.ComponentSet.Of<StackCountComponent>(), OblivionMp.Sdk.Common.Archetypes.Mixins.TransformAccessors.Components, OblivionMp.Sdk.Common.Archetypes.Mixins.RefIdMixinAccessors.Components, OblivionMp.Sdk.Common.Archetypes.Mixins.BaseIdMixinAccessors.Components, OblivionMp.Sdk.Common.Archetypes.Mixins.ItemExtraDataAccessors.Components, OblivionMp.Sdk.Common.Archetypes.Mixins.PresenceAccessors.Components, OblivionMp.Sdk.Common.Archetypes.Mixins.SeedOriginAccessors.Components, OblivionMp.Sdk.Common.Archetypes.Mixins.ParentCellAccessors.Components);
}

[EditorBrowsable(EditorBrowsableState.Never)]
internal static class DroppedItemTags
{
    [ModuleInitializer]
    public static void Register() => BraviLor.SDK.Archetypes.ArchetypeRegistry.Tag(typeof(DroppedItem), typeof(AllowOwnershipTransferOnScopeEnterTag), typeof(AllowOwnershipTransferOnScopeLeaveTag));
}

[EditorBrowsable(EditorBrowsableState.Never)]
internal static class DroppedItemDeclared
{
    [ModuleInitializer]
    public static void Register() => BraviLor.SDK.Archetypes.ArchetypeRegistry.Declare(typeof(DroppedItem));
}
