using Microsoft.Extensions.Logging;
using OblivionMP.SDK.Common.Archetypes;
using OblivionMP.SDK.Common.Events;
using OblivionMP.SDK.Serverside.World;
using BraviLor.Api.Idents;
using BraviLor.Relay.Common.Oblivion.Rpc;
using BraviLor.SDK.Attributes;
using BraviLor.SDK.Events;
using BraviLor.SDK.Server.Entities;
using BraviLor.SDK.Services;

namespace OblivionMP.SDK.Serverside.Events;

/// Door transitions, judged server-side before they are applied. A refused
/// transition is reported back to the doors table.
[Service]
[Events]
internal sealed partial class DoorEventsHandler : IService
{
    private readonly IEntities _entities;
    private readonly ScriptPolicies _policies;
    private readonly Doors _doors;
    private readonly ILogger _logger;

    public DoorEventsHandler(IEntities entities, ScriptPolicies policies, Doors doors, ILogger logger)
    {
        _entities = entities;
        _policies = policies;
        _doors = doors;
        _logger = logger;
        _switch = new ServiceSwitch();
    }

    /// Who may move a door, and which state it may be moved into. Cancelling
    /// here keeps the transition from being applied.
    [EventHandler(Stage.Validate)]
    public void OnDoorTransitionValidate(in DoorTransitionEvent ev, EventContext ctx)
    {
        if (ctx.Origin != PlayerId.Server && !ev.Actor.HasValue)
        {
            _logger.LogWarning("Door transition on {RefId:X} from {Origin} names no actor",
                ev.RefId, ctx.Origin);
            ctx.Cancel(DoorTransitionReject.Refused);
            return;
        }

        // A ref a mod's script has claimed is not moved by a React transition.
        if (ev.Source == DoorTransitionSource.Activation && _policies.IsClaimed(ev.RefId))
        {
            _logger.LogInformation("Door transition on {RefId:X} from {Origin}: a mod owns the ref, no script changes it",
                ev.RefId, ctx.Origin);
            ctx.Cancel(DoorTransitionReject.Claimed);
            return;
        }

        if (_doors.Judge(ctx.Origin, AreaOf(ev.Actor), in ev) is { } rejection)
        {
            ctx.Cancel(rejection);
        }
    }

    /// Applies a transition once validation passed.
    [EventHandler(Stage.Apply)]
    public void OnDoorTransition(in DoorTransitionEvent ev, EventContext ctx)
    {
        _doors.Apply(ctx.Origin, in ev);
    }

    /// Logs a refused transition and reports its ref back to the doors table.
    [EventHandler(Stage.Rejected)]
    public void OnDoorTransitionRejected(in DoorTransitionEvent ev, DoorTransitionReject reason, EventContext ctx)
    {
        _logger.LogWarning("Door transition on {RefId:X} by {Origin} ({Source}) refused by {CancelledBy}: {Reason}",
            ev.RefId, ctx.Origin, ev.Source, ctx.CancelledBy, reason);
        _doors.Refuse(ev.RefId);
    }

    private AreaId? AreaOf(MainCharacter? actor)
    {
        BraviLor.SDK.Archetypes.Core.Area area = default;
        if (actor is { } character &&
            _entities.TryGetScope<MainCharacter, BraviLor.SDK.Archetypes.Core.Area>(ref character, out area))
        {
            return area.AreaId;
        }

        return null;
    }
}
