/*
 * Gives typed access to an ordered list of SpokenTopicEntry values held in an entity's
 * SpokenTopicsComponent. The struct stores only an EntityHandle and forwards each whole-list,
 * indexed and value-based operation to SpokenTopicsAccessors with that handle, so copies act on
 * the same list. Members that mutate the list carry a Changes tag naming Field.Topics; members
 * that only read carry none. The type is also marked as extending the core Player archetype under
 * the name Spoken. Field supplies descriptors for the component and the Topics collection, and the
 * Observe methods register handlers on the component set used by queries.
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
[BraviLor.SDK.Attributes.Extends(typeof(BraviLor.SDK.Archetypes.Core.Player), "Spoken")]
[BraviLor.SDK.Attributes.ExplicitComponent(typeof(BraviLor.Relay.Common.Oblivion.ECS.Components.SpokenTopicsComponent))]
[BraviLor.SDK.Attributes.ExplicitCollection("Topics")]
public readonly struct SpokenTopics : BraviLor.SDK.Archetypes.IArchetypeMixin, BraviLor.SDK.Archetypes.IArchetypeQueryable, BraviLor.SDK.Archetypes.IEntityShape
{
    /// <summary>
    /// The struct's only state; every member below passes it to the accessors.
    /// </summary>
    private readonly BraviLor.SDK.Entities.EntityHandle _handle;
    /// <summary>
    /// Hidden from completion but public; the handle chooses whose topic list this view covers.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public SpokenTopics(BraviLor.SDK.Entities.EntityHandle handle)
    {
        _handle = handle;
    }
    /// <summary>
    /// Both interface Handle views return this one field; init allows setting it through
    /// IArchetypeQueryable.
    /// </summary>
    BraviLor.SDK.Entities.EntityHandle BraviLor.SDK.Archetypes.IArchetypeQueryable.Handle { get => _handle; init => _handle = value; }
    BraviLor.SDK.Entities.EntityHandle BraviLor.SDK.Archetypes.IEntityShape.Handle => _handle;
    /// <summary>
    /// Shared with ObserveCreated and ObserveDeleted, so queries and handlers match the same
    /// components.
    /// </summary>
    BraviLor.SDK.Archetypes.ComponentSet BraviLor.SDK.Archetypes.IArchetypeQueryable.Components => SpokenTopicsAccessors.Components;
    /// <summary>
    /// Returns a copy with the same handle, so it reaches the same list.
    /// </summary>
    public SpokenTopics Keep() => this;
    /// <summary>
    /// Returns the whole list as a ReadOnly view; GetTopics(int) below returns one entry instead.
    /// </summary>
    public BraviLor.Native.Container.NativeList<BraviLor.Relay.Common.Oblivion.ECS.Values.SpokenTopicEntry>.ReadOnly GetTopics()
                => global::OblivionMP.SDK.Common.Archetypes.Mixins.SpokenTopicsAccessors.GetTopics(in _handle);
    [BraviLor.SDK.Attributes.Generated.Changes("SpokenTopics.Field.Topics")]
            public void SetTopics(in BraviLor.Native.Container.NativeList<BraviLor.Relay.Common.Oblivion.ECS.Values.SpokenTopicEntry> value)
                => global::OblivionMP.SDK.Common.Archetypes.Mixins.SpokenTopicsAccessors.SetTopics(in _handle, in value);
    /// <summary>
    /// Indexes are plain ints forwarded as is. Any bounds rule for the indexed members lives in
    /// SpokenTopicsAccessors, not in this struct.
    /// </summary>
    public BraviLor.Relay.Common.Oblivion.ECS.Values.SpokenTopicEntry GetTopics(int index)
                => global::OblivionMP.SDK.Common.Archetypes.Mixins.SpokenTopicsAccessors.GetTopics(in _handle, index);
    [BraviLor.SDK.Attributes.Generated.Changes("SpokenTopics.Field.Topics")]
            public void SetTopics(int index, in BraviLor.Relay.Common.Oblivion.ECS.Values.SpokenTopicEntry value)
                => global::OblivionMP.SDK.Common.Archetypes.Mixins.SpokenTopicsAccessors.SetTopics(in _handle, index, in value);
    /// <summary>
    /// Looks an entry up by value, not by index, and carries no Changes tag because it only reads.
    /// </summary>
    public bool ContainsTopics(in BraviLor.Relay.Common.Oblivion.ECS.Values.SpokenTopicEntry value)
                => global::OblivionMP.SDK.Common.Archetypes.Mixins.SpokenTopicsAccessors.ContainsTopics(in _handle, in value);
    /// <summary>
    /// Appends and returns nothing, unlike AddAttribute on SocialAttributes, which returns a bool.
    /// </summary>
    [BraviLor.SDK.Attributes.Generated.Changes("SpokenTopics.Field.Topics")]
            public void AddTopics(in BraviLor.Relay.Common.Oblivion.ECS.Values.SpokenTopicEntry value)
                => global::OblivionMP.SDK.Common.Archetypes.Mixins.SpokenTopicsAccessors.AddTopics(in _handle, in value);
    /// <summary>
    /// Takes the position first, then the entry to place there.
    /// </summary>
    [BraviLor.SDK.Attributes.Generated.Changes("SpokenTopics.Field.Topics")]
            public void InsertTopics(int index, in BraviLor.Relay.Common.Oblivion.ECS.Values.SpokenTopicEntry value)
                => global::OblivionMP.SDK.Common.Archetypes.Mixins.SpokenTopicsAccessors.InsertTopics(in _handle, index, in value);
    /// <summary>
    /// Returns the SpokenTopicEntry that the accessor gives back, not void.
    /// </summary>
    [BraviLor.SDK.Attributes.Generated.Changes("SpokenTopics.Field.Topics")]
              public BraviLor.Relay.Common.Oblivion.ECS.Values.SpokenTopicEntry RemoveAtTopics(int index)
                => global::OblivionMP.SDK.Common.Archetypes.Mixins.SpokenTopicsAccessors.RemoveAtTopics(in _handle, index);
    [BraviLor.SDK.Attributes.Generated.Changes("SpokenTopics.Field.Topics")]
            public void ClearTopics()
                => global::OblivionMP.SDK.Common.Archetypes.Mixins.SpokenTopicsAccessors.ClearTopics(in _handle);
    /// <summary>
    /// Fetched through the accessor on each read; the struct caches no count.
    /// </summary>
    public int TopicsCount
                => global::OblivionMP.SDK.Common.Archetypes.Mixins.SpokenTopicsAccessors.TopicsCount(in _handle);
    /// <summary>
    /// Adds the handler to the creation registry under this mixin's component set.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveCreated(BraviLor.SDK.Archetypes.EntityHandler handler)
        => BraviLor.SDK.Archetypes.CreateHandlerRegistry.Observe(SpokenTopicsAccessors.Components, handler);
    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveDeleted(BraviLor.SDK.Archetypes.EntityHandler handler)
        => BraviLor.SDK.Archetypes.DeleteHandlerRegistry.Observe(SpokenTopicsAccessors.Components, handler);
    public static class Field
    {
        public static BraviLor.SDK.Archetypes.Access.Shape<global::OblivionMP.SDK.Common.Archetypes.Mixins.SpokenTopics> All { get; } = BraviLor.SDK.Archetypes.Access.Shape.Of<global::OblivionMP.SDK.Common.Archetypes.Mixins.SpokenTopics, BraviLor.Relay.Common.Oblivion.ECS.Components.SpokenTopicsComponent>();
        /// <summary>
        /// Binds Topics to SpokenTopicsComponent.Fields.Topics with a NativeList of
        /// SpokenTopicEntry as storage. The lambda builds a SpokenTopicsTopics wrapper from a
        /// handle passed by readonly reference.
        /// </summary>
        public static BraviLor.SDK.Archetypes.Access.Collection<global::OblivionMP.SDK.Common.Archetypes.Mixins.SpokenTopics, SpokenTopicsTopics> Topics { get; } = BraviLor.SDK.Archetypes.Access.Collection.Of<global::OblivionMP.SDK.Common.Archetypes.Mixins.SpokenTopics, BraviLor.Relay.Common.Oblivion.ECS.Components.SpokenTopicsComponent, BraviLor.Native.Container.NativeList<BraviLor.Relay.Common.Oblivion.ECS.Values.SpokenTopicEntry>, SpokenTopicsTopics>(BraviLor.Relay.Common.Oblivion.ECS.Components.SpokenTopicsComponent.Fields.Topics, new BraviLor.SDK.Archetypes.Access.CollectionAccess<SpokenTopicsTopics>((in BraviLor.SDK.Entities.EntityHandle handle) => new SpokenTopicsTopics(in handle)));
    }
}
