/*
 * Internal presence check for CombatTargetComponent on an EntityHandle, plus a set holding that
 * component; it offers no reads or writes of any component field.
 */
using System.ComponentModel;
using BraviLor.Relay.Common.Oblivion.ECS.Components;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Entities;

namespace OblivionMp.Sdk.Common.Archetypes.Mixins;

[EditorBrowsable(EditorBrowsableState.Never)]
internal static class CombatTargetAccessors
{
    public static bool Has(in EntityHandle handle) => handle.HasComponent<BraviLor.Relay.Common.Oblivion.ECS.Components.CombatTargetComponent>();
    public static ComponentSet Components { get; } = ComponentSet.Of<BraviLor.Relay.Common.Oblivion.ECS.Components.CombatTargetComponent>();
}
