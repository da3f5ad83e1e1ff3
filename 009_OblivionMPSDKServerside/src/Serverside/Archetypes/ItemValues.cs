/*
 * Presents a non-networked item values entity as a typed struct over an entity handle, with its
 * Id, SoulSize, Value and Quality each bound by an Include attribute to a member of
 * ItemValuesMixin. The component set used for queries comes from ItemValuesMixin alone. A module
 * initializer declares the type to ArchetypeRegistry when the module loads.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Entities;
using Attributes = BraviLor.SDK.Attributes;

namespace OblivionMp.Sdk.Serverside.Archetypes;

/// <summary>
/// Archetype "ItemValues".
/// Members: Id, SoulSize, Value, Quality.
/// </summary>
[Attributes.Archetype(Networked = false)]
[Attributes.Include(typeof(OblivionMp.Sdk.Common.Archetypes.Mixins.ItemValuesMixin))]
public readonly partial struct ItemValues : IArchetype, IArchetypeQueryable
{
    /// <summary>
    /// This handle is the only state, so copies of the struct share it.
    /// </summary>
    private readonly EntityHandle _handle;

    /// <summary>
    /// Hidden from editor completion. It stores the handle as given, with no check on the entity's
    /// components.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public ItemValues(EntityHandle handle) {
        _handle = handle;
    }

    /// <summary>
    /// The handle can be set only during initialisation, and only through IArchetypeQueryable.
    /// </summary>
    EntityHandle IArchetypeQueryable.Handle {
        get => _handle;
        init => _handle = value;
    }

    /// <summary>
    /// Every instance reports the same static set from ItemValuesAccessors.
    /// </summary>
    ComponentSet IArchetypeQueryable.Components => ItemValuesAccessors.Components;

    /// <inheritdoc cref="IArchetype.Keep"/>
    [Attributes.Generated.Returns]
    public new partial ItemValues Keep();


    [Attributes.Include(typeof(OblivionMp.Sdk.Common.Archetypes.Mixins.ItemValuesMixin), "Id")]
    public partial BraviLor.Relay.Common.Oblivion.FormId Id { [Attributes.Generated.Returns] get; [Attributes.Generated.Changes] set; }


    [Attributes.Include(typeof(OblivionMp.Sdk.Common.Archetypes.Mixins.ItemValuesMixin), "SoulSize")]
    public partial BraviLor.Relay.Common.Oblivion.ECS.Values.SoulLevel SoulSize { [Attributes.Generated.Returns] get; [Attributes.Generated.Changes] set; }


    /// <summary>
    /// Value is a ushort, so it holds 0 to 65535.
    /// </summary>
    [Attributes.Include(typeof(OblivionMp.Sdk.Common.Archetypes.Mixins.ItemValuesMixin), "Value")]
    public partial ushort Value { [Attributes.Generated.Returns] get; [Attributes.Generated.Changes] set; }


    /// <summary>
    /// Quality is read and assigned as one FlagContainer of ItemQualityFlag values.
    /// </summary>
    [Attributes.Include(typeof(OblivionMp.Sdk.Common.Archetypes.Mixins.ItemValuesMixin), "Quality")]
    public partial Pie.Flags.Runtime.Container.FlagContainer<BraviLor.Relay.Common.Oblivion.ECS.Values.ItemQualityFlag> Quality { [Attributes.Generated.Returns] get; [Attributes.Generated.Changes] set; }

    /// <summary>Registers a callback that runs every time a <see cref="ItemValues"/> entity is created.</summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveCreated(EntityHandler handler) =>
        CreateHandlerRegistry.Observe(ItemValuesAccessors.Components, handler);

    /// <summary>Registers a callback that runs every time a <see cref="ItemValues"/> entity is deleted.</summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveDeleted(EntityHandler handler) =>
        DeleteHandlerRegistry.Observe(ItemValuesAccessors.Components, handler);
}

/// <summary>Shared per-component metadata for <see cref="ItemValues"/>.</summary>
[EditorBrowsable(EditorBrowsableState.Never)]
public static class ItemValuesAccessors
{
    /// <summary>
    /// A set built from a single mixin, created once on first use of the class. networked: false
    /// mirrors the archetype attribute.
    /// </summary>
    public static ComponentSet Components { get; } = ComponentSet.Archetype(networked: false,
        OblivionMp.Sdk.Common.Archetypes.Mixins.ItemValuesMixinAccessors.Components);
}

/// <summary>Registers <see cref="ItemValues"/> in the archetype registry at static initialisation.</summary>
[EditorBrowsable(EditorBrowsableState.Never)]
internal static class ItemValuesDeclared
{
    /// <summary>
    /// Runs when the module loads, so ArchetypeRegistry has ItemValues before any other code in the
    /// module is accessed.
    /// </summary>
    [ModuleInitializer]
    public static void Register() => ArchetypeRegistry.Declare(typeof(ItemValues));
}
