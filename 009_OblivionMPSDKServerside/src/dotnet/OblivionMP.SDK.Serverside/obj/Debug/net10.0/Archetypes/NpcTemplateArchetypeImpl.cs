/*
 * Presents an entity handle as an NPC template with several scalar fields and an Items list of
 * BaseContainerItem. All of them are read and written through NpcTemplateMixinAccessors with the
 * handle passed by reference, so the struct stores nothing but the handle. Methods that mutate
 * Items carry a Changes attribute naming the Items field, while the read-only calls carry none.
 * The cached NpcTemplateAccessors.Components set identifies the archetype for queries and for the
 * create and delete observer registries.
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
using global::BraviLor.SDK.Attributes.Generated;
using global::BraviLor.SDK.Entities;
using global::BraviLor.SDK.Server;
using global::OblivionMP.SDK.Common;
using global::OblivionMP.SDK.Common.Archetypes.Mixins;

/// <summary>
/// Serverside view over a handle known to match the 'NpcTemplate' archetype,
/// created via its generated <c>Create</c>.
/// </summary>
[global::BraviLor.SDK.Attributes.ArchetypeAttribute(Networked = false)]
[global::BraviLor.SDK.Attributes.IncludeAttribute(typeof(global::OblivionMP.SDK.Common.Archetypes.Mixins.NpcTemplateMixin), "")]
public readonly struct NpcTemplate : IArchetype, IArchetypeQueryable
{
    /// <summary>
    /// This is the sole field. Because the struct is readonly, every setter and list mutation below
    /// acts on the entity the handle reaches, never on the struct.
    /// </summary>
    private readonly EntityHandle _handle;

    [EditorBrowsable(EditorBrowsableState.Never)]
    public NpcTemplate(EntityHandle handle) => _handle = handle;
    /// <summary>
    /// Both Handle implementations expose this one field; the init accessor only runs during
    /// construction or in an object initializer.
    /// </summary>
    EntityHandle IArchetypeQueryable.Handle { get => _handle; init => _handle = value; }
    EntityHandle IEntityShape.Handle => _handle;
    ComponentSet IArchetypeQueryable.Components => NpcTemplateAccessors.Components;

    /// <summary>
    /// Returns a copy that shares the same handle, so it views the same entity.
    /// </summary>
    public NpcTemplate Keep() => this;

    public FormId Id
    {
        get => global::OblivionMP.SDK.Common.Archetypes.Mixins.NpcTemplateMixinAccessors.GetId(in _handle);
        set => global::OblivionMP.SDK.Common.Archetypes.Mixins.NpcTemplateMixinAccessors.SetId(in _handle, value);
    }

    /// <summary>
    /// Level is an int here, unlike the ushort Level of the Spawner view, so negative values fit
    /// the type.
    /// </summary>
    public int Level
    {
        get => global::OblivionMP.SDK.Common.Archetypes.Mixins.NpcTemplateMixinAccessors.GetLevel(in _handle);
        set => global::OblivionMP.SDK.Common.Archetypes.Mixins.NpcTemplateMixinAccessors.SetLevel(in _handle, value);
    }

    public bool PcLevelOffset
    {
        get => global::OblivionMP.SDK.Common.Archetypes.Mixins.NpcTemplateMixinAccessors.GetPcLevelOffset(in _handle);
        set => global::OblivionMP.SDK.Common.Archetypes.Mixins.NpcTemplateMixinAccessors.SetPcLevelOffset(in _handle, value);
    }

    /// <summary>
    /// This view checks no ordering between CalcMin and CalcMax; each setter writes its own field
    /// directly.
    /// </summary>
    public ushort CalcMin
    {
        get => global::OblivionMP.SDK.Common.Archetypes.Mixins.NpcTemplateMixinAccessors.GetCalcMin(in _handle);
        set => global::OblivionMP.SDK.Common.Archetypes.Mixins.NpcTemplateMixinAccessors.SetCalcMin(in _handle, value);
    }

    public ushort CalcMax
    {
        get => global::OblivionMP.SDK.Common.Archetypes.Mixins.NpcTemplateMixinAccessors.GetCalcMax(in _handle);
        set => global::OblivionMP.SDK.Common.Archetypes.Mixins.NpcTemplateMixinAccessors.SetCalcMax(in _handle, value);
    }

    #region
    /// <summary>
    /// Returns a read-only view of the list; changes go through the methods below, which carry the
    /// Changes marker.
    /// </summary>
    public NativeList<BaseContainerItem>.ReadOnly GetItems()
        => global::OblivionMP.SDK.Common.Archetypes.Mixins.NpcTemplateMixinAccessors.GetItems(in _handle);

    /// <summary>
    /// Replaces the whole list with the one passed. It is passed by in, so the NativeList struct is
    /// not copied at the call.
    /// </summary>
    [Changes("NpcTemplateMixin.Field.Items")]
    public void SetItems(in NativeList<BaseContainerItem> value)
        => global::OblivionMP.SDK.Common.Archetypes.Mixins.NpcTemplateMixinAccessors.SetItems(in _handle, in value);

    /// <summary>
    /// Reads one element by position through the accessor, without exposing the list itself.
    /// </summary>
    public BaseContainerItem GetItems(int index)
        => global::OblivionMP.SDK.Common.Archetypes.Mixins.NpcTemplateMixinAccessors.GetItems(in _handle, (int)index);

    [Changes("NpcTemplateMixin.Field.Items")]
    public void SetItems(int index, in BaseContainerItem value)
        => global::OblivionMP.SDK.Common.Archetypes.Mixins.NpcTemplateMixinAccessors.SetItems(in _handle, (int)index, in value);

    public bool ContainsItems(in BaseContainerItem value)
        => global::OblivionMP.SDK.Common.Archetypes.Mixins.NpcTemplateMixinAccessors.ContainsItems(in _handle, in value);

    [Changes("NpcTemplateMixin.Field.Items")]
    public void AddItems(in BaseContainerItem value)
        => global::OblivionMP.SDK.Common.Archetypes.Mixins.NpcTemplateMixinAccessors.AddItems(in _handle, in value);

    [Changes("NpcTemplateMixin.Field.Items")]
    public void InsertItems(int index, in BaseContainerItem value)
        => global::OblivionMP.SDK.Common.Archetypes.Mixins.NpcTemplateMixinAccessors.InsertItems(in _handle, (int)index, in value);

    /// <summary>
    /// Returns the element taken out at index, so a caller can keep it after removal.
    /// </summary>
    [Changes("NpcTemplateMixin.Field.Items")]
    public BaseContainerItem RemoveAtItems(int index)
        => global::OblivionMP.SDK.Common.Archetypes.Mixins.NpcTemplateMixinAccessors.RemoveAtItems(in _handle, (int)index);

    [Changes("NpcTemplateMixin.Field.Items")]
    public void ClearItems()
        => global::OblivionMP.SDK.Common.Archetypes.Mixins.NpcTemplateMixinAccessors.ClearItems(in _handle);

    /// <summary>
    /// Gives the current number of Items entries. Like GetItems and ContainsItems, it is a read and
    /// carries no Changes marker.
    /// </summary>
    public int ItemsCount
        => global::OblivionMP.SDK.Common.Archetypes.Mixins.NpcTemplateMixinAccessors.ItemsCount(in _handle);
    #endregion

    #region
    /// <summary>
    /// Registers handler against the cached NpcTemplateAccessors.Components set, the same set this
    /// struct reports as its Components.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveCreated(EntityHandler handler)
        => CreateHandlerRegistry.Observe(NpcTemplateAccessors.Components, handler);

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveDeleted(EntityHandler handler)
        => DeleteHandlerRegistry.Observe(NpcTemplateAccessors.Components, handler);
    #endregion
}
