/*
 * Maps an entity's LeveledListTemplateComponent onto a struct that holds only an EntityHandle:
 * five scalar fields exposed as properties plus an Entries list of LeveledListItem values. Every
 * member forwards to LeveledListTemplateMixinAccessors with the handle passed by in, so copies of
 * the struct share one entity's data. The nested Field class builds one descriptor per scalar
 * field, one for the list and one for the whole shape.
 */
using System.ComponentModel;
using BraviLor.Native.Container;
using BraviLor.Relay.Common.Oblivion;
using BraviLor.Relay.Common.Oblivion.ECS.Components;
using BraviLor.Relay.Common.Oblivion.ECS.Values;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Archetypes.Access;
using BraviLor.SDK.Attributes;
using BraviLor.SDK.Attributes.Generated;
using BraviLor.SDK.Entities;

namespace OblivionMP.SDK.Common.Archetypes.Mixins;

/// <summary>
/// Declares the mixin with Replication.Both and names LeveledListTemplateComponent and its Entries
/// field as the component and collection it covers.
/// </summary>
[ArchetypeMixin(Replication.Both)]
[ExplicitComponent(typeof(LeveledListTemplateComponent))]
[ExplicitCollection(nameof(LeveledListTemplateComponent.Fields.Entries))]
public readonly struct LeveledListTemplateMixin : IArchetypeMixin, IArchetypeQueryable, IEntityShape
{
    /// <summary>
    /// The sole instance field; the constructor or the IArchetypeQueryable.Handle init accessor
    /// sets it.
    /// </summary>
    private readonly EntityHandle _handle;

    public FormId Id
    {
        get => LeveledListTemplateMixinAccessors.GetId(in _handle);
        set => LeveledListTemplateMixinAccessors.SetId(in _handle, value);
    }

    /// <summary>
    /// Stored as a byte, so it ranges from 0 to 255; nothing here limits it further.
    /// </summary>
    public byte ChanceNone
    {
        get => LeveledListTemplateMixinAccessors.GetChanceNone(in _handle);
        set => LeveledListTemplateMixinAccessors.SetChanceNone(in _handle, value);
    }

    /// <summary>
    /// This flag and CalcEachCount below are plain reads and writes of component fields, with no
    /// checks added here.
    /// </summary>
    public bool CalcAllLevels
    {
        get => LeveledListTemplateMixinAccessors.GetCalcAllLevels(in _handle);
        set => LeveledListTemplateMixinAccessors.SetCalcAllLevels(in _handle, value);
    }

    public bool CalcEachCount
    {
        get => LeveledListTemplateMixinAccessors.GetCalcEachCount(in _handle);
        set => LeveledListTemplateMixinAccessors.SetCalcEachCount(in _handle, value);
    }

    /// <summary>
    /// Same FormId type as Id and handled the same way, through its own accessor pair.
    /// </summary>
    public FormId CreatureTemplate
    {
        get => LeveledListTemplateMixinAccessors.GetCreatureTemplate(in _handle);
        set => LeveledListTemplateMixinAccessors.SetCreatureTemplate(in _handle, value);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public LeveledListTemplateMixin(EntityHandle handle)
    {
        _handle = handle;
    }

    EntityHandle IArchetypeQueryable.Handle
    {
        get => _handle;
        init => _handle = value;
    }

    EntityHandle IEntityShape.Handle => _handle;

    ComponentSet IArchetypeQueryable.Components => LeveledListTemplateMixinAccessors.Components;

    public LeveledListTemplateMixin Keep() => this;

    /// <summary>
    /// Returns a read-only view of the list; to change it, use the methods below, each tagged with
    /// a Changes attribute that names Field.Entries.
    /// </summary>
    public NativeList<LeveledListItem>.ReadOnly GetEntries() => LeveledListTemplateMixinAccessors.GetEntries(in _handle);

    [Changes("LeveledListTemplateMixin.Field.Entries")]
    public void SetEntries(in NativeList<LeveledListItem> value) => LeveledListTemplateMixinAccessors.SetEntries(in _handle, in value);

    /// <summary>
    /// Overload that returns one element; any bounds check is left to the accessor class.
    /// </summary>
    public LeveledListItem GetEntries(int index) => LeveledListTemplateMixinAccessors.GetEntries(in _handle, index);

    [Changes("LeveledListTemplateMixin.Field.Entries")]
    public void SetEntries(int index, in LeveledListItem value) => LeveledListTemplateMixinAccessors.SetEntries(in _handle, index, in value);

    public bool ContainsEntries(in LeveledListItem value) => LeveledListTemplateMixinAccessors.ContainsEntries(in _handle, in value);

    [Changes("LeveledListTemplateMixin.Field.Entries")]
    public void AddEntries(in LeveledListItem value) => LeveledListTemplateMixinAccessors.AddEntries(in _handle, in value);

    [Changes("LeveledListTemplateMixin.Field.Entries")]
    public void InsertEntries(int index, in LeveledListItem value) => LeveledListTemplateMixinAccessors.InsertEntries(in _handle, index, in value);

    /// <summary>
    /// Returns a LeveledListItem that the accessor supplies; the method is tagged as changing
    /// Entries like the other writers.
    /// </summary>
    [Changes("LeveledListTemplateMixin.Field.Entries")]
    public LeveledListItem RemoveAtEntries(int index) => LeveledListTemplateMixinAccessors.RemoveAtEntries(in _handle, index);

    [Changes("LeveledListTemplateMixin.Field.Entries")]
    public void ClearEntries() => LeveledListTemplateMixinAccessors.ClearEntries(in _handle);

    /// <summary>
    /// Calls the accessor on every read, so the value follows the current list.
    /// </summary>
    public int EntriesCount => LeveledListTemplateMixinAccessors.EntriesCount(in _handle);

    /// <summary>
    /// Registers the handler in CreateHandlerRegistry, keyed by the accessor class's component set;
    /// ObserveDeleted does the same in DeleteHandlerRegistry.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveCreated(EntityHandler handler) => CreateHandlerRegistry.Observe(LeveledListTemplateMixinAccessors.Components, handler);

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveDeleted(EntityHandler handler) => DeleteHandlerRegistry.Observe(LeveledListTemplateMixinAccessors.Components, handler);

    public static class Field
    {
        public static Shape<LeveledListTemplateMixin> All { get; } = Shape.Of<LeveledListTemplateMixin, LeveledListTemplateComponent>();
        public static Value<LeveledListTemplateMixin, FormId> Id { get; } = Value.Of<LeveledListTemplateMixin, LeveledListTemplateComponent, FormId>(LeveledListTemplateComponent.Fields.Id);
        public static Value<LeveledListTemplateMixin, byte> ChanceNone { get; } = Value.Of<LeveledListTemplateMixin, LeveledListTemplateComponent, byte>(LeveledListTemplateComponent.Fields.ChanceNone);
        public static Value<LeveledListTemplateMixin, bool> CalcAllLevels { get; } = Value.Of<LeveledListTemplateMixin, LeveledListTemplateComponent, bool>(LeveledListTemplateComponent.Fields.CalcAllLevels);
        public static Value<LeveledListTemplateMixin, bool> CalcEachCount { get; } = Value.Of<LeveledListTemplateMixin, LeveledListTemplateComponent, bool>(LeveledListTemplateComponent.Fields.CalcEachCount);
        public static Value<LeveledListTemplateMixin, FormId> CreatureTemplate { get; } = Value.Of<LeveledListTemplateMixin, LeveledListTemplateComponent, FormId>(LeveledListTemplateComponent.Fields.CreatureTemplate);
        /// <summary>
        /// Links the Entries component field with a static factory that wraps an entity handle in
        /// LeveledListTemplateMixinEntries.
        /// </summary>
        public static Collection<LeveledListTemplateMixin, LeveledListTemplateMixinEntries> Entries { get; } = Collection.Of<LeveledListTemplateMixin, LeveledListTemplateComponent, NativeList<LeveledListItem>, LeveledListTemplateMixinEntries>(LeveledListTemplateComponent.Fields.Entries, new(
            static (in EntityHandle handle) => new(in handle)
        ));
    }
}
