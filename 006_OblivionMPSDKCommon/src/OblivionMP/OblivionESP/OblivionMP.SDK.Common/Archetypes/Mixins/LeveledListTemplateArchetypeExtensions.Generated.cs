using System;
using System.Runtime.CompilerServices;
using global::BraviLor.SDK.Archetypes.Core;
using global::BraviLor.SDK.Archetypes;
using global::BraviLor.SDK.Entities;
using global::BraviLor.Relay.Common.Oblivion.ECS.Values;
using global::BraviLor.Native.Container;

#pragma warning disable CS0108, CS0109, CS8981

namespace OblivionMP.SDK.Common.Archetypes.Mixins;

/// <summary>
/// Handle-level accessors for the LeveledListTemplate mixin.
/// </summary>
[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
public static class LeveledListTemplateMixinAccessors
{
    /// <summary>True when the backing component is present. Applies to any entity carrying the archetype.</summary>
    public static bool Has(in global::BraviLor.SDK.Entities.EntityHandle handle) => handle.HasComponent<global::BraviLor.Relay.Common.Oblivion.ECS.Components.LeveledListTemplateComponent>();

    /// <summary>Reads the field value. Applies to any entity carrying the archetype.</summary>
    public static global::BraviLor.Relay.Common.Oblivion.FormId GetId(in global::BraviLor.SDK.Entities.EntityHandle handle) => handle.GetComponent<global::BraviLor.Relay.Common.Oblivion.ECS.Components.LeveledListTemplateComponent>().Id;

    /// <summary>Writes the field value, marking the entity for sync. Applies to any entity carrying the archetype.</summary>
    public static void SetId(in global::BraviLor.SDK.Entities.EntityHandle handle, global::BraviLor.Relay.Common.Oblivion.FormId value) => handle.Write<global::BraviLor.Relay.Common.Oblivion.ECS.Components.LeveledListTemplateComponent, global::BraviLor.Relay.Common.Oblivion.FormId>(global::BraviLor.Relay.Common.Oblivion.ECS.Components.LeveledListTemplateComponent.Fields.Id, value, global::BraviLor.SDK.Entities.WriteKind.Mirror);

    /// <summary>Reads the field value only if the backing component is present. Applies to any entity carrying the archetype.</summary>
    public static bool TryGetId(in global::BraviLor.SDK.Entities.EntityHandle handle, out global::BraviLor.Relay.Common.Oblivion.FormId value)
    {
        if (handle.TryGetComponent<global::BraviLor.Relay.Common.Oblivion.ECS.Components.LeveledListTemplateComponent>(out var component))
        {
            value = component.Id;
            return true;
        }

        value = default;
        return false;
    }

    /// <summary>Reads the field value. Applies to any entity carrying the archetype.</summary>
    public static byte GetChanceNone(in global::BraviLor.SDK.Entities.EntityHandle handle) => handle.GetComponent<global::BraviLor.Relay.Common.Oblivion.ECS.Components.LeveledListTemplateComponent>().ChanceNone;

    /// <summary>Writes the field value, marking the entity for sync. Applies to any entity carrying the archetype.</summary>
    public static void SetChanceNone(in global::BraviLor.SDK.Entities.EntityHandle handle, byte value) => handle.Write<global::BraviLor.Relay.Common.Oblivion.ECS.Components.LeveledListTemplateComponent, byte>(global::BraviLor.Relay.Common.Oblivion.ECS.Components.LeveledListTemplateComponent.Fields.ChanceNone, value, global::BraviLor.SDK.Entities.WriteKind.Mirror);

    /// <summary>Reads the field value only if the backing component is present. Applies to any entity carrying the archetype.</summary>
    public static bool TryGetChanceNone(in global::BraviLor.SDK.Entities.EntityHandle handle, out byte value)
    {
        if (handle.TryGetComponent<global::BraviLor.Relay.Common.Oblivion.ECS.Components.LeveledListTemplateComponent>(out var component))
        {
            value = component.ChanceNone;
            return true;
        }

        value = default;
        return false;
    }

    /// <summary>Reads the field value. Applies to any entity carrying the archetype.</summary>
    public static bool GetCalcAllLevels(in global::BraviLor.SDK.Entities.EntityHandle handle) => handle.GetComponent<global::BraviLor.Relay.Common.Oblivion.ECS.Components.LeveledListTemplateComponent>().CalcAllLevels;

    /// <summary>Writes the field value, marking the entity for sync. Applies to any entity carrying the archetype.</summary>
    public static void SetCalcAllLevels(in global::BraviLor.SDK.Entities.EntityHandle handle, bool value) => handle.Write<global::BraviLor.Relay.Common.Oblivion.ECS.Components.LeveledListTemplateComponent, bool>(global::BraviLor.Relay.Common.Oblivion.ECS.Components.LeveledListTemplateComponent.Fields.CalcAllLevels, value, global::BraviLor.SDK.Entities.WriteKind.Mirror);

    /// <summary>Reads the field value only if the backing component is present. Applies to any entity carrying the archetype.</summary>
    public static bool TryGetCalcAllLevels(in global::BraviLor.SDK.Entities.EntityHandle handle, out bool value)
    {
        if (handle.TryGetComponent<global::BraviLor.Relay.Common.Oblivion.ECS.Components.LeveledListTemplateComponent>(out var component))
        {
            value = component.CalcAllLevels;
            return true;
        }

        value = default;
        return false;
    }

    /// <summary>Reads the field value. Applies to any entity carrying the archetype.</summary>
    public static bool GetCalcEachCount(in global::BraviLor.SDK.Entities.EntityHandle handle) => handle.GetComponent<global::BraviLor.Relay.Common.Oblivion.ECS.Components.LeveledListTemplateComponent>().CalcEachCount;

    /// <summary>Writes the field value, marking the entity for sync. Applies to any entity carrying the archetype.</summary>
    public static void SetCalcEachCount(in global::BraviLor.SDK.Entities.EntityHandle handle, bool value) => handle.Write<global::BraviLor.Relay.Common.Oblivion.ECS.Components.LeveledListTemplateComponent, bool>(global::BraviLor.Relay.Common.Oblivion.ECS.Components.LeveledListTemplateComponent.Fields.CalcEachCount, value, global::BraviLor.SDK.Entities.WriteKind.Mirror);

    /// <summary>Reads the field value only if the backing component is present. Applies to any entity carrying the archetype.</summary>
    public static bool TryGetCalcEachCount(in global::BraviLor.SDK.Entities.EntityHandle handle, out bool value)
    {
        if (handle.TryGetComponent<global::BraviLor.Relay.Common.Oblivion.ECS.Components.LeveledListTemplateComponent>(out var component))
        {
            value = component.CalcEachCount;
            return true;
        }

        value = default;
        return false;
    }

    /// <summary>Reads the field value. Applies to any entity carrying the archetype.</summary>
    public static global::BraviLor.Relay.Common.Oblivion.FormId GetCreatureTemplate(in global::BraviLor.SDK.Entities.EntityHandle handle) => handle.GetComponent<global::BraviLor.Relay.Common.Oblivion.ECS.Components.LeveledListTemplateComponent>().CreatureTemplate;

    /// <summary>Writes the field value, marking the entity for sync. Applies to any entity carrying the archetype.</summary>
    public static void SetCreatureTemplate(in global::BraviLor.SDK.Entities.EntityHandle handle, global::BraviLor.Relay.Common.Oblivion.FormId value) => handle.Write<global::BraviLor.Relay.Common.Oblivion.ECS.Components.LeveledListTemplateComponent, global::BraviLor.Relay.Common.Oblivion.FormId>(global::BraviLor.Relay.Common.Oblivion.ECS.Components.LeveledListTemplateComponent.Fields.CreatureTemplate, value, global::BraviLor.SDK.Entities.WriteKind.Mirror);

    /// <summary>Reads the field value only if the backing component is present. Applies to any entity carrying the archetype.</summary>
    public static bool TryGetCreatureTemplate(in global::BraviLor.SDK.Entities.EntityHandle handle, out global::BraviLor.Relay.Common.Oblivion.FormId value)
    {
        if (handle.TryGetComponent<global::BraviLor.Relay.Common.Oblivion.ECS.Components.LeveledListTemplateComponent>(out var component))
        {
            value = component.CreatureTemplate;
            return true;
        }

        value = default;
        return false;
    }

    /// <summary>Reads the whole <c>Entries</c> value. Applies to any entity carrying the archetype.</summary>
    public static global::BraviLor.Native.Container.NativeList<global::BraviLor.Relay.Common.Oblivion.ECS.Values.LeveledListItem>.ReadOnly GetEntries(scoped in global::BraviLor.SDK.Entities.EntityHandle handle) => handle.GetComponent<global::BraviLor.Relay.Common.Oblivion.ECS.Components.LeveledListTemplateComponent>().GetEntries();

    /// <summary>Replaces the whole <c>Entries</c> value in one call — the convenience setter for collection fields. Applies to any entity carrying the archetype.</summary>
    public static void SetEntries(scoped in global::BraviLor.SDK.Entities.EntityHandle handle, in global::BraviLor.Native.Container.NativeList<global::BraviLor.Relay.Common.Oblivion.ECS.Values.LeveledListItem> value)
    {
        if (!handle.Mirrors<global::BraviLor.Relay.Common.Oblivion.ECS.Components.LeveledListTemplateComponent, global::BraviLor.Native.Container.NativeList<global::BraviLor.Relay.Common.Oblivion.ECS.Values.LeveledListItem>>(global::BraviLor.Relay.Common.Oblivion.ECS.Components.LeveledListTemplateComponent.Fields.Entries)) return;
        handle.GetComponent<global::BraviLor.Relay.Common.Oblivion.ECS.Components.LeveledListTemplateComponent>().SetEntries(in value);
    }

    /// <summary>Reads the value at <paramref name="index"/> in <c>Entries</c>. Applies to any entity carrying the archetype.</summary>
    public static global::BraviLor.Relay.Common.Oblivion.ECS.Values.LeveledListItem GetEntries(scoped in global::BraviLor.SDK.Entities.EntityHandle handle, int index) => handle.GetComponent<global::BraviLor.Relay.Common.Oblivion.ECS.Components.LeveledListTemplateComponent>().GetEntries(index);

    /// <summary>Writes the value at <paramref name="index"/> in <c>Entries</c>, marking the entity for sync. Applies to any entity carrying the archetype.</summary>
    public static void SetEntries(scoped in global::BraviLor.SDK.Entities.EntityHandle handle, int index, in global::BraviLor.Relay.Common.Oblivion.ECS.Values.LeveledListItem value)
    {
        if (!handle.Mirrors<global::BraviLor.Relay.Common.Oblivion.ECS.Components.LeveledListTemplateComponent, global::BraviLor.Native.Container.NativeList<global::BraviLor.Relay.Common.Oblivion.ECS.Values.LeveledListItem>>(global::BraviLor.Relay.Common.Oblivion.ECS.Components.LeveledListTemplateComponent.Fields.Entries)) return;
        handle.GetComponent<global::BraviLor.Relay.Common.Oblivion.ECS.Components.LeveledListTemplateComponent>().SetEntries(index, in value);
    }

    /// <summary>Probes whether <c>Entries</c> contains <paramref name="value"/>. Applies to any entity carrying the archetype.</summary>
    public static bool ContainsEntries(scoped in global::BraviLor.SDK.Entities.EntityHandle handle, in global::BraviLor.Relay.Common.Oblivion.ECS.Values.LeveledListItem value) => handle.GetComponent<global::BraviLor.Relay.Common.Oblivion.ECS.Components.LeveledListTemplateComponent>().ContainsEntries(in value);

    /// <summary>Adds <paramref name="value"/> to the end of <c>Entries</c>. Applies to any entity carrying the archetype.</summary>
    public static void AddEntries(scoped in global::BraviLor.SDK.Entities.EntityHandle handle, in global::BraviLor.Relay.Common.Oblivion.ECS.Values.LeveledListItem value)
    {
        if (!handle.Mirrors<global::BraviLor.Relay.Common.Oblivion.ECS.Components.LeveledListTemplateComponent, global::BraviLor.Native.Container.NativeList<global::BraviLor.Relay.Common.Oblivion.ECS.Values.LeveledListItem>>(global::BraviLor.Relay.Common.Oblivion.ECS.Components.LeveledListTemplateComponent.Fields.Entries)) return;
        handle.GetComponent<global::BraviLor.Relay.Common.Oblivion.ECS.Components.LeveledListTemplateComponent>().AddEntries(in value);
    }

    /// <summary>Inserts <paramref name="value"/> at <paramref name="index"/> in <c>Entries</c>, shifting later elements. Applies to any entity carrying the archetype.</summary>
    public static void InsertEntries(scoped in global::BraviLor.SDK.Entities.EntityHandle handle, int index, in global::BraviLor.Relay.Common.Oblivion.ECS.Values.LeveledListItem value)
    {
        if (!handle.Mirrors<global::BraviLor.Relay.Common.Oblivion.ECS.Components.LeveledListTemplateComponent, global::BraviLor.Native.Container.NativeList<global::BraviLor.Relay.Common.Oblivion.ECS.Values.LeveledListItem>>(global::BraviLor.Relay.Common.Oblivion.ECS.Components.LeveledListTemplateComponent.Fields.Entries)) return;
        handle.GetComponent<global::BraviLor.Relay.Common.Oblivion.ECS.Components.LeveledListTemplateComponent>().InsertEntries(index, in value);
    }

    /// <summary>Removes the value at <paramref name="index"/> in <c>Entries</c>, returning it. Applies to any entity carrying the archetype.</summary>
    public static global::BraviLor.Relay.Common.Oblivion.ECS.Values.LeveledListItem RemoveAtEntries(scoped in global::BraviLor.SDK.Entities.EntityHandle handle, int index)
    {
        if (!handle.Mirrors<global::BraviLor.Relay.Common.Oblivion.ECS.Components.LeveledListTemplateComponent, global::BraviLor.Native.Container.NativeList<global::BraviLor.Relay.Common.Oblivion.ECS.Values.LeveledListItem>>(global::BraviLor.Relay.Common.Oblivion.ECS.Components.LeveledListTemplateComponent.Fields.Entries)) return default;
        return handle.GetComponent<global::BraviLor.Relay.Common.Oblivion.ECS.Components.LeveledListTemplateComponent>().RemoveAtEntries(index);
    }

    /// <summary>Removes every value in <c>Entries</c>. Applies to any entity carrying the archetype.</summary>
    public static void ClearEntries(scoped in global::BraviLor.SDK.Entities.EntityHandle handle)
    {
        if (!handle.Mirrors<global::BraviLor.Relay.Common.Oblivion.ECS.Components.LeveledListTemplateComponent, global::BraviLor.Native.Container.NativeList<global::BraviLor.Relay.Common.Oblivion.ECS.Values.LeveledListItem>>(global::BraviLor.Relay.Common.Oblivion.ECS.Components.LeveledListTemplateComponent.Fields.Entries)) return;
        handle.GetComponent<global::BraviLor.Relay.Common.Oblivion.ECS.Components.LeveledListTemplateComponent>().ClearEntries();
    }

    /// <summary>Number of values in <c>Entries</c>. Applies to any entity carrying the archetype.</summary>
    public static int EntriesCount(scoped in global::BraviLor.SDK.Entities.EntityHandle handle) => handle.GetComponent<global::BraviLor.Relay.Common.Oblivion.ECS.Components.LeveledListTemplateComponent>().EntriesCount;

    /// <summary>
    /// The full component set for LeveledListTemplate  — every component this archetype’s fields
    /// read or write.
    /// </summary>
    public static global::BraviLor.SDK.Archetypes.ComponentSet Components { get; } = global::BraviLor.SDK.Archetypes.ComponentSet.Of<global::BraviLor.Relay.Common.Oblivion.ECS.Components.LeveledListTemplateComponent>();
}

/// <summary>Namespaced view of the <c>Entries</c> field: <c>.Get()</c>/<c>.Set(...)</c> (bulk), <c>.Get(index)</c>/<c>.Set(index, ...)</c> (index-based), <c>.Contains(value)</c>, <c>.Add(value)</c>/<c>.Insert(index, value)</c>, <c>.RemoveAt(index)</c>, <c>.Clear()</c>, <c>.Count</c>. Applies to any entity carrying the archetype.</summary>
public readonly ref struct LeveledListTemplateMixinEntries
{
    private readonly global::BraviLor.SDK.Entities.EntityHandle _handle;

    /// <summary>Wraps the given entity handle.</summary>
    public LeveledListTemplateMixinEntries(in global::BraviLor.SDK.Entities.EntityHandle handle) => _handle = handle;

    /// <summary>Reads the field's whole value.</summary>
    public global::BraviLor.Native.Container.NativeList<global::BraviLor.Relay.Common.Oblivion.ECS.Values.LeveledListItem>.ReadOnly Get() => LeveledListTemplateMixinAccessors.GetEntries(in _handle);

    /// <summary>Replaces the whole field value in one call — the convenience setter for collection fields.</summary>
    public void Set(in global::BraviLor.Native.Container.NativeList<global::BraviLor.Relay.Common.Oblivion.ECS.Values.LeveledListItem> value) => LeveledListTemplateMixinAccessors.SetEntries(in _handle, in value);

    /// <summary>Reads the element at <paramref name="index"/>.</summary>
    public global::BraviLor.Relay.Common.Oblivion.ECS.Values.LeveledListItem Get(int index) => LeveledListTemplateMixinAccessors.GetEntries(in _handle, index);

    /// <summary>Writes the element at <paramref name="index"/>.</summary>
    public void Set(int index, in global::BraviLor.Relay.Common.Oblivion.ECS.Values.LeveledListItem value) => LeveledListTemplateMixinAccessors.SetEntries(in _handle, index, in value);

    /// <summary>Whether the collection contains <paramref name="value"/>.</summary>
    public bool Contains(in global::BraviLor.Relay.Common.Oblivion.ECS.Values.LeveledListItem value) => LeveledListTemplateMixinAccessors.ContainsEntries(in _handle, in value);

    /// <summary>Adds <paramref name="value"/> to the end of the collection.</summary>
    public void Add(in global::BraviLor.Relay.Common.Oblivion.ECS.Values.LeveledListItem value) => LeveledListTemplateMixinAccessors.AddEntries(in _handle, in value);

    /// <summary>Inserts <paramref name="value"/> at <paramref name="index"/>, shifting later elements.</summary>
    public void Insert(int index, in global::BraviLor.Relay.Common.Oblivion.ECS.Values.LeveledListItem value) => LeveledListTemplateMixinAccessors.InsertEntries(in _handle, index, in value);

    /// <summary>Removes the value at <paramref name="index"/>, returning it.</summary>
    public global::BraviLor.Relay.Common.Oblivion.ECS.Values.LeveledListItem RemoveAt(int index) => LeveledListTemplateMixinAccessors.RemoveAtEntries(in _handle, index);

    /// <summary>Removes every value.</summary>
    public void Clear() => LeveledListTemplateMixinAccessors.ClearEntries(in _handle);

    /// <summary>Number of values in the collection.</summary>
    public int Count => LeveledListTemplateMixinAccessors.EntriesCount(in _handle);
}
