/*
 * Gives typed access to an entity's JournalComponent, which holds two lists, Quests and
 * CompassTargets. The struct stores only an EntityHandle and forwards every read and write, with
 * that handle passed by in, to the static JournalAccessors class, so the data lives in component
 * storage and every copy of the struct reaches the same entity. The nested Field class builds
 * descriptors for the whole shape and for each list.
 */
using System.ComponentModel;
using BraviLor.Native.Container;
using BraviLor.Relay.Common.Oblivion.ECS.Components;
using BraviLor.Relay.Common.Oblivion.ECS.Values;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Archetypes.Access;
using BraviLor.SDK.Archetypes.Core;
using BraviLor.SDK.Attributes;
using BraviLor.SDK.Attributes.Generated;
using BraviLor.SDK.Entities;

namespace OblivionMP.SDK.Common.Archetypes.Mixins;

/// <summary>
/// The attributes declare the mixin with Replication.Both, tie it to Player through Extends, and
/// name JournalComponent and its two list fields as the component and collections it covers.
/// </summary>
[ArchetypeMixin(Replication.Both)]
[Extends(typeof(Player), "")]
[ExplicitComponent(typeof(JournalComponent))]
[ExplicitCollection(nameof(JournalComponent.Fields.Quests))]
[ExplicitCollection(nameof(JournalComponent.Fields.CompassTargets))]
public readonly struct Journal : IArchetypeMixin, IArchetypeQueryable, IEntityShape
{
    /// <summary>
    /// The only instance state; because it is readonly, it can be set only by the constructor or by
    /// the init accessor of IArchetypeQueryable.Handle.
    /// </summary>
    private readonly EntityHandle _handle;

    [EditorBrowsable(EditorBrowsableState.Never)]
    public Journal(EntityHandle handle)
    {
        _handle = handle;
    }

    EntityHandle IArchetypeQueryable.Handle
    {
        get => _handle;
        init => _handle = value;
    }

    EntityHandle IEntityShape.Handle => _handle;

    /// <summary>
    /// This is the same component set that ObserveCreated and ObserveDeleted use as their registry
    /// key, so queries and observers share one key.
    /// </summary>
    ComponentSet IArchetypeQueryable.Components => JournalAccessors.Components;

    /// <summary>
    /// Returns a copy of the struct; the copy holds the same handle, so it reads and writes the
    /// same component data.
    /// </summary>
    public Journal Keep() => this;

    /// <summary>
    /// Gives a read-only view of the whole list; changes go through the Set, Add, Insert, RemoveAt
    /// and Clear methods, each tagged with a Changes attribute that names Field.Quests.
    /// </summary>
    public NativeList<QuestEntry>.ReadOnly GetQuests() => JournalAccessors.GetQuests(in _handle);

    [Changes("Journal.Field.Quests")]
    public void SetQuests(in NativeList<QuestEntry> value) => JournalAccessors.SetQuests(in _handle, in value);

    /// <summary>
    /// Overload that reads one element; any index check is left to JournalAccessors.
    /// </summary>
    public QuestEntry GetQuests(int index) => JournalAccessors.GetQuests(in _handle, index);

    [Changes("Journal.Field.Quests")]
    public void SetQuests(int index, in QuestEntry value) => JournalAccessors.SetQuests(in _handle, index, in value);

    public bool ContainsQuests(in QuestEntry value) => JournalAccessors.ContainsQuests(in _handle, in value);

    [Changes("Journal.Field.Quests")]
    public void AddQuests(in QuestEntry value) => JournalAccessors.AddQuests(in _handle, in value);

    [Changes("Journal.Field.Quests")]
    public void InsertQuests(int index, in QuestEntry value) => JournalAccessors.InsertQuests(in _handle, index, in value);

    [Changes("Journal.Field.Quests")]
    public QuestEntry RemoveAtQuests(int index) => JournalAccessors.RemoveAtQuests(in _handle, index);

    [Changes("Journal.Field.Quests")]
    public void ClearQuests() => JournalAccessors.ClearQuests(in _handle);

    /// <summary>
    /// The CompassTargets members mirror the Quests members one for one, and their writes are
    /// tagged Field.CompassTargets.
    /// </summary>
    public NativeList<QuestCompassTarget>.ReadOnly GetCompassTargets() => JournalAccessors.GetCompassTargets(in _handle);

    [Changes("Journal.Field.CompassTargets")]
    public void SetCompassTargets(in NativeList<QuestCompassTarget> value) => JournalAccessors.SetCompassTargets(in _handle, in value);

    public QuestCompassTarget GetCompassTargets(int index) => JournalAccessors.GetCompassTargets(in _handle, index);

    [Changes("Journal.Field.CompassTargets")]
    public void SetCompassTargets(int index, in QuestCompassTarget value) => JournalAccessors.SetCompassTargets(in _handle, index, in value);

    public bool ContainsCompassTargets(in QuestCompassTarget value) => JournalAccessors.ContainsCompassTargets(in _handle, in value);

    [Changes("Journal.Field.CompassTargets")]
    public void AddCompassTargets(in QuestCompassTarget value) => JournalAccessors.AddCompassTargets(in _handle, in value);

    [Changes("Journal.Field.CompassTargets")]
    public void InsertCompassTargets(int index, in QuestCompassTarget value) => JournalAccessors.InsertCompassTargets(in _handle, index, in value);

    [Changes("Journal.Field.CompassTargets")]
    public QuestCompassTarget RemoveAtCompassTargets(int index) => JournalAccessors.RemoveAtCompassTargets(in _handle, index);

    [Changes("Journal.Field.CompassTargets")]
    public void ClearCompassTargets() => JournalAccessors.ClearCompassTargets(in _handle);

    /// <summary>
    /// Calls the accessor on every read, so the count follows the current list and is not cached in
    /// the struct.
    /// </summary>
    public int QuestsCount => JournalAccessors.QuestsCount(in _handle);

    public int CompassTargetsCount => JournalAccessors.CompassTargetsCount(in _handle);

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveCreated(EntityHandler handler) => CreateHandlerRegistry.Observe(JournalAccessors.Components, handler);

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveDeleted(EntityHandler handler) => DeleteHandlerRegistry.Observe(JournalAccessors.Components, handler);

    public static class Field
    {
        public static Shape<Journal> All { get; } = Shape.Of<Journal, JournalComponent>();
        /// <summary>
        /// Pairs a JournalComponent field with a static factory that builds the collection wrapper
        /// from an entity handle; being static, the lambda captures no state.
        /// </summary>
        public static Collection<Journal, JournalQuests> Quests { get; } = Collection.Of<Journal, JournalComponent, NativeList<QuestEntry>, JournalQuests>(JournalComponent.Fields.Quests, new(
            static (in EntityHandle handle) => new(in handle)
        ));
        public static Collection<Journal, JournalCompassTargets> CompassTargets { get; } = Collection.Of<Journal, JournalComponent, NativeList<QuestCompassTarget>, JournalCompassTargets>(JournalComponent.Fields.CompassTargets, new(
            static (in EntityHandle handle) => new(in handle)
        ));
    }
}
