namespace OblivionMP.SDK.Common.Events;

public enum ScriptEventReject
{
    /// <summary>The server refused the event (does not match, or unowned); nothing raised.</summary>
    Refused,
    /// <summary>The source player is blocked for the target's realm; nothing raised.</summary>
    Blocked,
    /// <summary>A player-sourced event whose target is server-owned; nothing raised.</summary>
    OwnerOnly,
    /// <summary>The per-player event's audience (target) has gone; nothing raised.</summary>
    PerPlayer,
}
