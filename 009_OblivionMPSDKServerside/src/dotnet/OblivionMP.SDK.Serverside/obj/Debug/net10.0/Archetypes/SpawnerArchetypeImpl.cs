/*
 * Views an entity handle as a spawner built from six mixins: reference and base ids, a transform,
 * a parent cell, a level and spawner state. Each property forwards its getter and setter to the
 * matching mixin's accessor class, with the handle passed by reference, so copies of the struct
 * share one entity. The spawner-state members are hidden from editor browsing. The cached
 * SpawnerAccessors.Components set drives both query matching and the create and delete observer
 * registries.
 */
namespace OblivionMP.SDK.Serverside.Archetypes;
using global::System;
using global::System.Collections.Generic;
using global::System.ComponentModel;
using global::System.Numerics;
using global::System.Runtime.CompilerServices;
using global::BraviLor.Api;
using global::BraviLor.Api.Idents;
using global::BraviLor.Api.Multiplayer;
using global::BraviLor.Native;
using global::BraviLor.Native.Container;
using global::BraviLor.Relay.Common.Oblivion;
using global::BraviLor.Relay.Common.Oblivion.ECS;
using global::BraviLor.Relay.Common.Oblivion.ECS.Components;
using global::BraviLor.Relay.Common.Oblivion.ECS.Values;
using global::BraviLor.Relay.Server.Sdk;
using global::BraviLor.SDK;
using global::BraviLor.SDK.Archetypes;
using global::BraviLor.SDK.Entities;
using global::BraviLor.SDK.Server;
using global::OblivionMP.SDK.Common;
using global::OblivionMP.SDK.Common.Archetypes.Mixins;

/// <summary>
/// Serverside view over a handle known to match the 'Spawner' archetype,
/// created via its generated <c>Create</c>.
/// </summary>
[global::BraviLor.SDK.Attributes.ArchetypeAttribute(Networked = false)]
[global::BraviLor.SDK.Attributes.IncludeAttribute(typeof(global::OblivionMP.SDK.Common.Archetypes.Mixins.RefIdMixin), "")]
[global::BraviLor.SDK.Attributes.IncludeAttribute(typeof(global::OblivionMP.SDK.Common.Archetypes.Mixins.BaseIdMixin), "")]
[global::BraviLor.SDK.Attributes.IncludeAttribute(typeof(global::OblivionMP.SDK.Common.Archetypes.Mixins.Transform), "")]
[global::BraviLor.SDK.Attributes.IncludeAttribute(typeof(global::OblivionMP.SDK.Common.Archetypes.Mixins.ParentCell), "ParentCell")]
[global::BraviLor.SDK.Attributes.IncludeAttribute(typeof(global::OblivionMP.SDK.Common.Archetypes.Mixins.LevelMixin), "")]
[global::BraviLor.SDK.Attributes.IncludeAttribute(typeof(global::OblivionMP.SDK.Common.Archetypes.Mixins.SpawnerState), "")]
public readonly struct Spawner : IArchetype, IArchetypeQueryable
{
    /// <summary>
    /// This is the only stored state. Setters cannot reassign it in this readonly struct, so each
    /// write goes to the entity the handle names.
    /// </summary>
    private readonly EntityHandle _handle;

    [EditorBrowsable(EditorBrowsableState.Never)]
    public Spawner(EntityHandle handle) => _handle = handle;
    /// <summary>
    /// Both Handle implementations return this field; init allows the handle to be set in an object
    /// initializer.
    /// </summary>
    EntityHandle IArchetypeQueryable.Handle { get => _handle; init => _handle = value; }
    EntityHandle IEntityShape.Handle => _handle;
    ComponentSet IArchetypeQueryable.Components => SpawnerAccessors.Components;

    /// <summary>
    /// Returns a copy holding the same handle, which views the same entity.
    /// </summary>
    public Spawner Keep() => this;

    public uint RefId
    {
        get => global::OblivionMP.SDK.Common.Archetypes.Mixins.RefIdMixinAccessors.GetRefId(in _handle);
        set => global::OblivionMP.SDK.Common.Archetypes.Mixins.RefIdMixinAccessors.SetRefId(in _handle, value);
    }

    /// <summary>
    /// BaseId is a NetworkFormId while RefId is a plain uint; the two come from separate mixins.
    /// </summary>
    public NetworkFormId BaseId
    {
        get => global::OblivionMP.SDK.Common.Archetypes.Mixins.BaseIdMixinAccessors.GetBaseId(in _handle);
        set => global::OblivionMP.SDK.Common.Archetypes.Mixins.BaseIdMixinAccessors.SetBaseId(in _handle, value);
    }

    public Vector3 Position
    {
        get => global::OblivionMP.SDK.Common.Archetypes.Mixins.TransformAccessors.GetPosition(in _handle);
        set => global::OblivionMP.SDK.Common.Archetypes.Mixins.TransformAccessors.SetPosition(in _handle, value);
    }

    /// <summary>
    /// Rotation is a single float stored beside Position in the Transform mixin.
    /// </summary>
    public float Rotation
    {
        get => global::OblivionMP.SDK.Common.Archetypes.Mixins.TransformAccessors.GetRotation(in _handle);
        set => global::OblivionMP.SDK.Common.Archetypes.Mixins.TransformAccessors.SetRotation(in _handle, value);
    }

    /// <summary>
    /// The ParentCell mixin is included with the prefix ParentCell. Its Kind, X and Y accessors
    /// appear here as ParentCellKind, ParentCellX and ParentCellY, matching that prefix.
    /// </summary>
    public ParentCellKind ParentCellKind
    {
        get => global::OblivionMP.SDK.Common.Archetypes.Mixins.ParentCellAccessors.GetKind(in _handle);
        set => global::OblivionMP.SDK.Common.Archetypes.Mixins.ParentCellAccessors.SetKind(in _handle, value);
    }

    public int ParentCellX
    {
        get => global::OblivionMP.SDK.Common.Archetypes.Mixins.ParentCellAccessors.GetX(in _handle);
        set => global::OblivionMP.SDK.Common.Archetypes.Mixins.ParentCellAccessors.SetX(in _handle, value);
    }

    public int ParentCellY
    {
        get => global::OblivionMP.SDK.Common.Archetypes.Mixins.ParentCellAccessors.GetY(in _handle);
        set => global::OblivionMP.SDK.Common.Archetypes.Mixins.ParentCellAccessors.SetY(in _handle, value);
    }

    /// <summary>
    /// Level is a ushort here, unlike the int Level of the NpcTemplate view.
    /// </summary>
    public ushort Level
    {
        get => global::OblivionMP.SDK.Common.Archetypes.Mixins.LevelMixinAccessors.GetLevel(in _handle);
        set => global::OblivionMP.SDK.Common.Archetypes.Mixins.LevelMixinAccessors.SetLevel(in _handle, value);
    }

    /// <summary>
    /// This member and the next two come from SpawnerState. They are hidden from editor browsing,
    /// yet still public and settable.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public AreaId Area
    {
        get => global::OblivionMP.SDK.Common.Archetypes.Mixins.SpawnerStateAccessors.GetArea(in _handle);
        set => global::OblivionMP.SDK.Common.Archetypes.Mixins.SpawnerStateAccessors.SetArea(in _handle, value);
    }

    /// <summary>
    /// LevelOffset is a signed int, so it can hold negative offsets, unlike the unsigned Level.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public int LevelOffset
    {
        get => global::OblivionMP.SDK.Common.Archetypes.Mixins.SpawnerStateAccessors.GetLevelOffset(in _handle);
        set => global::OblivionMP.SDK.Common.Archetypes.Mixins.SpawnerStateAccessors.SetLevelOffset(in _handle, value);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public SpawnState State
    {
        get => global::OblivionMP.SDK.Common.Archetypes.Mixins.SpawnerStateAccessors.GetState(in _handle);
        set => global::OblivionMP.SDK.Common.Archetypes.Mixins.SpawnerStateAccessors.SetState(in _handle, value);
    }

    #region
    /// <summary>
    /// Registers handler against the cached SpawnerAccessors.Components set, the same set this view
    /// reports as its Components.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveCreated(EntityHandler handler)
        => CreateHandlerRegistry.Observe(SpawnerAccessors.Components, handler);

    /// <summary>
    /// Delete observers are keyed by that same component set.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveDeleted(EntityHandler handler)
        => DeleteHandlerRegistry.Observe(SpawnerAccessors.Components, handler);
    #endregion
}
