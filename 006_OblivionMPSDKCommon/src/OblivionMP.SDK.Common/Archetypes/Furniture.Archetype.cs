/*
 * Wraps one entity handle as a Furniture view whose properties read and write the RefIdMixin,
 * BaseIdMixin, Transform and Presence components through their static accessor classes. The
 * component set from FurnitureAccessors identifies the archetype both for queries and for create
 * and delete observers. The tag attributes mark the archetype for ownership transfer when an
 * entity enters or leaves scope.
 */
namespace OblivionMp.Sdk.Common.Archetypes
{
    using global::BraviLor.Sdk;
    using global::OblivionMp.Sdk.Common.Archetypes.Mixins;

    using global::System.ComponentModel;
    using global::System.Runtime.CompilerServices;

    /// <summary>Marks an Archetype type, representing an entity configuration.</summary>
    [BraviLor.SDK.Attributes.ArchetypeAttribute]
    [BraviLor.SDK.Attributes.TagAttribute(typeof(BraviLor.Api.Multiplayer.ECS.Tags.AllowOwnershipTransferOnScopeEnterTag))]
    [BraviLor.SDK.Attributes.TagAttribute(typeof(BraviLor.Api.Multiplayer.ECS.Tags.AllowOwnershipTransferOnScopeLeaveTag))]
    [BraviLor.SDK.Attributes.IncludeAttribute(typeof(RefIdMixin), "")]
    [BraviLor.SDK.Attributes.IncludeAttribute(typeof(BaseIdMixin), "")]
    [BraviLor.SDK.Attributes.IncludeAttribute(typeof(Transform), "")]
    [BraviLor.SDK.Attributes.IncludeAttribute(typeof(Presence), "")]
    public readonly struct Furniture : BraviLor.SDK.Archetypes.IArchetype, BraviLor.SDK.Archetypes.IArchetypeQueryable, BraviLor.SDK.Archetypes.IEntityShape
    {
      /// <summary>
      /// The only state the struct holds; each property passes it by in to a static accessor, so
      /// component values live with the entity rather than in this struct.
      /// </summary>
      private readonly BraviLor.SDK.Entities.EntityHandle _handle;
      [EditorBrowsable(EditorBrowsableState.Never)]
      public Furniture(BraviLor.SDK.Entities.EntityHandle handle) { _handle = handle; }
      /// <summary>
      /// The init accessor lets query code build instances through the interface with an object
      /// initializer instead of the constructor.
      /// </summary>
      BraviLor.SDK.Entities.EntityHandle global::BraviLor.SDK.Archetypes.IArchetypeQueryable.Handle { get => _handle; init => _handle = value; }
      BraviLor.SDK.Entities.EntityHandle global::BraviLor.SDK.Archetypes.IEntityShape.Handle { get => _handle; }
      
      /// <summary>
      /// The same set is passed to both Observe methods, so queries and create or delete
      /// notifications select entities by one shared component set.
      /// </summary>
      BraviLor.SDK.Archetypes.ComponentSet global::BraviLor.SDK.Archetypes.IArchetypeQueryable.Components => FurnitureAccessors.Components;
      
      /// <summary>Ensures the archetype instance is preserved for the duration of the handler invocation.</summary>
      /// <remarks>Archetype handlers can opt out of automatic cleanup by calling this method. This allows the instance to be stored for later use.</remarks>
      public Furniture Keep() { return this; }
      
      /// <summary>Reference ID</summary>
      public uint RefId
      {
        // The setter is allowed on a readonly struct because it writes through the handle and
        // never assigns the struct's own field.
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
        // Position and Rotation both come from the Transform component's accessor class.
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
      /// Registers the handler under this archetype's component set rather than under a single
      /// entity.
      /// </summary>
      [EditorBrowsable(EditorBrowsableState.Never)]
      public static void ObserveCreated(BraviLor.SDK.Archetypes.EntityHandler handler) => BraviLor.SDK.Archetypes.CreateHandlerRegistry.Observe(FurnitureAccessors.Components, handler);
      [EditorBrowsable(EditorBrowsableState.Never)]
      public static void ObserveDeleted(BraviLor.SDK.Archetypes.EntityHandler handler) => BraviLor.SDK.Archetypes.DeleteHandlerRegistry.Observe(FurnitureAccessors.Components, handler);
    }
}
