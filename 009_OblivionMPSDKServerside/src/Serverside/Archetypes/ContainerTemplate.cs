/*
 * Presents a non-networked container template entity as a typed struct over an entity handle: its
 * Id, container flags, weight limit and a list of BaseContainerItem entries. An Include attribute
 * ties each member to a member of ContainerTemplateMixin. Readers are marked Generated.Returns and
 * mutators Generated.Changes, and every list mutator names the Items field it touches. The
 * component set used for queries joins the RefIdMixin and ContainerTemplateMixin sets. A module
 * initializer declares the type to ArchetypeRegistry when the module loads.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Entities;
using Attributes = BraviLor.SDK.Attributes;

namespace OblivionMp.Sdk.Serverside.Archetypes;

/// <summary>
/// Archetype "ContainerTemplate".
/// Members: RefIdMixin, Id, ContainerFlags, WeightLimit, Items (BaseContainerItem[]).
/// </summary>
[Attributes.Archetype(Networked = false)]
[Attributes.Include(typeof(OblivionMp.Sdk.Common.Archetypes.Mixins.ContainerTemplateMixin))]
[Attributes.Include(typeof(OblivionMp.Sdk.Common.Archetypes.Mixins.RefIdMixin))]
public readonly partial struct ContainerTemplate : IArchetype, IArchetypeQueryable
{
    /// <summary>
    /// This handle is the struct's only state, so copying a ContainerTemplate copies just the
    /// handle and all copies carry the same one.
    /// </summary>
    private readonly EntityHandle _handle;

    /// <summary>
    /// Hidden from editor completion. It only stores the handle and does not check that the entity
    /// has this template's components.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public ContainerTemplate(EntityHandle handle) {
        _handle = handle;
    }

    /// <summary>
    /// This explicit implementation is reached only through IArchetypeQueryable. The init accessor
    /// lets the readonly field be set during object initialisation and never afterwards.
    /// </summary>
    EntityHandle IArchetypeQueryable.Handle {
        get => _handle;
        init => _handle = value;
    }

    /// <summary>
    /// Every instance returns the same static set from ContainerTemplateAccessors, so no
    /// per-instance set is built.
    /// </summary>
    ComponentSet IArchetypeQueryable.Components => ContainerTemplateAccessors.Components;

    /// <inheritdoc cref="IArchetype.Keep"/>
    [Attributes.Generated.Returns]
    public new partial ContainerTemplate Keep();


    /// <summary>
    /// Id, ContainerFlags and WeightLimit each bind one named member of ContainerTemplateMixin and
    /// are read and written as single values.
    /// </summary>
    [Attributes.Include(typeof(OblivionMp.Sdk.Common.Archetypes.Mixins.ContainerTemplateMixin), "Id")]
    public partial BraviLor.Relay.Common.Oblivion.FormId Id { [Attributes.Generated.Returns] get; [Attributes.Generated.Changes] set; }


    [Attributes.Include(typeof(OblivionMp.Sdk.Common.Archetypes.Mixins.ContainerTemplateMixin), "ContainerFlags")]
    public partial BraviLor.Relay.Common.Oblivion.ECS.Values.ContainerFlags ContainerFlags { [Attributes.Generated.Returns] get; [Attributes.Generated.Changes] set; }


    [Attributes.Include(typeof(OblivionMp.Sdk.Common.Archetypes.Mixins.ContainerTemplateMixin), "WeightLimit")]
    public partial float WeightLimit { [Attributes.Generated.Returns] get; [Attributes.Generated.Changes] set; }


    /// <summary>
    /// Returns a read-only view of the whole Items list. The attribute pulls in both the ReadOnly
    /// and Contains features of the mixin's Items member.
    /// </summary>
    [Attributes.Include(typeof(OblivionMp.Sdk.Common.Archetypes.Mixins.ContainerTemplateMixin), "Items.ReadOnly", "Items.Contains")]
    [Attributes.Expose(Access = Attributes.ExposeAccess.BackingRead, Member = Attributes.ExposeMember.GetterOnly)]
    public partial Ixdetro.Native.Container.NativeList<BraviLor.Relay.Common.Oblivion.ECS.Values.BaseContainerItem>.ReadOnly GetItems();

    /// <summary>
    /// Replaces the backing list as a whole, taking it by in reference. Like every Items mutator
    /// here, it is marked as changing ContainerTemplateMixin.Field.Items.
    /// </summary>
    [Attributes.Include(typeof(OblivionMp.Sdk.Common.Archetypes.Mixins.ContainerTemplateMixin), "Items.SetBacking")]
    [Attributes.Generated.Changes("ContainerTemplateMixin.Field.Items")]
    public partial void SetItems(in Ixdetro.Native.Container.NativeList<BraviLor.Relay.Common.Oblivion.ECS.Values.BaseContainerItem> value);


    /// <summary>
    /// Index overload of GetItems. It includes both the element Contains and element Get features
    /// of the mixin.
    /// </summary>
    [Attributes.Include(typeof(OblivionMp.Sdk.Common.Archetypes.Mixins.ContainerTemplateMixin), "Items.Element.Contains")]
    [Attributes.Include(typeof(OblivionMp.Sdk.Common.Archetypes.Mixins.ContainerTemplateMixin), "Items.Element.Get")]
    [Attributes.Expose(Access = Attributes.ExposeAccess.BackingRead, Member = Attributes.ExposeMember.GetterOnly)]
    public partial BraviLor.Relay.Common.Oblivion.ECS.Values.BaseContainerItem GetItems(int index);

    /// <summary>
    /// Overwrites one element at the given index instead of swapping the whole backing list.
    /// </summary>
    [Attributes.Include(typeof(OblivionMp.Sdk.Common.Archetypes.Mixins.ContainerTemplateMixin), "Items.Element.Set")]
    [Attributes.Generated.Changes("ContainerTemplateMixin.Field.Items")]
    public partial void SetItems(int index, in BraviLor.Relay.Common.Oblivion.ECS.Values.BaseContainerItem value);

    /// <summary>
    /// Tests whether a value is in the list. It is exposed as a method, not as a getter-only member
    /// like the other readers.
    /// </summary>
    [Attributes.Include(typeof(OblivionMp.Sdk.Common.Archetypes.Mixins.ContainerTemplateMixin), "Items.Contains")]
    [Attributes.Expose(Access = Attributes.ExposeAccess.BackingRead, Member = Attributes.ExposeMember.Method)]
    public partial bool ContainsItems(in BraviLor.Relay.Common.Oblivion.ECS.Values.BaseContainerItem value);

    [Attributes.Include(typeof(OblivionMp.Sdk.Common.Archetypes.Mixins.ContainerTemplateMixin), "Items.Add")]
    [Attributes.Generated.Changes("ContainerTemplateMixin.Field.Items")]
    public partial void AddItems(in BraviLor.Relay.Common.Oblivion.ECS.Values.BaseContainerItem value);

    [Attributes.Include(typeof(OblivionMp.Sdk.Common.Archetypes.Mixins.ContainerTemplateMixin), "Items.Insert")]
    [Attributes.Generated.Changes("ContainerTemplateMixin.Field.Items")]
    public partial void InsertItems(int index, in BraviLor.Relay.Common.Oblivion.ECS.Values.BaseContainerItem value);

    /// <summary>
    /// Returns a BaseContainerItem, unlike the other list mutators, which return nothing.
    /// </summary>
    [Attributes.Include(typeof(OblivionMp.Sdk.Common.Archetypes.Mixins.ContainerTemplateMixin), "Items.RemoveAt")]
    [Attributes.Generated.Changes("ContainerTemplateMixin.Field.Items")]
    public partial BraviLor.Relay.Common.Oblivion.ECS.Values.BaseContainerItem RemoveAtItems(int index);

    /// <summary>
    /// Emptying the list still counts as a change to the Items field.
    /// </summary>
    [Attributes.Include(typeof(OblivionMp.Sdk.Common.Archetypes.Mixins.ContainerTemplateMixin), "Items.Clear")]
    [Attributes.Generated.Changes("ContainerTemplateMixin.Field.Items")]
    public partial void ClearItems();

    /// <summary>
    /// Element count, read from the backing list and offered as a getter only.
    /// </summary>
    [Attributes.Include(typeof(OblivionMp.Sdk.Common.Archetypes.Mixins.ContainerTemplateMixin), "Items.Count")]
    [Attributes.Expose(Access = Attributes.ExposeAccess.BackingRead, Member = Attributes.ExposeMember.GetterOnly)]
    public partial int ItemsCount { [Attributes.Generated.Returns] get; }

    /// <summary>Registers a callback that runs every time a <see cref="ContainerTemplate"/> entity is created.</summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveCreated(EntityHandler handler) =>
        CreateHandlerRegistry.Observe(ContainerTemplateAccessors.Components, handler);

    /// <summary>Registers a callback that runs every time a <see cref="ContainerTemplate"/> entity is deleted.</summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveDeleted(EntityHandler handler) =>
        DeleteHandlerRegistry.Observe(ContainerTemplateAccessors.Components, handler);
}

/// <summary>Shared per-component metadata for <see cref="ContainerTemplate"/>.</summary>
[EditorBrowsable(EditorBrowsableState.Never)]
public static class ContainerTemplateAccessors
{
    /// <summary>
    /// Built once when the class is first used. networked: false mirrors Networked = false on the
    /// archetype attribute, and the RefIdMixin set comes before the ContainerTemplateMixin set.
    /// </summary>
    public static ComponentSet Components { get; } = ComponentSet.Archetype(networked: false,
        OblivionMp.Sdk.Common.Archetypes.Mixins.RefIdMixinAccessors.Components,
        OblivionMp.Sdk.Common.Archetypes.Mixins.ContainerTemplateMixinAccessors.Components);
}

/// <summary>Registers <see cref="ContainerTemplate"/> in the archetype registry at static initialisation.</summary>
[EditorBrowsable(EditorBrowsableState.Never)]
internal static class ContainerTemplateDeclared
{
    /// <summary>
    /// A module initializer runs before any other code in the module is accessed, so the
    /// declaration needs no explicit call.
    /// </summary>
    [ModuleInitializer]
    public static void Register() => ArchetypeRegistry.Declare(typeof(ContainerTemplate));
}
