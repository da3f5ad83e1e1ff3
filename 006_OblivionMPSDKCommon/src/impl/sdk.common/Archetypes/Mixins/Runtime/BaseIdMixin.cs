/*
 * Reads and writes the network form id held in an entity's BaseIdComponent through an
 * EntityHandle. It also exposes a component set holding just that component type. Has or
 * TryGetBaseId let a caller check whether the component is present before calling GetBaseId.
 */
using System.ComponentModel;
using BraviLor.Relay.Common.Oblivion.ECS.Components;
using BraviLor.Relay.Common.Oblivion.ECS.Values;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Entities;

namespace OblivionMp.Sdk.Common.Archetypes.Mixins;

[EditorBrowsable(EditorBrowsableState.Never)]
public static class BaseIdMixinAccessors
{
    public static bool Has(in EntityHandle handle) => handle.HasComponent<BraviLor.Relay.Common.Oblivion.ECS.Components.BaseIdComponent>();
    public static BraviLor.Relay.Common.Oblivion.ECS.Values.NetworkFormId GetBaseId(in EntityHandle handle) => handle.GetComponent<BraviLor.Relay.Common.Oblivion.ECS.Components.BaseIdComponent>().BaseId;
    public static void SetBaseId(in EntityHandle handle, BraviLor.Relay.Common.Oblivion.ECS.Values.NetworkFormId value) => handle.Write(BraviLor.Relay.Common.Oblivion.ECS.Components.BaseIdComponent.Fields.BaseId, value);
    /// <summary>
    /// When the component is absent, returns false and sets value to default, so a caller that
    /// ignores the result cannot tell a missing component from a default form id.
    /// </summary>
    public static bool TryGetBaseId(in EntityHandle handle, out BraviLor.Relay.Common.Oblivion.ECS.Values.NetworkFormId value) { if (handle.TryGetComponent<BraviLor.Relay.Common.Oblivion.ECS.Components.BaseIdComponent>(out var c)) { value = c.BaseId; return true; } value = default; return false; }
    public static ComponentSet Components { get; } = ComponentSet.Of<BraviLor.Relay.Common.Oblivion.ECS.Components.BaseIdComponent>();
}
