/*
 * Reads and writes the seeded count and persistence flag of the seed origin component on an entity
 * handle, with plain getters, field-keyed setters, and TryGet forms that report whether the
 * component exists.
 */
#nullable enable
#pragma warning disable

using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Entities;
using System.ComponentModel;
using System.Numerics;
using global::BraviLor.Relay.Common.Oblivion.ECS.Components;

namespace OblivionMP.SDK.Common.Archetypes.Mixins;

[EditorBrowsable(EditorBrowsableState.Never)]
public static class SeedOriginAccessors
{
    /// Presence test on the component attached to <paramref name="handle"/>.
    public static bool Has(in EntityHandle handle) => handle.HasComponent<SeedOriginComponent>();
    public static int GetSeededCount(in global::BraviLor.SDK.Entities.EntityHandle handle) => handle.GetComponent<SeedOriginComponent>().SeededCount;
    public static void SetSeededCount(in global::BraviLor.SDK.Entities.EntityHandle handle, int value) => handle.Write<SeedOriginComponent, int>(SeedOriginComponent.Fields.SeededCount, value);
    /// <summary>
    /// Without the component, returns false and outputs 0; with it, outputs the stored count and
    /// returns true, so a stored 0 and a missing component differ only in the return value.
    /// </summary>
    public static bool TryGetSeededCount(in global::BraviLor.SDK.Entities.EntityHandle handle, out int value) { if (handle.TryGetComponent<SeedOriginComponent>(out var c)) { value = c.SeededCount; return true; } value = default; return false; }
    public static bool GetIsPersistent(in global::BraviLor.SDK.Entities.EntityHandle handle) => handle.GetComponent<SeedOriginComponent>().IsPersistent;
    public static void SetIsPersistent(in global::BraviLor.SDK.Entities.EntityHandle handle, bool value) => handle.Write<SeedOriginComponent, bool>(SeedOriginComponent.Fields.IsPersistent, value);
    /// <summary>
    /// Same pattern for the flag: a missing component gives false as both result and value.
    /// </summary>
    public static bool TryGetIsPersistent(in global::BraviLor.SDK.Entities.EntityHandle handle, out bool value) { if (handle.TryGetComponent<SeedOriginComponent>(out var c)) { value = c.IsPersistent; return true; } value = default; return false; }
    public static ComponentSet Components { get; } = ComponentSet.Of<SeedOriginComponent>();
}
