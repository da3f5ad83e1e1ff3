using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Microsoft.Extensions.Logging;
using OblivionMP.SDK.Common.Archetypes;
using OblivionMP.SDK.Common.Archetypes.Mixins;
using OblivionMP.SDK.Common.Events;
using BraviLor.Api.Idents;
using BraviLor.Relay.Common.Oblivion.ECS.Components;
using BraviLor.Relay.Common.Oblivion.Rpc;
using BraviLor.SDK.Attributes;
using BraviLor.SDK.Entities;
using BraviLor.SDK.Services;

namespace OblivionMP.SDK.Serverside.World;

/// <summary>Every actor's door transitions, opening and closing.</summary>
/// <remarks>
/// <para>
/// A transition can be refused: a door nobody holds, an actor outside the
/// door's area, or a locked door. Every judgment is made on authoritative
/// state through <see cref="WorldRefs.IsInArea"/> and the door's
/// <see cref="LockState"/>.
/// </para>
/// <para>
/// Judging is apart from applying so the decision stays testable: a handler asks
/// the judge, then applies. Only an opening is refused.
/// </para>
/// </remarks>
[Service]
internal sealed class Doors : IService
{
    private readonly WorldRefs _worldRefs;
    private readonly ILogger _logger;
    private readonly ServiceSwitch _switch = new();

    public Doors(WorldRefs worldRefs, ILogger logger)
        => (_worldRefs, _logger) = (worldRefs, logger);

    public bool Enabled => _switch.On;

    ServiceSwitch IService.Switch => _switch;

    void IService.Switched(bool enabled)
    {
    }

    /// <summary>Why the transition may not happen, or null when it may.</summary>
    /// <remarks>
    /// area is the actor's own area, carried by the event since the judge is
    /// stateless; it is not checked for every source.
    /// </remarks>
    public DoorTransitionReject? Judge(PlayerId origin, AreaId? area, in DoorTransitionEvent transition)
    {
        if (!_worldRefs.TryFindDoor(transition.RefId, out Door door))
        {
            _logger.LogWarning(
                "Door transition on {RefId:X} from {Origin}: no door holds that ref",
                transition.RefId,
                origin);
            return DoorTransitionReject.NoDoor;
        }

        EntityHandle handle = EntityHandle.Of(ref door);
        if (transition.Source != DoorTransitionSource.Script && area is { } actorArea)
            if (!_worldRefs.IsInArea(handle, actorArea))
            {
                _logger.LogWarning("Door transition on {RefId:X} from {Origin}: the actor is not in its area", transition.RefId, origin);
                return DoorTransitionReject.NotInArea;
            }

        DoorTransitionReject? reason = Judge(transition.Transition, handle.As<LockState>().IsLocked);
        if (reason is { } rejected)
            _logger.LogWarning("Door transition on {RefId:X} from {Origin} ({Transition}) refused: {Reason}", transition.RefId, origin, transition.Transition, rejected);
        return reason;
    }

    /// <summary>Moves the door. The transition has already been judged.</summary>
    public void Apply(PlayerId origin, in DoorTransitionEvent transition)
    {
        if (!_worldRefs.TryFindDoor(transition.RefId, out Door door))
        {
            // the door can have left the world between judging and applying
            _logger.LogError(
                "Door transition on {RefId:X} from {Origin} passed validation, yet no door holds that ref",
                transition.RefId,
                origin);
            return;
        }

        EntityHandle handle = EntityHandle.Of(ref door);
        Doorway doorway = handle.As<Doorway>();
        doorway.IsOpen = transition.Transition == DoorTransition.Open;
        _logger.LogInformation("{RefId:X} {Change} by {Origin}", transition.RefId, transition.Transition == DoorTransition.Open ? "opened" : "closed", origin);
    }

    /// <summary>
    /// Puts the door back where it is on the server.
    /// </summary>
    /// <remarks>
    /// Marks the door's state as changed so the server's state is sent out again.
    /// </remarks>
    public void Refuse(uint refId)
    {
        if (!_worldRefs.TryFindDoor(refId, out Door door))
            return;

        EntityHandle handle = EntityHandle.Of(ref door);
        handle.GetComponent<DoorwayComponent>().MarkAllChangedFromApi();
    }

    /// <summary>Why this transition may not happen. Kept apart so it runs without a world behind it.</summary>
    public static DoorTransitionReject? Judge(DoorTransition transition, bool isLocked)
        => transition switch
        {
            DoorTransition.Open when isLocked => DoorTransitionReject.Locked,
            DoorTransition.Open => null,
            DoorTransition.Close => null,
            _ => throw new ArgumentOutOfRangeException(nameof(transition), transition, "Unknown door transition"),
        };

    [EditorBrowsable(EditorBrowsableState.Never)]
    internal static class Registration
    {
        private static bool _registered;

        [ModuleInitializer]
        public static void Register()
        {
            if (_registered)
                return;

            _registered = true;
            ServiceRegistry.Hold<Doors>();
        }
    }
}
