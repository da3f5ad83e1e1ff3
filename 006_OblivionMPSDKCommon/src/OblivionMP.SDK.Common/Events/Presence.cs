namespace OblivionMP.SDK.Common.Events;

public enum PresenceChangeReject
{
    /// <summary>The server refused the change (does not match, or unowned); nothing written.</summary>
    Refused,
    /// <summary>The entity no longer exists on the server.</summary>
    NoEntity,
    /// <summary>Another peer won arbitration this epoch-frame, so the server rejected this change.</summary>
    Claimed,
}
