/*
 * Static accessors for DoorFollowComponent on an entity handle, with a getter, a setter and a
 * try-read for the Result and FollowedPlayer fields. Reads take a field from GetComponent. Writes
 * go through handle.Write, keyed by the component's Fields constant. Components exposes the
 * one-component set this mixin contributes.
 */
using System.ComponentModel;
using BraviLor.Api.Idents;
using BraviLor.Relay.Common.Oblivion.ECS.Components;
using BraviLor.Relay.Common.Oblivion.ECS.Values;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Entities;

namespace OblivionMP.SDK.Common.Archetypes.Mixins;

[EditorBrowsable(EditorBrowsableState.Never)]
public static class DoorFollowAccessors
{
    public static bool Has(in EntityHandle handle) => handle.HasComponent<DoorFollowComponent>();

    public static DoorFollowResult GetResult(in EntityHandle handle)
        => handle.GetComponent<DoorFollowComponent>().Result;
    public static void SetResult(in EntityHandle handle, DoorFollowResult value)
        => handle.Write<DoorFollowComponent, DoorFollowResult>(DoorFollowComponent.Fields.Result, value);

    public static PlayerId GetFollowedPlayer(in EntityHandle handle)
        => handle.GetComponent<DoorFollowComponent>().FollowedPlayer;
    public static void SetFollowedPlayer(in EntityHandle handle, PlayerId value)
        => handle.Write<DoorFollowComponent, PlayerId>(DoorFollowComponent.Fields.FollowedPlayer, value);

    /// <summary>
    /// Uses one TryGetComponent lookup instead of Has followed by Get; when the entity lacks the
    /// component, value is default(PlayerId) and the result is false.
    /// </summary>
    public static bool TryGetFollowedPlayer(in EntityHandle handle, out PlayerId value)
    {
        if (handle.TryGetComponent<DoorFollowComponent>(out var c))
        {
            value = c.FollowedPlayer;
            return true;
        }
        value = default;
        return false;
    }

    public static ComponentSet Components { get; } = ComponentSet.Of<DoorFollowComponent>();
}
