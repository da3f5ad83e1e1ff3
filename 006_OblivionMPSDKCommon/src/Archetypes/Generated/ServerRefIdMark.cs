/*
 * Reads and writes the next server ref id counter kept in ServerRefIdsComponent, which is the
 * component every accessor here targets, under the ServerRefIdMark name.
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
public static class ServerRefIdMarkAccessors
{
    /// Presence test on the component attached to <paramref name="handle"/>.
    public static bool Has(in EntityHandle handle) => handle.HasComponent<ServerRefIdsComponent>();
    public static uint GetNextServerRefId(in global::BraviLor.SDK.Entities.EntityHandle handle) => handle.GetComponent<ServerRefIdsComponent>().NextServerRefId;
    public static void SetNextServerRefId(in global::BraviLor.SDK.Entities.EntityHandle handle, uint value) => handle.Write<ServerRefIdsComponent, uint>(ServerRefIdsComponent.Fields.NextServerRefId, value);
    /// <summary>
    /// Outputs 0 and returns false when the component is absent, so callers can tell a missing
    /// counter from a stored 0 only by the result.
    /// </summary>
    public static bool TryGetNextServerRefId(in global::BraviLor.SDK.Entities.EntityHandle handle, out uint value) { if (handle.TryGetComponent<ServerRefIdsComponent>(out var c)) { value = c.NextServerRefId; return true; } value = default; return false; }
    public static ComponentSet Components { get; } = ComponentSet.Of<ServerRefIdsComponent>();
}
