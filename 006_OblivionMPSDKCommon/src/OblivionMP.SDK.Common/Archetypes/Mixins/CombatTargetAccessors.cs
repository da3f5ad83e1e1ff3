/*
 * Declares an internal accessor class for CombatTargetComponent that offers only a presence check
 * and a ComponentSet. It has no field readers or writers.
 */
using System.Buffers.Binary;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Archetypes.Core;
using BraviLor.SDK.Entities;
using BraviLor.Relay.Common.Oblivion.ECS.Components;

namespace OblivionMP.SDK.Common.Archetypes.Mixins;

/// <summary>
/// Accessors for the
/// <see cref="BraviLor.Relay.Common.Oblivion.ECS.Components.CombatTargetComponent"/> component.
/// </summary>
[EditorBrowsable(EditorBrowsableState.Never)]
internal static class CombatTargetAccessors
{
    /// <summary>
    /// True when the entity carries CombatTargetComponent.
    /// </summary>
    public static bool Has(in EntityHandle handle)
        => handle.HasComponent<BraviLor.Relay.Common.Oblivion.ECS.Components.CombatTargetComponent>();

    /// <summary>
    /// ComponentSet containing only CombatTargetComponent, in the form ArchetypeRegistry.Extend
    /// takes.
    /// </summary>
    public static global::BraviLor.SDK.Archetypes.ComponentSet Components { get; }
        = global::BraviLor.SDK.Archetypes.ComponentSet.Of<BraviLor.Relay.Common.Oblivion.ECS.Components.CombatTargetComponent>();
}
