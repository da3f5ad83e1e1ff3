/*
 * Presents a non-networked leveled list template entity as a typed struct over an entity handle.
 * It exposes the list's Id, ChanceNone, the two calculation switches, a creature template FormId
 * and a list of LeveledListItem entries, each tied by an Include attribute to
 * LeveledListTemplateMixin. Unlike ContainerTemplate and ItemValues it also implements
 * IEntityShape, which hands out the same handle. The component set used for queries comes from
 * LeveledListTemplateMixin alone. A module initializer declares the type to ArchetypeRegistry at
 * module load.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Entities;
using Attributes = BraviLor.SDK.Attributes;

namespace OblivionMp.Sdk.Serverside.Archetypes;

/// <summary>
/// Archetype "LeveledListTemplate".
/// Members: LeveledListTemplateMixin.
/// </summary>
[Attributes.Archetype(Networked = false)]
[Attributes.Include(typeof(OblivionMp.Sdk.Common.Archetypes.Mixins.LeveledListTemplateMixin))]
public readonly partial struct LeveledListTemplate : IArchetype, IArchetypeQueryable, IEntityShape
{
    /// <summary>
    /// This handle is the only state, and both interface Handle members return it.
    /// </summary>
    private readonly EntityHandle _handle;

    /// <summary>
    /// Hidden from editor completion. It stores the handle without checking that the entity has
    /// this template's components.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public LeveledListTemplate(EntityHandle handle) {
        _handle = handle;
    }

    /// <summary>
    /// The init accessor on this explicit implementation keeps the handle fixed once initialisation
    /// ends.
    /// </summary>
    EntityHandle IArchetypeQueryable.Handle {
        get => _handle;
        init => _handle = value;
    }

    /// <summary>
    /// IEntityShape sees the same handle, but read-only, with no init accessor.
    /// </summary>
    EntityHandle IEntityShape.Handle => _handle;

    /// <summary>
    /// Every instance returns the one static set from LeveledListTemplateAccessors.
    /// </summary>
    ComponentSet IArchetypeQueryable.Components => LeveledListTemplateAccessors.Components;

    /// <inheritdoc cref="IArchetype.Keep"/>
    [Attributes.Generated.Returns]
    public new partial LeveledListTemplate Keep();


    /// <summary>
    /// The template's own FormId, separate from CreatureTemplate below.
    /// </summary>
    [Attributes.Include(typeof(OblivionMp.Sdk.Common.Archetypes.Mixins.LeveledListTemplateMixin), "Id")]
    public partial BraviLor.Relay.Common.Oblivion.FormId Id { [Attributes.Generated.Returns] get; [Attributes.Generated.Changes] set; }


    /// <summary>
    /// ChanceNone is stored as a byte, so it holds 0 to 255.
    /// </summary>
    [Attributes.Include(typeof(OblivionMp.Sdk.Common.Archetypes.Mixins.LeveledListTemplateMixin), "ChanceNone")]
    public partial byte ChanceNone { [Attributes.Generated.Returns] get; [Attributes.Generated.Changes] set; }


    /// <summary>
    /// CalcAllLevels and CalcEachCount are independent booleans, each read and written on its own.
    /// </summary>
    [Attributes.Include(typeof(OblivionMp.Sdk.Common.Archetypes.Mixins.LeveledListTemplateMixin), "CalcAllLevels")]
    public partial bool CalcAllLevels { [Attributes.Generated.Returns] get; [Attributes.Generated.Changes] set; }


    [Attributes.Include(typeof(OblivionMp.Sdk.Common.Archetypes.Mixins.LeveledListTemplateMixin), "CalcEachCount")]
    public partial bool CalcEachCount { [Attributes.Generated.Returns] get; [Attributes.Generated.Changes] set; }


    /// <summary>
    /// A second FormId held next to Id, typed the same way.
    /// </summary>
    [Attributes.Include(typeof(OblivionMp.Sdk.Common.Archetypes.Mixins.LeveledListTemplateMixin), "CreatureTemplate")]
    public partial BraviLor.Relay.Common.Oblivion.FormId CreatureTemplate { [Attributes.Generated.Returns] get; [Attributes.Generated.Changes] set; }


    /// <summary>
    /// Returns a read-only view of all entries. The attribute brings in both the ReadOnly and
    /// Contains features of Entries.
    /// </summary>
    [Attributes.Include(typeof(OblivionMp.Sdk.Common.Archetypes.Mixins.LeveledListTemplateMixin), "Entries.ReadOnly", "Entries.Contains")]
    [Attributes.Expose(Access = Attributes.ExposeAccess.BackingRead, Member = Attributes.ExposeMember.GetterOnly)]
    public partial Ixdetro.Native.Container.NativeList<BraviLor.Relay.Common.Oblivion.ECS.Values.LeveledListItem>.ReadOnly GetEntries();

    /// <summary>
    /// Replaces the backing list as a whole, passed by in reference. Like every Entries mutator, it
    /// is marked as changing LeveledListTemplateMixin.Field.Entries.
    /// </summary>
    [Attributes.Include(typeof(OblivionMp.Sdk.Common.Archetypes.Mixins.LeveledListTemplateMixin), "Entries.SetBacking")]
    [Attributes.Generated.Changes("LeveledListTemplateMixin.Field.Entries")]
    public partial void SetEntries(in Ixdetro.Native.Container.NativeList<BraviLor.Relay.Common.Oblivion.ECS.Values.LeveledListItem> value);


    /// <summary>
    /// Index overload of GetEntries, combining the element Contains and element Get features.
    /// </summary>
    [Attributes.Include(typeof(OblivionMp.Sdk.Common.Archetypes.Mixins.LeveledListTemplateMixin), "Entries.Element.Contains")]
    [Attributes.Include(typeof(OblivionMp.Sdk.Common.Archetypes.Mixins.LeveledListTemplateMixin), "Entries.Element.Get")]
    [Attributes.Expose(Access = Attributes.ExposeAccess.BackingRead, Member = Attributes.ExposeMember.GetterOnly)]
    public partial BraviLor.Relay.Common.Oblivion.ECS.Values.LeveledListItem GetEntries(int index);

    /// <summary>
    /// Overwrites a single entry at the index, leaving the rest of the list in place.
    /// </summary>
    [Attributes.Include(typeof(OblivionMp.Sdk.Common.Archetypes.Mixins.LeveledListTemplateMixin), "Entries.Element.Set")]
    [Attributes.Generated.Changes("LeveledListTemplateMixin.Field.Entries")]
    public partial void SetEntries(int index, in BraviLor.Relay.Common.Oblivion.ECS.Values.LeveledListItem value);

    /// <summary>
    /// Membership test for a LeveledListItem, exposed as a method rather than a getter.
    /// </summary>
    [Attributes.Include(typeof(OblivionMp.Sdk.Common.Archetypes.Mixins.LeveledListTemplateMixin), "Entries.Contains")]
    [Attributes.Expose(Access = Attributes.ExposeAccess.BackingRead, Member = Attributes.ExposeMember.Method)]
    public partial bool ContainsEntries(in BraviLor.Relay.Common.Oblivion.ECS.Values.LeveledListItem value);

    /// <summary>
    /// Appends one entry and marks the Entries field changed.
    /// </summary>
    [Attributes.Include(typeof(OblivionMp.Sdk.Common.Archetypes.Mixins.LeveledListTemplateMixin), "Entries.Add")]
    [Attributes.Generated.Changes("LeveledListTemplateMixin.Field.Entries")]
    public partial void AddEntries(in BraviLor.Relay.Common.Oblivion.ECS.Values.LeveledListItem value);

    /// <summary>
    /// Places an entry at a given index, unlike AddEntries, which takes no index.
    /// </summary>
    [Attributes.Include(typeof(OblivionMp.Sdk.Common.Archetypes.Mixins.LeveledListTemplateMixin), "Entries.Insert")]
    [Attributes.Generated.Changes("LeveledListTemplateMixin.Field.Entries")]
    public partial void InsertEntries(int index, in BraviLor.Relay.Common.Oblivion.ECS.Values.LeveledListItem value);

    /// <summary>
    /// Returns a LeveledListItem, while the other Entries mutators return nothing.
    /// </summary>
    [Attributes.Include(typeof(OblivionMp.Sdk.Common.Archetypes.Mixins.LeveledListTemplateMixin), "Entries.RemoveAt")]
    [Attributes.Generated.Changes("LeveledListTemplateMixin.Field.Entries")]
    public partial BraviLor.Relay.Common.Oblivion.ECS.Values.LeveledListItem RemoveAtEntries(int index);

    /// <summary>
    /// Clearing the list is still recorded as a change to Entries.
    /// </summary>
    [Attributes.Include(typeof(OblivionMp.Sdk.Common.Archetypes.Mixins.LeveledListTemplateMixin), "Entries.Clear")]
    [Attributes.Generated.Changes("LeveledListTemplateMixin.Field.Entries")]
    public partial void ClearEntries();

    /// <summary>
    /// Entry count, read from the backing list through a getter only.
    /// </summary>
    [Attributes.Include(typeof(OblivionMp.Sdk.Common.Archetypes.Mixins.LeveledListTemplateMixin), "Entries.Count")]
    [Attributes.Expose(Access = Attributes.ExposeAccess.BackingRead, Member = Attributes.ExposeMember.GetterOnly)]
    public partial int EntriesCount { [Attributes.Generated.Returns] get; }

    /// <summary>Registers a callback that runs every time a <see cref="LeveledListTemplate"/> entity is created.</summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveCreated(EntityHandler handler) =>
        CreateHandlerRegistry.Observe(LeveledListTemplateAccessors.Components, handler);

    /// <summary>Registers a callback that runs every time a <see cref="LeveledListTemplate"/> entity is deleted.</summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveDeleted(EntityHandler handler) =>
        DeleteHandlerRegistry.Observe(LeveledListTemplateAccessors.Components, handler);
}

/// <summary>Shared per-component metadata for <see cref="LeveledListTemplate"/>.</summary>
[EditorBrowsable(EditorBrowsableState.Never)]
public static class LeveledListTemplateAccessors
{
    /// <summary>
    /// Built once on first use of the class. networked: false mirrors the archetype attribute.
    /// </summary>
    public static ComponentSet Components { get; } = ComponentSet.Archetype(networked: false,
        OblivionMp.Sdk.Common.Archetypes.Mixins.LeveledListTemplateMixinAccessors.Components);
}

/// <summary>Registers <see cref="LeveledListTemplate"/> in the archetype registry at static initialisation.</summary>
[EditorBrowsable(EditorBrowsableState.Never)]
internal static class LeveledListTemplateDeclared
{
    /// <summary>
    /// The module initializer runs before any other code in the module is accessed, so
    /// LeveledListTemplate is registered without an explicit call.
    /// </summary>
    [ModuleInitializer]
    public static void Register() => ArchetypeRegistry.Declare(typeof(LeveledListTemplate));
}
