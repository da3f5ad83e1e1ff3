using System.ComponentModel;
using System.Runtime.CompilerServices;
using Microsoft.Extensions.Logging;
using OblivionMP.SDK.Common.Archetypes;
using OblivionMP.SDK.Common.Events;
using OblivionMP.SDK.Serverside.World;
using BraviLor.Api.Idents;
using BraviLor.SDK.Archetypes.Core;
using BraviLor.SDK.Attributes;
using BraviLor.SDK.Events;
using BraviLor.SDK.Server.Entities;
using BraviLor.SDK.Services;

namespace OblivionMP.SDK.Serverside.Events;

/// Lock changes and lockpicking claims, judged and carried out by Locks. A
/// refused lock change is reported back to the locks.
[Service]
[Events]
internal sealed class LockEventsHandler : IService
{
    private readonly IEntities _entities;
    private readonly Locks _locks;
    private readonly ILogger _logger;
    private readonly ServiceSwitch _switch;

    public LockEventsHandler(IEntities entities, Locks locks, ILogger logger)
    {
        _entities = entities;
        _locks = locks;
        _logger = logger;
        _switch = new ServiceSwitch();
    }

    /// Who may move a lock, and into which state.
    [EventHandler(Stage.Validate)]
    public void OnLockChangeValidate(in LockChangeEvent ev, EventContext ctx)
    {
        if (ctx.Origin != PlayerId.Server && !ev.Actor.HasValue)
        {
            _logger.LogWarning("Lock change on {RefId:X} from {Origin} names no actor", ev.RefId, ctx.Origin);
            ctx.Cancel(LockChangeReject.Refused);
            return;
        }

        AreaId? area = ev.Actor is { } actor && _entities.TryGetScope<MainCharacter, Area>(in actor, out var scope)
            ? scope.AreaId
            : null;
        if (_locks.JudgeChange(ctx.Origin, ev.Actor, area, in ev) is { } rejection)
            ctx.Cancel(rejection);
    }

    /// Applies a lock change once validation passed.
    [EventHandler(Stage.Apply)]
    public void OnLockChange(in LockChangeEvent ev, EventContext ctx)
    {
        _locks.Apply(ctx.Origin, in ev);
    }

    /// Logs a refused lock change and reports its ref back to the locks.
    [EventHandler(Stage.Rejected)]
    public void OnLockChangeRejected(in LockChangeEvent ev, LockChangeReject reason, EventContext ctx)
    {
        _logger.LogWarning("Lock change on {RefId:X} by {Origin} ({Source}) refused by {CancelledBy}: {Reason}",
            ev.RefId, ctx.Origin, ev.Source, ctx.CancelledBy, reason);
        _locks.Refuse(ev.RefId);
    }

    /// Whether the picker may start picking the lock.
    [EventHandler(Stage.Validate)]
    public void OnLockpickClaimValidate(in LockpickClaimEvent ev, EventContext ctx)
    {
        if (!_entities.TryGetScope<MainCharacter, Area>(ev.Picker, out var area))
        {
            _logger.LogInformation("Lockpick claim on {RefId:X} from {Origin}: the picker is in no area", ev.RefId, ctx.Origin);
            ctx.Cancel(LockpickReject.NotInArea);
            return;
        }

        if (_locks.JudgeClaim(ctx.Origin, area, ev.RefId) is { } rejection)
            ctx.Cancel(rejection);
    }

    /// Records the attempt once the claim passed validation.
    [EventHandler(Stage.Apply)]
    public void OnLockpickClaim(in LockpickClaimEvent ev, EventContext ctx)
    {
        if (_entities.TryGetScope<MainCharacter, Area>(ev.Picker, out var area))
            _locks.Start(ctx.Origin, area, ev.RefId);
    }

    /// Logs a refused claim.
    [EventHandler(Stage.Rejected)]
    public void OnLockpickClaimRejected(in LockpickClaimEvent ev, LockpickReject reason, EventContext ctx)
    {
        _logger.LogInformation("Lockpick claim on {RefId:X} by {Origin} refused by {CancelledBy}: {Reason}",
            ev.RefId, ctx.Origin, ctx.CancelledBy, reason);
    }

    /// Ends the picker's attempt.
    [EventHandler(Stage.Apply)]
    public void OnLockpickRelease(in LockpickReleaseEvent ev, EventContext ctx)
    {
        _locks.Release(ctx.Origin, ev.RefId);
    }

    #region Service wiring
    public bool Enabled => _switch.On;
    ServiceSwitch IService.Switch { get => _switch; }
    void IService.Switched(bool enabled) { }
    #endregion

    #region Module Registration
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

            // Services are created in the order they are held: Locks before its handler.
            World.Locks.Registration.Register();
            ServiceRegistry.Hold<LockEventsHandler>();
        }
    }
    #endregion
}
