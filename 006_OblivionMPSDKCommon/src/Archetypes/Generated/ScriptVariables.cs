/*
 * Gives access to the script variables component, which holds a roll index and a native list of
 * variables. The accessor class reads plain fields from the component, writes the roll index
 * through a field-keyed write, and routes every list operation to methods on the component itself.
 * Each list mutation first asks the handle whether it Mirrors the Variables field and does nothing
 * when it does not, while reads skip that check. The ref struct view bundles those list accessors
 * behind one handle so callers can work with the list like a collection.
 */
#nullable enable
#pragma warning disable

using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Entities;
using System.ComponentModel;
using System.Numerics;
using global::BraviLor.Relay.Common.Oblivion.ECS.Components;
using global::BraviLor.Relay.Common.Oblivion.ECS.Values;
using global::BraviLor.Native.Container;

namespace OblivionMP.SDK.Common.Archetypes.Mixins;

/// <summary>
/// View over the <c>Variables</c> list of the script-variables component on a handle;
/// mutations write back to the live component.
/// </summary>
public readonly ref struct ScriptVariablesVariables
{
    /// <summary>
    /// The only state of the view; every member reads or changes the component through this handle
    /// at call time, so the view holds no list data of its own.
    /// </summary>
    private readonly EntityHandle _handle;
    /// <summary>
    /// Being a readonly ref struct, the view can live only on the stack and cannot be boxed or
    /// stored in a field of a class.
    /// </summary>
    public ScriptVariablesVariables(in EntityHandle handle) => _handle = handle;
    /// Read the whole <see cref="NativeList{T}"/> __Variables__ as a read-only view.
    public NativeList<ScriptVariable>.ReadOnly Get() => ScriptVariablesAccessors.GetVariables(in _handle);
    /// Replace the whole <see cref="NativeList{T}"/> __Variables__.
    public void Set(in NativeList<ScriptVariable> value) => ScriptVariablesAccessors.SetVariables(in _handle, in value);
    /// Indexed read of one <see cref="ScriptVariable"/> element of <see cref="NativeList{T}"/> Variables.
    public ScriptVariable Get(int index) => ScriptVariablesAccessors.GetVariables(in _handle, index);
    /// Indexed setter for the <see cref="NativeList{T}"/> Variables. 
    public void Set(int index, in ScriptVariable value) => ScriptVariablesAccessors.SetVariables(in _handle, index, in value);
    /// Membership test.
    public bool Contains(in ScriptVariable value) => ScriptVariablesAccessors.ContainsVariables(in _handle, in value);
    /// Append one <see cref="ScriptVariable"/> to the runtime __Variables__ list.
    public void Add(in ScriptVariable value) => ScriptVariablesAccessors.AddVariables(in _handle, in value);
    /// Insert one <see cref="ScriptVariable"/> at <paramref name="index"/>.
    public void Insert(int index, in ScriptVariable value) => ScriptVariablesAccessors.InsertVariables(in _handle, index, in value);
    /// Remove and return the <see cref="ScriptVariable"/> at <paramref name="index"/>.
    public ScriptVariable RemoveAt(int index) => ScriptVariablesAccessors.RemoveAtVariables(in _handle, index);
    /// Clear the runtime __Variables__ list.
    public void Clear() => ScriptVariablesAccessors.ClearVariables(in _handle);
    /// Number of elements currently in <see cref="NativeList{T}"/> Variables.
    public int Count => ScriptVariablesAccessors.VariablesCount(in _handle);
}

[EditorBrowsable(EditorBrowsableState.Never)]
public static class ScriptVariablesAccessors
{
    /// Presence test on the component attached to <paramref name="handle"/>.
    public static bool Has(in EntityHandle handle) => handle.HasComponent<ScriptVariablesComponent>();
    public static uint GetRollIndex(in global::BraviLor.SDK.Entities.EntityHandle handle) => handle.GetComponent<ScriptVariablesComponent>().RollIndex;
    public static void SetRollIndex(in global::BraviLor.SDK.Entities.EntityHandle handle, uint value) => handle.Write<ScriptVariablesComponent, uint>(ScriptVariablesComponent.Fields.RollIndex, value);
    /// <summary>
    /// Returns false and sets value to 0 when the component is absent, so a real index of 0 is told
    /// apart only by the return value.
    /// </summary>
    public static bool TryGetRollIndex(in global::BraviLor.SDK.Entities.EntityHandle handle, out uint value) { if (handle.TryGetComponent<ScriptVariablesComponent>(out var c)) { value = c.RollIndex; return true; } value = default; return false; }
    /// <summary>
    /// Hands back a read-only view of the list, so changes must go through the mutating accessors
    /// below.
    /// </summary>
    public static NativeList<ScriptVariable>.ReadOnly GetVariables(scoped in global::BraviLor.SDK.Entities.EntityHandle handle) => handle.GetComponent<ScriptVariablesComponent>().GetVariables();
    /// <summary>
    /// Replaces the whole list only when the handle Mirrors the Variables field; otherwise the call
    /// returns silently and the old list stays.
    /// </summary>
    public static void SetVariables(scoped in global::BraviLor.SDK.Entities.EntityHandle handle, in NativeList<ScriptVariable> value) { if (!handle.Mirrors<ScriptVariablesComponent, NativeList<ScriptVariable>>(ScriptVariablesComponent.Fields.Variables)) return; handle.GetComponent<ScriptVariablesComponent>().SetVariables(in value); }
    /// <summary>
    /// Indexed read with no Mirrors check; range handling is left to the component's own method.
    /// </summary>
    public static ScriptVariable GetVariables(scoped in global::BraviLor.SDK.Entities.EntityHandle handle, int index) => handle.GetComponent<ScriptVariablesComponent>().GetVariables(index);
    public static void SetVariables(scoped in global::BraviLor.SDK.Entities.EntityHandle handle, int index, in ScriptVariable value) { if (!handle.Mirrors<ScriptVariablesComponent, NativeList<ScriptVariable>>(ScriptVariablesComponent.Fields.Variables)) return; handle.GetComponent<ScriptVariablesComponent>().SetVariables(index, in value); }
    public static bool ContainsVariables(scoped in global::BraviLor.SDK.Entities.EntityHandle handle, in ScriptVariable value) => handle.GetComponent<ScriptVariablesComponent>().ContainsVariables(in value);
    public static void AddVariables(scoped in global::BraviLor.SDK.Entities.EntityHandle handle, in ScriptVariable value) { if (!handle.Mirrors<ScriptVariablesComponent, NativeList<ScriptVariable>>(ScriptVariablesComponent.Fields.Variables)) return; handle.GetComponent<ScriptVariablesComponent>().AddVariables(in value); }
    public static void InsertVariables(scoped in global::BraviLor.SDK.Entities.EntityHandle handle, int index, in ScriptVariable value) { if (!handle.Mirrors<ScriptVariablesComponent, NativeList<ScriptVariable>>(ScriptVariablesComponent.Fields.Variables)) return; handle.GetComponent<ScriptVariablesComponent>().InsertVariables(index, in value); }
    /// <summary>
    /// When Mirrors is false, no element is removed and the caller gets default(ScriptVariable),
    /// which looks the same as removing an element that was itself default; for example,
    /// RemoveAt(0) on a list of three then still leaves three elements.
    /// </summary>
    public static ScriptVariable RemoveAtVariables(scoped in global::BraviLor.SDK.Entities.EntityHandle handle, int index) { return handle.Mirrors<ScriptVariablesComponent, NativeList<ScriptVariable>>(ScriptVariablesComponent.Fields.Variables) ? handle.GetComponent<ScriptVariablesComponent>().RemoveAtVariables(index) : default; }
    /// <summary>
    /// Clearing is gated the same way, so an unmirrored handle keeps its elements.
    /// </summary>
    public static void ClearVariables(scoped in global::BraviLor.SDK.Entities.EntityHandle handle) { if (!handle.Mirrors<ScriptVariablesComponent, NativeList<ScriptVariable>>(ScriptVariablesComponent.Fields.Variables)) return; handle.GetComponent<ScriptVariablesComponent>().ClearVariables(); }
    /// <summary>
    /// Count is read without the Mirrors check, so it reports the list as stored even where
    /// mutations are being skipped.
    /// </summary>
    public static int VariablesCount(scoped in global::BraviLor.SDK.Entities.EntityHandle handle) => handle.GetComponent<ScriptVariablesComponent>().VariablesCount;
    public static ComponentSet Components { get; } = ComponentSet.Of<ScriptVariablesComponent>();
}
