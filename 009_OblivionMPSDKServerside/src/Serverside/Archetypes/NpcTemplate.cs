/*
 * Presents a non-networked NPC template entity as a typed struct over an entity handle. It exposes
 * the template's Id, level settings, CalcMin and CalcMax bounds and a list of BaseContainerItem
 * entries, each tied by an Include attribute to NpcTemplateMixin. IEntityShape hands out the same
 * handle as IArchetypeQueryable. The component set used for queries comes from NpcTemplateMixin
 * alone. A module initializer declares the type to ArchetypeRegistry when the module loads.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Entities;
using Attributes = BraviLor.SDK.Attributes;

namespace OblivionMp.Sdk.Serverside.Archetypes;

/// <summary>
/// Archetype "NpcTemplate".
/// Members: NpcTemplateMixin.
/// </summary>
[Attributes.Archetype(Networked = false)]
[Attributes.Include(typeof(OblivionMp.Sdk.Common.Archetypes.Mixins.NpcTemplateMixin))]
public readonly partial struct NpcTemplate : IArchetype, IArchetypeQueryable, IEntityShape
{
    /// <summary>
    /// This handle is the only state, so copying the struct copies only the handle.
    /// </summary>
    private readonly EntityHandle _handle;

    /// <summary>
    /// Hidden from editor completion. It keeps the handle as given, with no check of the entity's
    /// components.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public NpcTemplate(EntityHandle handle) {
        _handle = handle;
    }

    /// <summary>
    /// Through IArchetypeQueryable the handle can be set only while initialising.
    /// </summary>
    EntityHandle IArchetypeQueryable.Handle {
        get => _handle;
        init => _handle = value;
    }

    /// <summary>
    /// Read-only view of the same handle for IEntityShape.
    /// </summary>
    EntityHandle IEntityShape.Handle => _handle;

    /// <summary>
    /// Every instance returns the same static set from NpcTemplateAccessors.
    /// </summary>
    ComponentSet IArchetypeQueryable.Components => NpcTemplateAccessors.Components;

    /// <inheritdoc cref="IArchetype.Keep"/>
    [Attributes.Generated.Returns]
    public new partial NpcTemplate Keep();


    [Attributes.Include(typeof(OblivionMp.Sdk.Common.Archetypes.Mixins.NpcTemplateMixin), "Id")]
    public partial BraviLor.Relay.Common.Oblivion.FormId Id { [Attributes.Generated.Returns] get; [Attributes.Generated.Changes] set; }


    /// <summary>
    /// Level is an int here, wider than the ushort Level on Spawner.
    /// </summary>
    [Attributes.Include(typeof(OblivionMp.Sdk.Common.Archetypes.Mixins.NpcTemplateMixin), "Level")]
    public partial int Level { [Attributes.Generated.Returns] get; [Attributes.Generated.Changes] set; }


    /// <summary>
    /// PcLevelOffset is a plain boolean, stored alongside Level and separate from it.
    /// </summary>
    [Attributes.Include(typeof(OblivionMp.Sdk.Common.Archetypes.Mixins.NpcTemplateMixin), "PcLevelOffset")]
    public partial bool PcLevelOffset { [Attributes.Generated.Returns] get; [Attributes.Generated.Changes] set; }


    /// <summary>
    /// CalcMin and CalcMax are each ushorts, 0 to 65535, set independently of each other.
    /// </summary>
    [Attributes.Include(typeof(OblivionMp.Sdk.Common.Archetypes.Mixins.NpcTemplateMixin), "CalcMin")]
    public partial ushort CalcMin { [Attributes.Generated.Returns] get; [Attributes.Generated.Changes] set; }


    [Attributes.Include(typeof(OblivionMp.Sdk.Common.Archetypes.Mixins.NpcTemplateMixin), "CalcMax")]
    public partial ushort CalcMax { [Attributes.Generated.Returns] get; [Attributes.Generated.Changes] set; }


    /// <summary>
    /// Returns a read-only view of the Items list, using both the ReadOnly and Contains features of
    /// the mixin.
    /// </summary>
    [Attributes.Include(typeof(OblivionMp.Sdk.Common.Archetypes.Mixins.NpcTemplateMixin), "Items.ReadOnly", "Items.Contains")]
    [Attributes.Expose(Access = Attributes.ExposeAccess.BackingRead, Member = Attributes.ExposeMember.GetterOnly)]
    public partial Ixdetro.Native.Container.NativeList<BraviLor.Relay.Common.Oblivion.ECS.Values.BaseContainerItem>.ReadOnly GetItems();

    /// <summary>
    /// Replaces the backing list wholesale. Every Items mutator here is marked as changing
    /// NpcTemplateMixin.Field.Items.
    /// </summary>
    [Attributes.Include(typeof(OblivionMp.Sdk.Common.Archetypes.Mixins.NpcTemplateMixin), "Items.SetBacking")]
    [Attributes.Generated.Changes("NpcTemplateMixin.Field.Items")]
    public partial void SetItems(in Ixdetro.Native.Container.NativeList<BraviLor.Relay.Common.Oblivion.ECS.Values.BaseContainerItem> value);


    /// <summary>
    /// Index overload of GetItems, built from the element Contains and element Get features.
    /// </summary>
    [Attributes.Include(typeof(OblivionMp.Sdk.Common.Archetypes.Mixins.NpcTemplateMixin), "Items.Element.Contains")]
    [Attributes.Include(typeof(OblivionMp.Sdk.Common.Archetypes.Mixins.NpcTemplateMixin), "Items.Element.Get")]
    [Attributes.Expose(Access = Attributes.ExposeAccess.BackingRead, Member = Attributes.ExposeMember.GetterOnly)]
    public partial BraviLor.Relay.Common.Oblivion.ECS.Values.BaseContainerItem GetItems(int index);

    /// <summary>
    /// Replaces one element at the index without touching the others.
    /// </summary>
    [Attributes.Include(typeof(OblivionMp.Sdk.Common.Archetypes.Mixins.NpcTemplateMixin), "Items.Element.Set")]
    [Attributes.Generated.Changes("NpcTemplateMixin.Field.Items")]
    public partial void SetItems(int index, in BraviLor.Relay.Common.Oblivion.ECS.Values.BaseContainerItem value);

    /// <summary>
    /// Membership test, exposed as a method rather than a getter-only member.
    /// </summary>
    [Attributes.Include(typeof(OblivionMp.Sdk.Common.Archetypes.Mixins.NpcTemplateMixin), "Items.Contains")]
    [Attributes.Expose(Access = Attributes.ExposeAccess.BackingRead, Member = Attributes.ExposeMember.Method)]
    public partial bool ContainsItems(in BraviLor.Relay.Common.Oblivion.ECS.Values.BaseContainerItem value);

    [Attributes.Include(typeof(OblivionMp.Sdk.Common.Archetypes.Mixins.NpcTemplateMixin), "Items.Add")]
    [Attributes.Generated.Changes("NpcTemplateMixin.Field.Items")]
    public partial void AddItems(in BraviLor.Relay.Common.Oblivion.ECS.Values.BaseContainerItem value);

    /// <summary>
    /// Takes an index, unlike AddItems.
    /// </summary>
    [Attributes.Include(typeof(OblivionMp.Sdk.Common.Archetypes.Mixins.NpcTemplateMixin), "Items.Insert")]
    [Attributes.Generated.Changes("NpcTemplateMixin.Field.Items")]
    public partial void InsertItems(int index, in BraviLor.Relay.Common.Oblivion.ECS.Values.BaseContainerItem value);

    /// <summary>
    /// Returns a BaseContainerItem, unlike the other Items mutators.
    /// </summary>
    [Attributes.Include(typeof(OblivionMp.Sdk.Common.Archetypes.Mixins.NpcTemplateMixin), "Items.RemoveAt")]
    [Attributes.Generated.Changes("NpcTemplateMixin.Field.Items")]
    public partial BraviLor.Relay.Common.Oblivion.ECS.Values.BaseContainerItem RemoveAtItems(int index);

    /// <summary>
    /// Emptying the list still counts as a change to the Items field.
    /// </summary>
    [Attributes.Include(typeof(OblivionMp.Sdk.Common.Archetypes.Mixins.NpcTemplateMixin), "Items.Clear")]
    [Attributes.Generated.Changes("NpcTemplateMixin.Field.Items")]
    public partial void ClearItems();

    /// <summary>
    /// Count of Items, read from the backing list through a getter only.
    /// </summary>
    [Attributes.Include(typeof(OblivionMp.Sdk.Common.Archetypes.Mixins.NpcTemplateMixin), "Items.Count")]
    [Attributes.Expose(Access = Attributes.ExposeAccess.BackingRead, Member = Attributes.ExposeMember.GetterOnly)]
    public partial int ItemsCount { [Attributes.Generated.Returns] get; }

    /// <summary>Registers a callback that runs every time a <see cref="NpcTemplate"/> entity is created.</summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveCreated(EntityHandler handler) =>
        CreateHandlerRegistry.Observe(NpcTemplateAccessors.Components, handler);

    /// <summary>Registers a callback that runs every time a <see cref="NpcTemplate"/> entity is deleted.</summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveDeleted(EntityHandler handler) =>
        DeleteHandlerRegistry.Observe(NpcTemplateAccessors.Components, handler);
}

/// <summary>Shared per-component metadata for <see cref="NpcTemplate"/>.</summary>
[EditorBrowsable(EditorBrowsableState.Never)]
public static class NpcTemplateAccessors
{
    /// <summary>
    /// Created once on first use of the class. networked: false mirrors the archetype attribute.
    /// </summary>
    public static ComponentSet Components { get; } = ComponentSet.Archetype(networked: false,
        OblivionMp.Sdk.Common.Archetypes.Mixins.NpcTemplateMixinAccessors.Components);
}

/// <summary>Registers <see cref="NpcTemplate"/> in the archetype registry at static initialisation.</summary>
[EditorBrowsable(EditorBrowsableState.Never)]
internal static class NpcTemplateDeclared
{
    /// <summary>
    /// Runs before any other code in the module is accessed, so NpcTemplate is declared with no
    /// explicit call.
    /// </summary>
    [ModuleInitializer]
    public static void Register() => ArchetypeRegistry.Declare(typeof(NpcTemplate));
}
