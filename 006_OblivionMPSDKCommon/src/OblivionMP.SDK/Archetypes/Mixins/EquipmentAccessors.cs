/*
 * Accessors for EquipmentComponent: two scalar fields, CurrentPoison and IsServerSeeded, an Items
 * list of InventoryEntry values, and the EquipmentItems ref-struct view over that list. Scalars
 * follow the same pattern as the other mixins. GetComponent reads a field, handle.Write stores one
 * by field constant, and TryGet does one lookup with a default fallback. List mutations (set, add,
 * insert, remove, clear) first check handle.Mirrors for the Items field and return early when it
 * is false. Reads, Contains and ItemsCount are not gated.
 */
using System.ComponentModel;
using BraviLor.Native.Container;
using BraviLor.Relay.Common.Oblivion.ECS.Components;
using BraviLor.Relay.Common.Oblivion.ECS.Values;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Entities;

namespace OblivionMP.SDK.Common.Archetypes.Mixins;

[EditorBrowsable(EditorBrowsableState.Never)]
public static class EquipmentAccessors
{
    public static bool Has(in EntityHandle handle) => handle.HasComponent<EquipmentComponent>();

    public static NetworkFormId GetCurrentPoison(in EntityHandle handle)
        => handle.GetComponent<EquipmentComponent>().CurrentPoison;
    public static void SetCurrentPoison(in EntityHandle handle, NetworkFormId value)
        => handle.Write<EquipmentComponent, NetworkFormId>(EquipmentComponent.Fields.CurrentPoison, value);

    /// <summary>
    /// Does a single TryGetComponent lookup; on a missing component value is default(NetworkFormId)
    /// and the result is false.
    /// </summary>
    public static bool TryGetCurrentPoison(in EntityHandle handle, out NetworkFormId value)
    {
        if (handle.TryGetComponent<EquipmentComponent>(out var c))
        {
            value = c.CurrentPoison;
            return true;
        }
        value = default;
        return false;
    }

    public static bool GetIsServerSeeded(in EntityHandle handle)
        => handle.GetComponent<EquipmentComponent>().IsServerSeeded;
    public static void SetIsServerSeeded(in EntityHandle handle, bool value)
        => handle.Write<EquipmentComponent, bool>(EquipmentComponent.Fields.IsServerSeeded, value);

    /// <summary>
    /// A false value can mean either an absent component or a stored IsServerSeeded of false; only
    /// the return value separates the two.
    /// </summary>
    public static bool TryGetIsServerSeeded(in EntityHandle handle, out bool value)
    {
        if (handle.TryGetComponent<EquipmentComponent>(out var c))
        {
            value = c.IsServerSeeded;
            return true;
        }
        value = default;
        return false;
    }

    /// <summary>
    /// Returns the component's read-only list view; any change has to go through the gated
    /// mutators, not through this view.
    /// </summary>
    public static NativeList<InventoryEntry>.ReadOnly GetItems(scoped in EntityHandle handle)
        => handle.GetComponent<EquipmentComponent>().GetItems();
    public static void SetItems(scoped in EntityHandle handle, in NativeList<InventoryEntry> value)
    {
        if (!handle.Mirrors<EquipmentComponent, NativeList<InventoryEntry>>(EquipmentComponent.Fields.Items)) return;
        handle.GetComponent<EquipmentComponent>().SetItems(value);
    }

    /// <summary>
    /// Index-based overload; bounds are whatever the component's GetItems(index) enforces, since no
    /// check happens here.
    /// </summary>
    public static InventoryEntry GetItems(scoped in EntityHandle handle, int index)
        => handle.GetComponent<EquipmentComponent>().GetItems(index);
    /// <summary>
    /// When Mirrors rejects the Items field, the element at index is left unchanged and no error is
    /// raised.
    /// </summary>
    public static void SetItems(scoped in EntityHandle handle, int index, in InventoryEntry value)
    {
        if (!handle.Mirrors<EquipmentComponent, NativeList<InventoryEntry>>(EquipmentComponent.Fields.Items)) return;
        handle.GetComponent<EquipmentComponent>().SetItems(index, value);
    }

    public static bool ContainsItems(scoped in EntityHandle handle, in InventoryEntry value)
        => handle.GetComponent<EquipmentComponent>().ContainsItems(value);
    public static void AddItems(scoped in EntityHandle handle, in InventoryEntry value)
    {
        if (!handle.Mirrors<EquipmentComponent, NativeList<InventoryEntry>>(EquipmentComponent.Fields.Items)) return;
        handle.GetComponent<EquipmentComponent>().AddItems(value);
    }
    /// <summary>
    /// Gated like AddItems; when Mirrors is true, the component's InsertItems places the entry at
    /// index rather than appending it.
    /// </summary>
    public static void InsertItems(scoped in EntityHandle handle, int index, in InventoryEntry value)
    {
        if (!handle.Mirrors<EquipmentComponent, NativeList<InventoryEntry>>(EquipmentComponent.Fields.Items)) return;
        handle.GetComponent<EquipmentComponent>().InsertItems(index, value);
    }
    /// <summary>
    /// Returns default(InventoryEntry) without removing anything when Mirrors rejects the field. A
    /// default result can therefore mean either a skipped call or a removed entry equal to default.
    /// </summary>
    public static InventoryEntry RemoveAtItems(scoped in EntityHandle handle, int index)
    {
        if (!handle.Mirrors<EquipmentComponent, NativeList<InventoryEntry>>(EquipmentComponent.Fields.Items)) return default;
        return handle.GetComponent<EquipmentComponent>().RemoveAtItems(index);
    }
    public static void ClearItems(scoped in EntityHandle handle)
    {
        if (!handle.Mirrors<EquipmentComponent, NativeList<InventoryEntry>>(EquipmentComponent.Fields.Items)) return;
        handle.GetComponent<EquipmentComponent>().ClearItems();
    }
    public static int ItemsCount(scoped in EntityHandle handle)
        => handle.GetComponent<EquipmentComponent>().ItemsCount;

    public static ComponentSet Components { get; } = ComponentSet.Of<EquipmentComponent>();
}

/// <summary>
/// Ref struct view that holds one handle and forwards every list operation to EquipmentAccessors,
/// so it has the same Mirrors gate; as a ref struct it can live only on the stack.
/// </summary>
public readonly ref struct EquipmentItems(in EntityHandle handle)
{
    private readonly EntityHandle _handle = handle;

    public NativeList<InventoryEntry>.ReadOnly Get() => EquipmentAccessors.GetItems(in _handle);
    public void Set(in NativeList<InventoryEntry> value) => EquipmentAccessors.SetItems(in _handle, in value);
    public InventoryEntry Get(int index) => EquipmentAccessors.GetItems(in _handle, index);
    public void Set(int index, in InventoryEntry value) => EquipmentAccessors.SetItems(in _handle, index, in value);
    public bool Contains(in InventoryEntry value) => EquipmentAccessors.ContainsItems(in _handle, in value);
    public void Add(in InventoryEntry value) => EquipmentAccessors.AddItems(in _handle, in value);
    public void Insert(int index, in InventoryEntry value) => EquipmentAccessors.InsertItems(in _handle, index, in value);
    public InventoryEntry RemoveAt(int index) => EquipmentAccessors.RemoveAtItems(in _handle, index);
    public void Clear() => EquipmentAccessors.ClearItems(in _handle);
    public int Count => EquipmentAccessors.ItemsCount(in _handle);
}
