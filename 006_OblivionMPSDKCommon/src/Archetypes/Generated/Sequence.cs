/*
 * Reads and writes the LastFinished field of the sequence component, a NativeString64 value, on an
 * entity handle, with a TryGet form for handles that may lack the component.
 */
#nullable enable
#pragma warning disable

using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Entities;
using System.ComponentModel;
using System.Numerics;
using global::BraviLor.Relay.Common.Oblivion.ECS.Components;
using global::BraviLor.Native.Container;

namespace OblivionMP.SDK.Common.Archetypes.Mixins;

[EditorBrowsable(EditorBrowsableState.Never)]
public static class SequenceAccessors
{
    /// Presence test on the component attached to <paramref name="handle"/>.
    public static bool Has(in EntityHandle handle) => handle.HasComponent<SequenceComponent>();
    public static NativeString64 GetLastFinished(in global::BraviLor.SDK.Entities.EntityHandle handle) => handle.GetComponent<SequenceComponent>().LastFinished;
    /// <summary>
    /// Writes only LastFinished through the handle's field-keyed write.
    /// </summary>
    public static void SetLastFinished(in global::BraviLor.SDK.Entities.EntityHandle handle, NativeString64 value) => handle.Write<SequenceComponent, NativeString64>(SequenceComponent.Fields.LastFinished, value);
    /// <summary>
    /// Returns false and outputs a default NativeString64 when the component is missing, instead of
    /// calling GetComponent.
    /// </summary>
    public static bool TryGetLastFinished(in global::BraviLor.SDK.Entities.EntityHandle handle, out NativeString64 value) { if (handle.TryGetComponent<SequenceComponent>(out var c)) { value = c.LastFinished; return true; } value = default; return false; }
    public static ComponentSet Components { get; } = ComponentSet.Of<SequenceComponent>();
}
