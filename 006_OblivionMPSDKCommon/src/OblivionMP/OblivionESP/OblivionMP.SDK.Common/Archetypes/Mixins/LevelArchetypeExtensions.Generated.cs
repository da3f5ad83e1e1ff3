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
/// Handle-level accessors for the Level mixin.
/// </summary>
[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
public static class LevelMixinAccessors
{
    /// <summary>True when the backing component is present. Applies to any entity carrying the archetype.</summary>
    public static bool Has(in global::BraviLor.SDK.Entities.EntityHandle handle) => handle.HasComponent<global::BraviLor.Relay.Common.Oblivion.ECS.Components.LevelComponent>();

    /// <summary>Reads the field value. Applies to any entity carrying the archetype.</summary>
    public static ushort GetLevel(in global::BraviLor.SDK.Entities.EntityHandle handle) => handle.GetComponent<global::BraviLor.Relay.Common.Oblivion.ECS.Components.LevelComponent>().Level;

    /// <summary>Writes the field value, marking the entity for sync. Applies to any entity carrying the archetype.</summary>
    public static void SetLevel(in global::BraviLor.SDK.Entities.EntityHandle handle, ushort value) => handle.Write<global::BraviLor.Relay.Common.Oblivion.ECS.Components.LevelComponent, ushort>(global::BraviLor.Relay.Common.Oblivion.ECS.Components.LevelComponent.Fields.Level, value, global::BraviLor.SDK.Entities.WriteKind.Mirror);

    /// <summary>Reads the field value only if the backing component is present. Applies to any entity carrying the archetype.</summary>
    public static bool TryGetLevel(in global::BraviLor.SDK.Entities.EntityHandle handle, out ushort value)
    {
        if (handle.TryGetComponent<global::BraviLor.Relay.Common.Oblivion.ECS.Components.LevelComponent>(out var component))
        {
            value = component.Level;
            return true;
        }

        value = default;
        return false;
    }

    /// <summary>
    /// The full component set for Level  — every component this archetype’s fields
    /// read or write.
    /// </summary>
    public static global::BraviLor.SDK.Archetypes.ComponentSet Components { get; } = global::BraviLor.SDK.Archetypes.ComponentSet.Of<global::BraviLor.Relay.Common.Oblivion.ECS.Components.LevelComponent>();
}
