/*
 * Presents a non-networked spawner entity as a typed struct over an entity handle, gathered from
 * six mixins. It exposes reference and base ids, a position and rotation, the parent cell, a level
 * and spawner-only state. The three SpawnerState members are marked Expose(Ignore = true), so
 * unlike the others they are excluded from exposure. The component set used for queries joins all
 * six mixin sets in the same order as the Include attributes. A module initializer declares the
 * type to ArchetypeRegistry when the module loads.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Numerics;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Entities;
using Attributes = BraviLor.SDK.Attributes;

namespace OblivionMp.Sdk.Serverside.Archetypes;

/// <summary>
/// Archetype "Spawner".
/// Members: RefIdMixin, BaseIdMixin, Transform, ParentCell, LevelMixin, SpawnerState.
/// </summary>
[Attributes.Archetype(Networked = false)]
[Attributes.Include(typeof(OblivionMp.Sdk.Common.Archetypes.Mixins.RefIdMixin))]
[Attributes.Include(typeof(OblivionMp.Sdk.Common.Archetypes.Mixins.BaseIdMixin))]
[Attributes.Include(typeof(OblivionMp.Sdk.Common.Archetypes.Mixins.Transform))]
[Attributes.Include(typeof(OblivionMp.Sdk.Common.Archetypes.Mixins.ParentCell), "ParentCell")]
[Attributes.Include(typeof(OblivionMp.Sdk.Common.Archetypes.Mixins.LevelMixin))]
[Attributes.Include(typeof(OblivionMp.Sdk.Common.Archetypes.Mixins.SpawnerState))]
public readonly partial struct Spawner : IArchetype, IArchetypeQueryable, IEntityShape
{
    /// <summary>
    /// This handle is the only state, and both interface Handle members return it.
    /// </summary>
    private readonly EntityHandle _handle;

    /// <summary>
    /// Hidden from editor completion. It stores the handle without checking the entity's
    /// components.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Spawner(EntityHandle handle) {
        _handle = handle;
    }

    /// <summary>
    /// The init accessor lets the readonly handle be set only during initialisation.
    /// </summary>
    EntityHandle IArchetypeQueryable.Handle {
        get => _handle;
        init => _handle = value;
    }

    /// <summary>
    /// Gives IEntityShape the same handle, read-only.
    /// </summary>
    EntityHandle IEntityShape.Handle => _handle;

    /// <summary>
    /// Every instance returns the one static set from SpawnerAccessors.
    /// </summary>
    ComponentSet IArchetypeQueryable.Components => SpawnerAccessors.Components;

    /// <inheritdoc cref="IArchetype.Keep"/>
    [Attributes.Generated.Returns]
    public new partial Spawner Keep();


    /// <summary>
    /// RefId is a raw uint.
    /// </summary>
    [Attributes.Include(typeof(OblivionMp.Sdk.Common.Archetypes.Mixins.RefIdMixin), "RefId")]
    public partial uint RefId { [Attributes.Generated.Returns] get; [Attributes.Generated.Changes] set; }


    /// <summary>
    /// BaseId is a NetworkFormId, while the template archetypes use FormId for their ids.
    /// </summary>
    [Attributes.Include(typeof(OblivionMp.Sdk.Common.Archetypes.Mixins.BaseIdMixin), "BaseId")]
    public partial BraviLor.Relay.Common.Oblivion.ECS.Values.NetworkFormId BaseId { [Attributes.Generated.Returns] get; [Attributes.Generated.Changes] set; }


    /// <summary>
    /// Position is a System.Numerics Vector3, and Rotation is a single float.
    /// </summary>
    [Attributes.Include(typeof(OblivionMp.Sdk.Common.Archetypes.Mixins.Transform), "Position")]
    public partial Vector3 Position { [Attributes.Generated.Returns] get; [Attributes.Generated.Changes] set; }


    [Attributes.Include(typeof(OblivionMp.Sdk.Common.Archetypes.Mixins.Transform), "Rotation")]
    public partial float Rotation { [Attributes.Generated.Returns] get; [Attributes.Generated.Changes] set; }


    /// <summary>
    /// The ParentCell include carries the "ParentCell" prefix, so the mixin's Kind, X and Y appear
    /// here as ParentCellKind, ParentCellX and ParentCellY.
    /// </summary>
    [Attributes.Include(typeof(OblivionMp.Sdk.Common.Archetypes.Mixins.ParentCell), "Kind")]
    public partial BraviLor.Relay.Common.Oblivion.ECS.Values.ParentCellKind ParentCellKind { [Attributes.Generated.Returns] get; [Attributes.Generated.Changes] set; }


    /// <summary>
    /// The cell coordinates are signed ints, so they can be negative.
    /// </summary>
    [Attributes.Include(typeof(OblivionMp.Sdk.Common.Archetypes.Mixins.ParentCell), "X")]
    public partial int ParentCellX { [Attributes.Generated.Returns] get; [Attributes.Generated.Changes] set; }


    [Attributes.Include(typeof(OblivionMp.Sdk.Common.Archetypes.Mixins.ParentCell), "Y")]
    public partial int ParentCellY { [Attributes.Generated.Returns] get; [Attributes.Generated.Changes] set; }


    /// <summary>
    /// Level is a ushort, so it holds 0 to 65535.
    /// </summary>
    [Attributes.Include(typeof(OblivionMp.Sdk.Common.Archetypes.Mixins.LevelMixin), "Level")]
    public partial ushort Level { [Attributes.Generated.Returns] get; [Attributes.Generated.Changes] set; }


    /// <summary>
    /// Area, LevelOffset and State come from SpawnerState and are each marked Expose(Ignore =
    /// true).
    /// </summary>
    [Attributes.Include(typeof(OblivionMp.Sdk.Common.Archetypes.Mixins.SpawnerState), "Area")]
    [Attributes.Expose(Ignore = true)]
    public partial BraviLor.Api.Idents.AreaId Area { [Attributes.Generated.Returns] get; [Attributes.Generated.Changes] set; }


    /// <summary>
    /// A signed int, so the offset can be negative.
    /// </summary>
    [Attributes.Include(typeof(OblivionMp.Sdk.Common.Archetypes.Mixins.SpawnerState), "LevelOffset")]
    [Attributes.Expose(Ignore = true)]
    public partial int LevelOffset { [Attributes.Generated.Returns] get; [Attributes.Generated.Changes] set; }


    /// <summary>
    /// Holds the spawner's SpawnState value, read and written as one field.
    /// </summary>
    [Attributes.Include(typeof(OblivionMp.Sdk.Common.Archetypes.Mixins.SpawnerState), "State")]
    [Attributes.Expose(Ignore = true)]
    public partial BraviLor.Relay.Common.Oblivion.ECS.Values.SpawnState State { [Attributes.Generated.Returns] get; [Attributes.Generated.Changes] set; }

    /// <summary>Registers a callback that runs every time a <see cref="Spawner"/> entity is created.</summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveCreated(EntityHandler handler) =>
        CreateHandlerRegistry.Observe(SpawnerAccessors.Components, handler);

    /// <summary>Registers a callback that runs every time a <see cref="Spawner"/> entity is deleted.</summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveDeleted(EntityHandler handler) =>
        DeleteHandlerRegistry.Observe(SpawnerAccessors.Components, handler);
}

/// <summary>Shared per-component metadata for <see cref="Spawner"/>.</summary>
[EditorBrowsable(EditorBrowsableState.Never)]
public static class SpawnerAccessors
{
    /// <summary>
    /// Built once on first use of the class. The six sets appear in the same order as the struct's
    /// Include attributes, and networked: false mirrors the archetype attribute.
    /// </summary>
    public static ComponentSet Components { get; } = ComponentSet.Archetype(networked: false,
        OblivionMp.Sdk.Common.Archetypes.Mixins.RefIdMixinAccessors.Components,
        OblivionMp.Sdk.Common.Archetypes.Mixins.BaseIdMixinAccessors.Components,
        OblivionMp.Sdk.Common.Archetypes.Mixins.TransformAccessors.Components,
        OblivionMp.Sdk.Common.Archetypes.Mixins.ParentCellAccessors.Components,
        OblivionMp.Sdk.Common.Archetypes.Mixins.LevelMixinAccessors.Components,
        OblivionMp.Sdk.Common.Archetypes.Mixins.SpawnerStateAccessors.Components);
}

/// <summary>Registers <see cref="Spawner"/> in the archetype registry at static initialisation.</summary>
[EditorBrowsable(EditorBrowsableState.Never)]
internal static class SpawnerDeclared
{
    /// <summary>
    /// The module initializer runs before any other code in the module is accessed, so Spawner is
    /// declared without an explicit call.
    /// </summary>
    [ModuleInitializer]
    public static void Register() => ArchetypeRegistry.Declare(typeof(Spawner));
}
