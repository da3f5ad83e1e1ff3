/*
 * Exposes entity-handle accessors for two container components: one holds a list of InventoryEntry
 * items, the other holds template flags, a merchant reference id, barter gold and a list of
 * BaseContainerItem entries. Each static accessors class reads a field by fetching the component
 * from the handle with GetComponent, or with TryGetComponent in the TryGet methods. List mutations
 * first ask the handle whether it mirrors the component's Items field and return early if it does
 * not. Scalar writes instead pass WriteKind.Mirror to the handle's Write call. The two ref-struct
 * wrappers bind one handle and forward every list operation to the matching static accessor,
 * adding no state or checks of their own.
 */
using System.Diagnostics.CodeAnalysis;
using BraviLor.Native.Container;
using BraviLor.Relay.Common.Oblivion.ECS.Components;
using BraviLor.Relay.Common.Oblivion.ECS.Values;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Entities;

namespace OblivionMP.SDK.Common.Archetypes.Mixins;

#nullable disable

// ─────────────────────────────────────────────────────────────────────────
// ContainerItems accessors
// ─────────────────────────────────────────────────────────────────────────

[SuppressMessage("ReSharper", "RedundantNameQualifier")]
[SuppressMessage("ReSharper", "ArrangeNamespaceBody")]
[System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
public static class ContainerItemsAccessors
{
    /// <summary>
    /// Reports only whether the entity carries ContainerItemsComponent. The Get and list accessors
    /// below fetch the component with GetComponent and do no presence check of their own, and this
    /// class offers no TryGet form, so callers can test presence here first.
    /// </summary>
    public static bool Has(in global::BraviLor.SDK.Entities.EntityHandle handle)
        => handle.HasComponent<global::BraviLor.Relay.Common.Oblivion.ECS.Components.ContainerItemsComponent>();

    /// <summary>Read Items.</summary>
    public static global::BraviLor.Native.Container.NativeList<global::BraviLor.Relay.Common.Oblivion.ECS.Values.InventoryEntry>.ReadOnly GetItems(scoped in global::BraviLor.SDK.Entities.EntityHandle handle) => handle.GetComponent<global::BraviLor.Relay.Common.Oblivion.ECS.Components.ContainerItemsComponent>().GetItems();
    
    /// <summary>Write Items. No-op on read-only handles.</summary>
    public static void SetItems(scoped in global::BraviLor.SDK.Entities.EntityHandle handle, in global::BraviLor.Native.Container.NativeList<global::BraviLor.Relay.Common.Oblivion.ECS.Values.InventoryEntry> value) { if (!handle.Mirrors<global::BraviLor.Relay.Common.Oblivion.ECS.Components.ContainerItemsComponent, global::BraviLor.Native.Container.NativeList<global::BraviLor.Relay.Common.Oblivion.ECS.Values.InventoryEntry>>(global::BraviLor.Relay.Common.Oblivion.ECS.Components.ContainerItemsComponent.Fields.Items)) return;   handle.GetComponent<global::BraviLor.Relay.Common.Oblivion.ECS.Components.ContainerItemsComponent>().SetItems(in value); }
    /// <summary>Element read.</summary>
    public static global::BraviLor.Relay.Common.Oblivion.ECS.Values.InventoryEntry GetItems(scoped in global::BraviLor.SDK.Entities.EntityHandle handle, int index) => handle.GetComponent<global::BraviLor.Relay.Common.Oblivion.ECS.Components.ContainerItemsComponent>().GetItems(index);
    
    /// <summary>Element write. No-op on read-only handles.</summary>
    public static void SetItems(scoped in global::BraviLor.SDK.Entities.EntityHandle handle, int index, in global::BraviLor.Relay.Common.Oblivion.ECS.Values.InventoryEntry value) { if (!handle.Mirrors<global::BraviLor.Relay.Common.Oblivion.ECS.Components.ContainerItemsComponent, global::BraviLor.Native.Container.NativeList<global::BraviLor.Relay.Common.Oblivion.ECS.Values.InventoryEntry>>(global::BraviLor.Relay.Common.Oblivion.ECS.Components.ContainerItemsComponent.Fields.Items)) return;   handle.GetComponent<global::BraviLor.Relay.Common.Oblivion.ECS.Components.ContainerItemsComponent>().SetItems(index, in value); }
    /// <summary>Contains.</summary>
    public static bool ContainsItems(scoped in global::BraviLor.SDK.Entities.EntityHandle handle, in global::BraviLor.Relay.Common.Oblivion.ECS.Values.InventoryEntry value) => handle.GetComponent<global::BraviLor.Relay.Common.Oblivion.ECS.Components.ContainerItemsComponent>().ContainsItems(in value);
    /// <summary>Append. No-op on read-only handles.</summary>
    public static void AddItems(scoped in global::BraviLor.SDK.Entities.EntityHandle handle, in global::BraviLor.Relay.Common.Oblivion.ECS.Values.InventoryEntry value) { if (!handle.Mirrors<global::BraviLor.Relay.Common.Oblivion.ECS.Components.ContainerItemsComponent, global::BraviLor.Native.Container.NativeList<global::BraviLor.Relay.Common.Oblivion.ECS.Values.InventoryEntry>>(global::BraviLor.Relay.Common.Oblivion.ECS.Components.ContainerItemsComponent.Fields.Items)) return;   handle.GetComponent<global::BraviLor.Relay.Common.Oblivion.ECS.Components.ContainerItemsComponent>().AddItems(in value); }
    /// <summary>Insert at. No-op on read-only handles.</summary>
    public static void InsertItems(scoped in global::BraviLor.SDK.Entities.EntityHandle handle, int index, in global::BraviLor.Relay.Common.Oblivion.ECS.Values.InventoryEntry value) { if (!handle.Mirrors<global::BraviLor.Relay.Common.Oblivion.ECS.Components.ContainerItemsComponent, global::BraviLor.Native.Container.NativeList<global::BraviLor.Relay.Common.Oblivion.ECS.Values.InventoryEntry>>(global::BraviLor.Relay.Common.Oblivion.ECS.Components.ContainerItemsComponent.Fields.Items)) return;   handle.GetComponent<global::BraviLor.Relay.Common.Oblivion.ECS.Components.ContainerItemsComponent>().InsertItems(index, in value); }
    /// <summary>RemoveAt.</summary>
    public static global::BraviLor.Relay.Common.Oblivion.ECS.Values.InventoryEntry RemoveAtItems(scoped in global::BraviLor.SDK.Entities.EntityHandle handle, int index) { if (!handle.Mirrors<global::BraviLor.Relay.Common.Oblivion.ECS.Components.ContainerItemsComponent, global::BraviLor.Native.Container.NativeList<global::BraviLor.Relay.Common.Oblivion.ECS.Values.InventoryEntry>>(global::BraviLor.Relay.Common.Oblivion.ECS.Components.ContainerItemsComponent.Fields.Items)) return default;   return handle.GetComponent<global::BraviLor.Relay.Common.Oblivion.ECS.Components.ContainerItemsComponent>().RemoveAtItems(index); }
    /// <summary>Clear. No-op on read-only handles.</summary>
    public static void ClearItems(scoped in global::BraviLor.SDK.Entities.EntityHandle handle) { if (!handle.Mirrors<global::BraviLor.Relay.Common.Oblivion.ECS.Components.ContainerItemsComponent, global::BraviLor.Native.Container.NativeList<global::BraviLor.Relay.Common.Oblivion.ECS.Values.InventoryEntry>>(global::BraviLor.Relay.Common.Oblivion.ECS.Components.ContainerItemsComponent.Fields.Items)) return;   handle.GetComponent<global::BraviLor.Relay.Common.Oblivion.ECS.Components.ContainerItemsComponent>().ClearItems(); }
    /// <summary>Count.</summary>
    public static int ItemsCount(scoped in global::BraviLor.SDK.Entities.EntityHandle handle) => handle.GetComponent<global::BraviLor.Relay.Common.Oblivion.ECS.Components.ContainerItemsComponent>().ItemsCount;

    /// <summary>
    /// Built once, when the class is first initialized, from exactly one component type, so the set
    /// names only ContainerItemsComponent. As a get-only auto-property it returns the same instance
    /// on every access.
    /// </summary>
    public static global::BraviLor.SDK.Archetypes.ComponentSet Components { get; } = global::BraviLor.SDK.Archetypes.ComponentSet.Of<global::BraviLor.Relay.Common.Oblivion.ECS.Components.ContainerItemsComponent>();
}

/// <summary>List-field mixin helper for <c>Items</c>. Mutations persist automatically.</summary>
public readonly ref struct ContainerItemsItems
{
    /// <summary>
    /// The handle every forwarded call acts on. Being readonly, it is fixed at construction, so all
    /// operations on one wrapper target the same entity.
    /// </summary>
    private readonly global::BraviLor.SDK.Entities.EntityHandle _handle;
    /// <summary>
    /// No check is made here that the entity has the component or that the handle mirrors Items.
    /// Those outcomes only surface when a forwarded member runs.
    /// </summary>
    public ContainerItemsItems(in global::BraviLor.SDK.Entities.EntityHandle handle) => _handle = handle;
    /// <summary>
    /// Returns the list through its ReadOnly view, so changes must go through Set, Add, Insert,
    /// RemoveAt or Clear on this wrapper, which carry the mirror check.
    /// </summary>
    public global::BraviLor.Native.Container.NativeList<global::BraviLor.Relay.Common.Oblivion.ECS.Values.InventoryEntry>.ReadOnly Get() => ContainerItemsAccessors.GetItems(in _handle);
    /// <summary>
    /// Replaces the whole list in one call. When the handle does not mirror Items, nothing is
    /// replaced and no error is raised, so callers that need to know the outcome must check
    /// separately.
    /// </summary>
    public void Set(in global::BraviLor.Native.Container.NativeList<global::BraviLor.Relay.Common.Oblivion.ECS.Values.InventoryEntry> value) => ContainerItemsAccessors.SetItems(in _handle, in value);
    /// <summary>
    /// Element read with no mirror check, so it works on any handle that has the component. Index
    /// range handling is left to the component's GetItems(index).
    /// </summary>
    public global::BraviLor.Relay.Common.Oblivion.ECS.Values.InventoryEntry Get(int index) => ContainerItemsAccessors.GetItems(in _handle, index);
    /// <summary>
    /// Overwrites one slot rather than appending. A handle that does not mirror Items leaves the
    /// slot unchanged.
    /// </summary>
    public void Set(int index, in global::BraviLor.Relay.Common.Oblivion.ECS.Values.InventoryEntry value) => ContainerItemsAccessors.SetItems(in _handle, index, in value);
    /// <summary>
    /// Membership test with the value passed by in-reference. Like the other reads, it skips the
    /// mirror check, and how two entries compare equal is decided by the component's ContainsItems.
    /// </summary>
    public bool Contains(in global::BraviLor.Relay.Common.Oblivion.ECS.Values.InventoryEntry value) => ContainerItemsAccessors.ContainsItems(in _handle, in value);
    /// <summary>
    /// Appends at the end. For example, on a list with Count 3, a successful Add makes Count 4,
    /// while on a non-mirroring handle it stays 3.
    /// </summary>
    public void Add(in global::BraviLor.Relay.Common.Oblivion.ECS.Values.InventoryEntry value) => ContainerItemsAccessors.AddItems(in _handle, in value);
    /// <summary>
    /// Inserts at index when the handle mirrors Items and silently does nothing otherwise. Bounds
    /// handling lies with the component's InsertItems.
    /// </summary>
    public void Insert(int index, in global::BraviLor.Relay.Common.Oblivion.ECS.Values.InventoryEntry value) => ContainerItemsAccessors.InsertItems(in _handle, index, in value);
    /// <summary>
    /// Returns the removed entry when the handle mirrors Items. Otherwise it returns
    /// default(InventoryEntry) and removes nothing, so a default result alone does not prove that
    /// an element was removed.
    /// </summary>
    public global::BraviLor.Relay.Common.Oblivion.ECS.Values.InventoryEntry RemoveAt(int index) => ContainerItemsAccessors.RemoveAtItems(in _handle, index);
    /// <summary>
    /// Empties the list in one call when the handle mirrors Items, after which Count reads 0. On
    /// any other handle the list keeps its entries.
    /// </summary>
    public void Clear() => ContainerItemsAccessors.ClearItems(in _handle);
    /// <summary>
    /// Computed on every access from the component rather than cached in the wrapper, so it
    /// reflects changes made since the wrapper was created.
    /// </summary>
    public int Count { get => ContainerItemsAccessors.ItemsCount(in _handle); }
}

// ─────────────────────────────────────────────────────────────────────────
// ContainerTemplateMixin accessors
// ─────────────────────────────────────────────────────────────────────────

[SuppressMessage("ReSharper", "RedundantNameQualifier")]
[SuppressMessage("ReSharper", "ArrangeNamespaceBody")]
[System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
public static class ContainerTemplateMixinAccessors
{
    /// <summary>
    /// Presence test for ContainerTemplateComponent. The Get accessors below call GetComponent
    /// directly, while each TryGet accessor does its own presence check and needs no prior call to
    /// this.
    /// </summary>
    public static bool Has(in global::BraviLor.SDK.Entities.EntityHandle handle)
        => handle.HasComponent<global::BraviLor.Relay.Common.Oblivion.ECS.Components.ContainerTemplateComponent>();

    /// <summary>Read IsOwnedByMerchant.</summary>
    public static bool GetIsOwnedByMerchant(in global::BraviLor.SDK.Entities.EntityHandle handle) => handle.GetComponent<global::BraviLor.Relay.Common.Oblivion.ECS.Components.ContainerTemplateComponent>().IsOwnedByMerchant;
    
    /// <summary>Write IsOwnedByMerchant. No-op on read-only handles.</summary>
    public static void SetIsOwnedByMerchant(in global::BraviLor.SDK.Entities.EntityHandle handle, bool value) => handle.Write<global::BraviLor.Relay.Common.Oblivion.ECS.Components.ContainerTemplateComponent, bool>(global::BraviLor.Relay.Common.Oblivion.ECS.Components.ContainerTemplateComponent.Fields.IsOwnedByMerchant, value, global::BraviLor.SDK.Entities.WriteKind.Mirror);
    /// <summary>Try-read IsOwnedByMerchant.</summary>
    public static bool TryGetIsOwnedByMerchant(in global::BraviLor.SDK.Entities.EntityHandle handle, out bool value)
    {
        // TryGetComponent both tests presence and yields the component, so the field comes from
        // one lookup instead of a Has call followed by GetComponent.
        if (handle.TryGetComponent<global::BraviLor.Relay.Common.Oblivion.ECS.Components.ContainerTemplateComponent>(out var __c)) { value = __c.IsOwnedByMerchant; return true; }
        // On absence the out value is false, which is also a legal stored flag. Only the return
        // value tells a missing component apart from a false IsOwnedByMerchant.
        value = default; return false;
    }
    /// <summary>Read Respawns.</summary>
    public static bool GetRespawns(in global::BraviLor.SDK.Entities.EntityHandle handle) => handle.GetComponent<global::BraviLor.Relay.Common.Oblivion.ECS.Components.ContainerTemplateComponent>().Respawns;
    
    /// <summary>Write Respawns. No-op on read-only handles.</summary>
    public static void SetRespawns(in global::BraviLor.SDK.Entities.EntityHandle handle, bool value) => handle.Write<global::BraviLor.Relay.Common.Oblivion.ECS.Components.ContainerTemplateComponent, bool>(global::BraviLor.Relay.Common.Oblivion.ECS.Components.ContainerTemplateComponent.Fields.Respawns, value, global::BraviLor.SDK.Entities.WriteKind.Mirror);
    /// <summary>Try-read Respawns.</summary>
    public static bool TryGetRespawns(in global::BraviLor.SDK.Entities.EntityHandle handle, out bool value)
    {
        // Same single-lookup pattern as TryGetIsOwnedByMerchant, reading Respawns from the
        // component obtained by TryGetComponent.
        if (handle.TryGetComponent<global::BraviLor.Relay.Common.Oblivion.ECS.Components.ContainerTemplateComponent>(out var __c)) { value = __c.Respawns; return true; }
        // Returns false with value false when the component is missing. The flag's own value
        // cannot signal that the component is absent.
        value = default; return false;
    }
    /// <summary>Read IsRollPending.</summary>
    public static bool GetIsRollPending(in global::BraviLor.SDK.Entities.EntityHandle handle) => handle.GetComponent<global::BraviLor.Relay.Common.Oblivion.ECS.Components.ContainerTemplateComponent>().IsRollPending;
    
    /// <summary>Write IsRollPending. No-op on read-only handles.</summary>
    public static void SetIsRollPending(in global::BraviLor.SDK.Entities.EntityHandle handle, bool value) => handle.Write<global::BraviLor.Relay.Common.Oblivion.ECS.Components.ContainerTemplateComponent, bool>(global::BraviLor.Relay.Common.Oblivion.ECS.Components.ContainerTemplateComponent.Fields.IsRollPending, value, global::BraviLor.SDK.Entities.WriteKind.Mirror);
    /// <summary>Try-read IsRollPending.</summary>
    public static bool TryGetIsRollPending(in global::BraviLor.SDK.Entities.EntityHandle handle, out bool value)
    {
        // Reads IsRollPending from the one component lookup. No mirror or write state is involved
        // in any TryGet accessor.
        if (handle.TryGetComponent<global::BraviLor.Relay.Common.Oblivion.ECS.Components.ContainerTemplateComponent>(out var __c)) { value = __c.IsRollPending; return true; }
        // A missing component gives value false and result false. A present component with the
        // flag cleared gives the same value, so the return value is the one to test.
        value = default; return false;
    }
    /// <summary>Read MerchantRefId.</summary>
    public static uint GetMerchantRefId(in global::BraviLor.SDK.Entities.EntityHandle handle) => handle.GetComponent<global::BraviLor.Relay.Common.Oblivion.ECS.Components.ContainerTemplateComponent>().MerchantRefId;
    
    /// <summary>Write MerchantRefId. No-op on read-only handles.</summary>
    public static void SetMerchantRefId(in global::BraviLor.SDK.Entities.EntityHandle handle, uint value) => handle.Write<global::BraviLor.Relay.Common.Oblivion.ECS.Components.ContainerTemplateComponent, uint>(global::BraviLor.Relay.Common.Oblivion.ECS.Components.ContainerTemplateComponent.Fields.MerchantRefId, value, global::BraviLor.SDK.Entities.WriteKind.Mirror);
    /// <summary>Try-read MerchantRefId.</summary>
    public static bool TryGetMerchantRefId(in global::BraviLor.SDK.Entities.EntityHandle handle, out uint value)
    {
        // MerchantRefId is read as a uint from the looked-up component, and the read works on any
        // handle that has the component.
        if (handle.TryGetComponent<global::BraviLor.Relay.Common.Oblivion.ECS.Components.ContainerTemplateComponent>(out var __c)) { value = __c.MerchantRefId; return true; }
        // On absence the out value is 0. For example, a component whose MerchantRefId is 0 gives
        // value 0 and true, while a missing component gives value 0 and false.
        value = default; return false;
    }
    /// <summary>Read BarterGold.</summary>
    public static int GetBarterGold(in global::BraviLor.SDK.Entities.EntityHandle handle) => handle.GetComponent<global::BraviLor.Relay.Common.Oblivion.ECS.Components.ContainerTemplateComponent>().BarterGold;
    
    /// <summary>Write BarterGold. No-op on read-only handles.</summary>
    public static void SetBarterGold(in global::BraviLor.SDK.Entities.EntityHandle handle, int value) => handle.Write<global::BraviLor.Relay.Common.Oblivion.ECS.Components.ContainerTemplateComponent, int>(global::BraviLor.Relay.Common.Oblivion.ECS.Components.ContainerTemplateComponent.Fields.BarterGold, value, global::BraviLor.SDK.Entities.WriteKind.Mirror);
    /// <summary>Try-read BarterGold.</summary>
    public static bool TryGetBarterGold(in global::BraviLor.SDK.Entities.EntityHandle handle, out int value)
    {
        // BarterGold is read as an int, so unlike MerchantRefId it can hold negative values. It is
        // taken from the single TryGetComponent lookup.
        if (handle.TryGetComponent<global::BraviLor.Relay.Common.Oblivion.ECS.Components.ContainerTemplateComponent>(out var __c)) { value = __c.BarterGold; return true; }
        // A missing component yields value 0 and false, while a present component storing 0 gold
        // yields 0 and true, so test the result before trusting the amount.
        value = default; return false;
    }
    /// <summary>Read Items.</summary>
    public static global::BraviLor.Native.Container.NativeList<global::BraviLor.Relay.Common.Oblivion.ECS.Values.BaseContainerItem>.ReadOnly GetItems(scoped in global::BraviLor.SDK.Entities.EntityHandle handle) => handle.GetComponent<global::BraviLor.Relay.Common.Oblivion.ECS.Components.ContainerTemplateComponent>().GetItems();
    
    /// <summary>Write Items. No-op on read-only handles.</summary>
    public static void SetItems(scoped in global::BraviLor.SDK.Entities.EntityHandle handle, in global::BraviLor.Native.Container.NativeList<global::BraviLor.Relay.Common.Oblivion.ECS.Values.BaseContainerItem> value) { if (!handle.Mirrors<global::BraviLor.Relay.Common.Oblivion.ECS.Components.ContainerTemplateComponent, global::BraviLor.Native.Container.NativeList<global::BraviLor.Relay.Common.Oblivion.ECS.Values.BaseContainerItem>>(global::BraviLor.Relay.Common.Oblivion.ECS.Components.ContainerTemplateComponent.Fields.Items)) return;   handle.GetComponent<global::BraviLor.Relay.Common.Oblivion.ECS.Components.ContainerTemplateComponent>().SetItems(in value); }
    /// <summary>Element read.</summary>
    public static global::BraviLor.Relay.Common.Oblivion.ECS.Values.BaseContainerItem GetItems(scoped in global::BraviLor.SDK.Entities.EntityHandle handle, int index) => handle.GetComponent<global::BraviLor.Relay.Common.Oblivion.ECS.Components.ContainerTemplateComponent>().GetItems(index);
    
    /// <summary>Element write. No-op on read-only handles.</summary>
    public static void SetItems(scoped in global::BraviLor.SDK.Entities.EntityHandle handle, int index, in global::BraviLor.Relay.Common.Oblivion.ECS.Values.BaseContainerItem value) { if (!handle.Mirrors<global::BraviLor.Relay.Common.Oblivion.ECS.Components.ContainerTemplateComponent, global::BraviLor.Native.Container.NativeList<global::BraviLor.Relay.Common.Oblivion.ECS.Values.BaseContainerItem>>(global::BraviLor.Relay.Common.Oblivion.ECS.Components.ContainerTemplateComponent.Fields.Items)) return;   handle.GetComponent<global::BraviLor.Relay.Common.Oblivion.ECS.Components.ContainerTemplateComponent>().SetItems(index, in value); }
    /// <summary>Contains.</summary>
    public static bool ContainsItems(scoped in global::BraviLor.SDK.Entities.EntityHandle handle, in global::BraviLor.Relay.Common.Oblivion.ECS.Values.BaseContainerItem value) => handle.GetComponent<global::BraviLor.Relay.Common.Oblivion.ECS.Components.ContainerTemplateComponent>().ContainsItems(in value);
    /// <summary>Append. No-op on read-only handles.</summary>
    public static void AddItems(scoped in global::BraviLor.SDK.Entities.EntityHandle handle, in global::BraviLor.Relay.Common.Oblivion.ECS.Values.BaseContainerItem value) { if (!handle.Mirrors<global::BraviLor.Relay.Common.Oblivion.ECS.Components.ContainerTemplateComponent, global::BraviLor.Native.Container.NativeList<global::BraviLor.Relay.Common.Oblivion.ECS.Values.BaseContainerItem>>(global::BraviLor.Relay.Common.Oblivion.ECS.Components.ContainerTemplateComponent.Fields.Items)) return;   handle.GetComponent<global::BraviLor.Relay.Common.Oblivion.ECS.Components.ContainerTemplateComponent>().AddItems(in value); }
    /// <summary>Insert at. No-op on read-only handles.</summary>
    public static void InsertItems(scoped in global::BraviLor.SDK.Entities.EntityHandle handle, int index, in global::BraviLor.Relay.Common.Oblivion.ECS.Values.BaseContainerItem value) { if (!handle.Mirrors<global::BraviLor.Relay.Common.Oblivion.ECS.Components.ContainerTemplateComponent, global::BraviLor.Native.Container.NativeList<global::BraviLor.Relay.Common.Oblivion.ECS.Values.BaseContainerItem>>(global::BraviLor.Relay.Common.Oblivion.ECS.Components.ContainerTemplateComponent.Fields.Items)) return;   handle.GetComponent<global::BraviLor.Relay.Common.Oblivion.ECS.Components.ContainerTemplateComponent>().InsertItems(index, in value); }
    /// <summary>RemoveAt.</summary>
    public static global::BraviLor.Relay.Common.Oblivion.ECS.Values.BaseContainerItem RemoveAtItems(scoped in global::BraviLor.SDK.Entities.EntityHandle handle, int index) { if (!handle.Mirrors<global::BraviLor.Relay.Common.Oblivion.ECS.Components.ContainerTemplateComponent, global::BraviLor.Native.Container.NativeList<global::BraviLor.Relay.Common.Oblivion.ECS.Values.BaseContainerItem>>(global::BraviLor.Relay.Common.Oblivion.ECS.Components.ContainerTemplateComponent.Fields.Items)) return default;   return handle.GetComponent<global::BraviLor.Relay.Common.Oblivion.ECS.Components.ContainerTemplateComponent>().RemoveAtItems(index); }
    /// <summary>Clear. No-op on read-only handles.</summary>
    public static void ClearItems(scoped in global::BraviLor.SDK.Entities.EntityHandle handle) { if (!handle.Mirrors<global::BraviLor.Relay.Common.Oblivion.ECS.Components.ContainerTemplateComponent, global::BraviLor.Native.Container.NativeList<global::BraviLor.Relay.Common.Oblivion.ECS.Values.BaseContainerItem>>(global::BraviLor.Relay.Common.Oblivion.ECS.Components.ContainerTemplateComponent.Fields.Items)) return;   handle.GetComponent<global::BraviLor.Relay.Common.Oblivion.ECS.Components.ContainerTemplateComponent>().ClearItems(); }
    /// <summary>Count.</summary>
    public static int ItemsCount(scoped in global::BraviLor.SDK.Entities.EntityHandle handle) => handle.GetComponent<global::BraviLor.Relay.Common.Oblivion.ECS.Components.ContainerTemplateComponent>().ItemsCount;

    /// <summary>
    /// Holds a set built from ContainerTemplateComponent alone. It is created once on class
    /// initialization and shared by every access.
    /// </summary>
    public static global::BraviLor.SDK.Archetypes.ComponentSet Components { get; } = global::BraviLor.SDK.Archetypes.ComponentSet.Of<global::BraviLor.Relay.Common.Oblivion.ECS.Components.ContainerTemplateComponent>();
}

/// <summary>List-field mixin helper for <c>Items</c>. Mutations persist automatically.</summary>
public readonly ref struct ContainerTemplateMixinItems
{
    /// <summary>
    /// The bound entity handle. Every member below routes through ContainerTemplateMixinAccessors
    /// with this handle, so Items here are the BaseContainerItem entries of the template component,
    /// not the InventoryEntry list of ContainerItemsComponent.
    /// </summary>
    private readonly global::BraviLor.SDK.Entities.EntityHandle _handle;
    /// <summary>
    /// As a readonly ref struct, the wrapper can only live on the stack. It cannot be boxed, stored
    /// in a class field, or captured by a lambda or across an await, so obtain it where it is used.
    /// </summary>
    public ContainerTemplateMixinItems(in global::BraviLor.SDK.Entities.EntityHandle handle) => _handle = handle;
    /// <summary>
    /// Read-only view of the template list. Changing the list needs the mutating members below.
    /// </summary>
    public global::BraviLor.Native.Container.NativeList<global::BraviLor.Relay.Common.Oblivion.ECS.Values.BaseContainerItem>.ReadOnly Get() => ContainerTemplateMixinAccessors.GetItems(in _handle);
    /// <summary>
    /// Whole-list replacement. It is skipped without error when the handle does not mirror the
    /// template Items field.
    /// </summary>
    public void Set(in global::BraviLor.Native.Container.NativeList<global::BraviLor.Relay.Common.Oblivion.ECS.Values.BaseContainerItem> value) => ContainerTemplateMixinAccessors.SetItems(in _handle, in value);
    /// <summary>
    /// Element read without a mirror check. Index handling belongs to the component's
    /// GetItems(index).
    /// </summary>
    public global::BraviLor.Relay.Common.Oblivion.ECS.Values.BaseContainerItem Get(int index) => ContainerTemplateMixinAccessors.GetItems(in _handle, index);
    /// <summary>
    /// Overwrites one existing slot. A non-mirroring handle leaves the list as it was.
    /// </summary>
    public void Set(int index, in global::BraviLor.Relay.Common.Oblivion.ECS.Values.BaseContainerItem value) => ContainerTemplateMixinAccessors.SetItems(in _handle, index, in value);
    /// <summary>
    /// Membership test that needs no mirror check. Equality of BaseContainerItem values is decided
    /// by the component.
    /// </summary>
    public bool Contains(in global::BraviLor.Relay.Common.Oblivion.ECS.Values.BaseContainerItem value) => ContainerTemplateMixinAccessors.ContainsItems(in _handle, in value);
    /// <summary>
    /// Appends one entry. Count grows by one when the handle mirrors Items and is unchanged
    /// otherwise.
    /// </summary>
    public void Add(in global::BraviLor.Relay.Common.Oblivion.ECS.Values.BaseContainerItem value) => ContainerTemplateMixinAccessors.AddItems(in _handle, in value);
    /// <summary>
    /// Inserts at index when the handle mirrors Items. Bounds handling lies with the component's
    /// InsertItems.
    /// </summary>
    public void Insert(int index, in global::BraviLor.Relay.Common.Oblivion.ECS.Values.BaseContainerItem value) => ContainerTemplateMixinAccessors.InsertItems(in _handle, index, in value);
    /// <summary>
    /// On a non-mirroring handle this yields default(BaseContainerItem) and removes nothing. When
    /// the outcome matters, compare Count before and after.
    /// </summary>
    public global::BraviLor.Relay.Common.Oblivion.ECS.Values.BaseContainerItem RemoveAt(int index) => ContainerTemplateMixinAccessors.RemoveAtItems(in _handle, index);
    /// <summary>
    /// Clears the template list in one call, guarded by the same mirror check as the other writes.
    /// </summary>
    public void Clear() => ContainerTemplateMixinAccessors.ClearItems(in _handle);
    /// <summary>
    /// Recomputed from the component on every access rather than held by the wrapper, so it follows
    /// any earlier mutation.
    /// </summary>
    public int Count { get => ContainerTemplateMixinAccessors.ItemsCount(in _handle); }
}
