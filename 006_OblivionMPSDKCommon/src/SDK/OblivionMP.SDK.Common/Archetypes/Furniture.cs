/*
 * Furniture is a read-only view over one entity handle. Each property forwards to the static
 * accessors of the included mixin or component, so reads and writes go straight to that entity's
 * data. The component set from FurnitureAccessors identifies the archetype both for queries and as
 * the key for create and delete observers.
 */
using System.ComponentModel;
using OblivionMP.SDK.Common.Archetypes.Mixins;
using BraviLor.Api.Multiplayer.ECS.Tags;
using BraviLor.Relay.Common.Oblivion.ECS.Values;
using BraviLor.Relay.Common.Oblivion.ECS.Values.Scripting;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Attributes;
using BraviLor.SDK.Entities;

namespace OblivionMP.SDK.Common.Archetypes;

[Archetype]
[Include(typeof(RefIdMixin))]
[Include(typeof(BaseIdMixin))]
[Include(typeof(Transform))]
[Include(typeof(Presence))]
[Include(typeof(ParentCell))]
[Include(typeof(ScriptPolicy))]
[Tag(typeof(AllowOwnershipTransferOnScopeEnterTag))]
[Tag(typeof(AllowOwnershipTransferOnScopeLeaveTag))]
public readonly partial struct Furniture : IArchetype, IArchetypeQueryable, IEntityShape
{
    /// <summary>
    /// The handle is the struct's only state, so copies of a Furniture all address the same entity.
    /// </summary>
    private readonly BraviLor.SDK.Entities.EntityHandle _handle;
    /// <summary>
    /// The init accessor lets query code fill in the handle through the interface; the IEntityShape
    /// view exposes it read-only.
    /// </summary>
    BraviLor.SDK.Entities.EntityHandle global::BraviLor.SDK.Archetypes.IArchetypeQueryable.Handle { get => _handle; init => _handle = value; }
    BraviLor.SDK.Entities.EntityHandle global::BraviLor.SDK.Archetypes.IEntityShape.Handle { get => _handle; }

    /// <summary>
    /// A shared static set, also used below as the registry key for created and deleted observers.
    /// </summary>
    BraviLor.SDK.Archetypes.ComponentSet global::BraviLor.SDK.Archetypes.IArchetypeQueryable.Components => FurnitureAccessors.Components;

    /// <summary>Ensures the archetype instance is preserved for the duration of the handler invocation.</summary>
    /// <remarks>Archetype handlers can opt out of automatic cleanup by calling this method. This allows the instance to be stored for later use.</remarks>
    public Furniture Keep() { return this; }

    /// <summary>Reference ID</summary>
    public uint RefId
    {
      // Setters work on a readonly struct because they change the entity's stored data, not the
      // struct.
      get => RefIdMixinAccessors.GetRefId(in _handle);
      set => RefIdMixinAccessors.SetRefId(in _handle, value);
    }

    /// <summary>Base Form ID</summary>
    public BraviLor.Relay.Common.Oblivion.ECS.Values.NetworkFormId BaseId
    {
      get => BaseIdMixinAccessors.GetBaseId(in _handle);
      set => BaseIdMixinAccessors.SetBaseId(in _handle, value);
    }

    /// <summary>World position</summary>
    public global::System.Numerics.Vector3 Position
    {
      get => TransformAccessors.GetPosition(in _handle);
      set => TransformAccessors.SetPosition(in _handle, value);
    }

    /// <summary>Z-axis rotation in radians</summary>
    public float Rotation
    {
      get => TransformAccessors.GetRotation(in _handle);
      set => TransformAccessors.SetRotation(in _handle, value);
    }

    /// <summary>Whether object is disabled</summary>
    public bool IsDisabled
    {
      get => PresenceAccessors.GetIsDisabled(in _handle);
      set => PresenceAccessors.SetIsDisabled(in _handle, value);
    }

    /// <summary>
    /// The handler is registered under the same component set that the query interface reports.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveCreated(BraviLor.SDK.Archetypes.EntityHandler handler) => BraviLor.SDK.Archetypes.CreateHandlerRegistry.Observe(FurnitureAccessors.Components, handler);
    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveDeleted(BraviLor.SDK.Archetypes.EntityHandler handler) => BraviLor.SDK.Archetypes.DeleteHandlerRegistry.Observe(FurnitureAccessors.Components, handler);

    /// <summary>
    /// Only wraps an existing handle; nothing here creates or checks an entity.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Furniture(EntityHandle handle)
    {
        _handle = handle;
    }
}
