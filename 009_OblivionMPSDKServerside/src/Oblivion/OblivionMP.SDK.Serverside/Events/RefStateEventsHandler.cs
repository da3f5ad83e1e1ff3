/*
 * Routes five kinds of ref state change, namely placement, presence, linked path points, sequence
 * and script variables, through the event stages, each to its own world service. For each kind,
 * the Validate handler asks that service to Judge the change and cancels the event with any
 * rejection it returns. The Apply handler then passes the change, with the event's origin, to the
 * same service's Change. Placement alone has a Rejected handler, which logs the refusal and calls
 * Placements.Refuse. The handler holds no state of its own beyond the injected services and its
 * switch.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Microsoft.Extensions.Logging;
using OblivionMP.SDK.Common.Events;
using OblivionMP.SDK.Serverside.World;
using BraviLor.SDK.Attributes;
using BraviLor.SDK.Events;
using BraviLor.SDK.Services;

namespace OblivionMP.SDK.Serverside.Events;

/// The state of placed refs a script changes: placement, presence, linked path
/// points, sequences and script variables, each judged before it is applied.
[Service]
[Events]
internal sealed class RefStateEventsHandler : IService
{
    /// <summary>
    /// Each of these five services both judges and applies one kind of change; this class only
    /// forwards event data to them.
    /// </summary>
    private readonly Placements _placements;
    private readonly Presences _presences;
    private readonly PathPoints _pathPoints;
    private readonly Sequences _sequences;
    private readonly Variables _variables;
    private readonly ILogger _logger;
    /// <summary>
    /// Backs Enabled and IService.Switch; it is made fresh per instance and flipped from outside
    /// through the interface.
    /// </summary>
    private readonly ServiceSwitch _switch;

    public RefStateEventsHandler(Placements placements, Presences presences, PathPoints pathPoints,
        Sequences sequences, Variables variables, ILogger logger)
    {
        _placements = placements;
        _presences = presences;
        _pathPoints = pathPoints;
        _sequences = sequences;
        _variables = variables;
        _logger = logger;
        _switch = new ServiceSwitch();
    }

    /// <summary>
    /// Judge returns null to accept; any non-null rejection is handed to ctx.Cancel as the cancel
    /// reason.
    /// </summary>
    [EventHandler(Stage.Validate)]
    public void OnPlacementChangeValidate(in PlacementChangeEvent ev, EventContext ctx)
    {
        // Only the target cell is judged here, while Apply receives position and rotation, so the
        // check runs on the cell alone.
        if (_placements.Judge(ctx.Origin, ev.RefId, ev.Cell) is { } rejection)
            ctx.Cancel(rejection);
    }

    [EventHandler(Stage.Apply)]
    public void OnPlacementChange(in PlacementChangeEvent ev, EventContext ctx)
    {
        // The event's Cell is not passed on; Change gets only position and rotation, with the
        // origin naming who made the move.
        _placements.Change(ctx.Origin, ev.RefId, ev.Position, ev.Rotation);
    }

    /// Logs a refused placement and sends the server's placement out again.
    [EventHandler(Stage.Rejected)]
    public void OnPlacementChangeRejected(in PlacementChangeEvent ev, PlacementChangeReject reason, EventContext ctx)
    {
        _logger.LogWarning("Placement change on {RefId:X} by {Origin} refused by {CancelledBy}: {Reason}",
            ev.RefId, ctx.Origin, ctx.CancelledBy, reason);
        // Refuse gets only the ref id, not the refused position, so what it does cannot depend on
        // the rejected values.
        _placements.Refuse(ev.RefId);
    }

    [EventHandler(Stage.Validate)]
    public void OnPresenceChangeValidate(in PresenceChangeEvent ev, EventContext ctx)
    {
        // Presence is judged by origin and ref alone; the flag and its value are first looked at
        // in Apply.
        if (_presences.Judge(ctx.Origin, ev.RefId) is { } rejection)
            ctx.Cancel(rejection);
    }

    [EventHandler(Stage.Apply)]
    public void OnPresenceChange(in PresenceChangeEvent ev, EventContext ctx)
    {
        _presences.Change(ctx.Origin, ev.RefId, ev.Flag, ev.Value);
    }

    /// <summary>
    /// As with presence, only origin and ref are judged, not the path point state.
    /// </summary>
    [EventHandler(Stage.Validate)]
    public void OnLinkedPathPointsChangeValidate(in LinkedPathPointsChangeEvent ev, EventContext ctx)
    {
        if (_pathPoints.Judge(ctx.Origin, ev.RefId) is { } rejection)
            ctx.Cancel(rejection);
    }

    [EventHandler(Stage.Apply)]
    public void OnLinkedPathPointsChange(in LinkedPathPointsChangeEvent ev, EventContext ctx)
    {
        _pathPoints.Change(ctx.Origin, ev.RefId, ev.State);
    }

    /// <summary>
    /// Sequence changes are judged without looking at the sequence itself.
    /// </summary>
    [EventHandler(Stage.Validate)]
    public void OnSequenceChangeValidate(in SequenceChangeEvent ev, EventContext ctx)
    {
        if (_sequences.Judge(ctx.Origin, ev.RefId) is { } rejection)
            ctx.Cancel(rejection);
    }

    [EventHandler(Stage.Apply)]
    public void OnSequenceChange(in SequenceChangeEvent ev, EventContext ctx)
    {
        _sequences.Change(ctx.Origin, ev.RefId, ev.Sequence);
    }

    /// <summary>
    /// Variables are judged by origin and ref; the variable list reaches only Change.
    /// </summary>
    [EventHandler(Stage.Validate)]
    public void OnScriptVariablesChangeValidate(in ScriptVariablesChangeEvent ev, EventContext ctx)
    {
        if (_variables.Judge(ctx.Origin, ev.RefId) is { } rejection)
            ctx.Cancel(rejection);
    }

    [EventHandler(Stage.Apply)]
    public void OnScriptVariablesChange(in ScriptVariablesChangeEvent ev, EventContext ctx)
    {
        _variables.Change(ctx.Origin, ev.RefId, ev.Variables);
    }

    #region Service wiring
    public bool Enabled => _switch.On;
    ServiceSwitch IService.Switch { get => _switch; }
    /// <summary>
    /// Switching on or off needs no work here; the state lives in _switch.
    /// </summary>
    void IService.Switched(bool enabled) { }
    #endregion

    #region Module Registration
    [EditorBrowsable(EditorBrowsableState.Never)]
    internal static class Registration
    {
        /// <summary>
        /// Register can be reached more than once, as the module initializer and from any other
        /// caller; this flag makes every later call return at once.
        /// </summary>
        private static bool _registered;

        [ModuleInitializer]
        public static void Register()
        {
            if (_registered)
                return;
            _registered = true;

            // Services are created in the order they are held: the ref state services before their handler.
            World.Placements.Registration.Register();
            World.Presences.Registration.Register();
            World.PathPoints.Registration.Register();
            World.Sequences.Registration.Register();
            World.Variables.Registration.Register();
            // Held after all five world services so that the services its constructor takes are
            // already held.
            ServiceRegistry.Hold<RefStateEventsHandler>();
        }
    }
    #endregion
}
