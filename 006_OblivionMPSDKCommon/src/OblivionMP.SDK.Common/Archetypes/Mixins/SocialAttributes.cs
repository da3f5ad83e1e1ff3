/*
 * Gives typed access to a per-entity dictionary that maps byte keys to float values and lives in
 * SocialAttributesComponent. A SocialAttributes value holds only an EntityHandle. Every
 * whole-dictionary or per-key read, write and query passes that handle to the matching static
 * method on SocialAttributesAccessors, so every copy of the struct acts on the same entity's data.
 * The nested Field class supplies descriptors for the whole component and for the Attribute
 * collection. ObserveCreated and ObserveDeleted register handlers against the same component set
 * that queries receive.
 */
using System.ComponentModel;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Archetypes.Access;
using BraviLor.SDK.Attributes;
using BraviLor.SDK.Attributes.Generated;
using BraviLor.SDK.Entities;
using BraviLor.Native.Container;
using OblivionMP.SDK.Common.Archetypes;
using BraviLor.Relay.Common.Oblivion.ECS.Components;
using BraviLor.Relay.Common.Oblivion.ECS.Values;
namespace OblivionMP.SDK.Common.Archetypes.Mixins;
[BraviLor.SDK.Attributes.ArchetypeMixin(BraviLor.SDK.Attributes.Replication.ToGameOnly)]
[BraviLor.SDK.Attributes.ExplicitComponent(typeof(BraviLor.Relay.Common.Oblivion.ECS.Components.SocialAttributesComponent))]
[BraviLor.SDK.Attributes.ExplicitCollection("Attribute")]
public readonly struct SocialAttributes : BraviLor.SDK.Archetypes.IArchetypeMixin, BraviLor.SDK.Archetypes.IArchetypeQueryable, BraviLor.SDK.Archetypes.IEntityShape
{
    /// <summary>
    /// The struct's only state. It is readonly, so after construction it can be set only through
    /// the init accessor on IArchetypeQueryable.Handle.
    /// </summary>
    private readonly BraviLor.SDK.Entities.EntityHandle _handle;
    /// <summary>
    /// Hidden from editor completion but still public; the caller passes the handle of the entity
    /// whose component this view reads and writes.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public SocialAttributes(BraviLor.SDK.Entities.EntityHandle handle)
    {
        _handle = handle;
    }
    /// <summary>
    /// The init accessor lets an object initializer set the handle through the interface. Both
    /// interface Handle properties return this one field, so the two views cannot disagree.
    /// </summary>
    BraviLor.SDK.Entities.EntityHandle BraviLor.SDK.Archetypes.IArchetypeQueryable.Handle { get => _handle; init => _handle = value; }
    BraviLor.SDK.Entities.EntityHandle BraviLor.SDK.Archetypes.IEntityShape.Handle => _handle;
    /// <summary>
    /// The same ComponentSet that ObserveCreated and ObserveDeleted register with, so a query and
    /// its handlers are keyed by one set of components.
    /// </summary>
    BraviLor.SDK.Archetypes.ComponentSet BraviLor.SDK.Archetypes.IArchetypeQueryable.Components => SocialAttributesAccessors.Components;
    /// <summary>
    /// Returns a copy of the struct; the copy carries the same handle, so writes made through it
    /// reach the same entity.
    /// </summary>
    public SocialAttributes Keep() => this;
    /// <summary>
    /// Reads the whole dictionary as a ReadOnly view; the overload taking a key returns a single
    /// float instead.
    /// </summary>
    public BraviLor.Native.Container.NativeDictionary<byte,float,BraviLor.Native.Container.ByteHash>.ReadOnly GetAttribute()
                => global::OblivionMP.SDK.Common.Archetypes.Mixins.SocialAttributesAccessors.GetAttribute(in _handle);
    /// <summary>
    /// Each member that mutates the dictionary carries a Changes tag naming Field.Attribute. The
    /// reading members carry none: both getters, the two Contains checks, TryGetAttributeValue and
    /// AttributeCount. Keep that split when adding members.
    /// </summary>
    [BraviLor.SDK.Attributes.Generated.Changes("SocialAttributes.Field.Attribute")]
            public void SetAttribute(in BraviLor.Native.Container.NativeDictionary<byte,float,BraviLor.Native.Container.ByteHash> value)
                => global::OblivionMP.SDK.Common.Archetypes.Mixins.SocialAttributesAccessors.SetAttribute(in _handle, in value);
    /// <summary>
    /// The key is passed by readonly reference and handed on unchanged; no check on the key happens
    /// in this struct.
    /// </summary>
    public float GetAttribute(in byte key)
                => global::OblivionMP.SDK.Common.Archetypes.Mixins.SocialAttributesAccessors.GetAttribute(in _handle, in key);
    [BraviLor.SDK.Attributes.Generated.Changes("SocialAttributes.Field.Attribute")]
            public void SetAttribute(in byte key, in float value)
                => global::OblivionMP.SDK.Common.Archetypes.Mixins.SocialAttributesAccessors.SetAttribute(in _handle, in key, in value);
    public bool ContainsAttributeKey(in byte key)
                => global::OblivionMP.SDK.Common.Archetypes.Mixins.SocialAttributesAccessors.ContainsAttributeKey(in _handle, in key);
    /// <summary>
    /// Matches on both key and value, unlike ContainsAttributeKey, which takes only the key.
    /// </summary>
    public bool ContainsAttribute(in byte key, in float value)
                => global::OblivionMP.SDK.Common.Archetypes.Mixins.SocialAttributesAccessors.ContainsAttribute(in _handle, in key, in value);
    /// <summary>
    /// The bool result and the out value both come straight from the accessor call.
    /// </summary>
    public bool TryGetAttributeValue(in byte key, out float value)
                => global::OblivionMP.SDK.Common.Archetypes.Mixins.SocialAttributesAccessors.TryGetAttributeValue(in _handle, in key, out value);
    /// <summary>
    /// Returns the accessor's bool, unlike SetAttribute(key, value), which returns nothing.
    /// </summary>
    [BraviLor.SDK.Attributes.Generated.Changes("SocialAttributes.Field.Attribute")]
            public bool AddAttribute(in byte key, in float value)
                => global::OblivionMP.SDK.Common.Archetypes.Mixins.SocialAttributesAccessors.AddAttribute(in _handle, in key, in value);
    [BraviLor.SDK.Attributes.Generated.Changes("SocialAttributes.Field.Attribute")]
            public void ClearAttribute()
                => global::OblivionMP.SDK.Common.Archetypes.Mixins.SocialAttributesAccessors.ClearAttribute(in _handle);
    [BraviLor.SDK.Attributes.Generated.Changes("SocialAttributes.Field.Attribute")]
              public bool RemoveAttribute(in byte key)
                => global::OblivionMP.SDK.Common.Archetypes.Mixins.SocialAttributesAccessors.RemoveAttribute(in _handle, in key);
    /// <summary>
    /// Fetched through the accessor on every read; the struct caches no count.
    /// </summary>
    public int AttributeCount
                => global::OblivionMP.SDK.Common.Archetypes.Mixins.SocialAttributesAccessors.AttributeCount(in _handle);
    /// <summary>
    /// ObserveCreated and ObserveDeleted use separate registries but key both by the same
    /// Components set.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveCreated(BraviLor.SDK.Archetypes.EntityHandler handler)
        => BraviLor.SDK.Archetypes.CreateHandlerRegistry.Observe(SocialAttributesAccessors.Components, handler);
    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveDeleted(BraviLor.SDK.Archetypes.EntityHandler handler)
        => BraviLor.SDK.Archetypes.DeleteHandlerRegistry.Observe(SocialAttributesAccessors.Components, handler);
    public static class Field
    {
        /// <summary>
        /// Static property initializers run once per type. All describes the mixin as a whole over
        /// SocialAttributesComponent.
        /// </summary>
        public static BraviLor.SDK.Archetypes.Access.Shape<global::OblivionMP.SDK.Common.Archetypes.Mixins.SocialAttributes> All { get; } = BraviLor.SDK.Archetypes.Access.Shape.Of<global::OblivionMP.SDK.Common.Archetypes.Mixins.SocialAttributes, BraviLor.Relay.Common.Oblivion.ECS.Components.SocialAttributesComponent>();
        /// <summary>
        /// Binds the collection to SocialAttributesComponent.Fields.Attribute with a
        /// NativeDictionary as storage. It also supplies a lambda that builds a
        /// SocialAttributesAttribute wrapper from an entity handle passed by readonly reference.
        /// </summary>
        public static BraviLor.SDK.Archetypes.Access.Collection<global::OblivionMP.SDK.Common.Archetypes.Mixins.SocialAttributes, SocialAttributesAttribute> Attribute { get; } = BraviLor.SDK.Archetypes.Access.Collection.Of<global::OblivionMP.SDK.Common.Archetypes.Mixins.SocialAttributes, BraviLor.Relay.Common.Oblivion.ECS.Components.SocialAttributesComponent, BraviLor.Native.Container.NativeDictionary<byte,float,BraviLor.Native.Container.ByteHash>, SocialAttributesAttribute>(BraviLor.Relay.Common.Oblivion.ECS.Components.SocialAttributesComponent.Fields.Attribute, new BraviLor.SDK.Archetypes.Access.CollectionAccess<SocialAttributesAttribute>((in BraviLor.SDK.Entities.EntityHandle handle) => new SocialAttributesAttribute(in handle)));
    }
}
