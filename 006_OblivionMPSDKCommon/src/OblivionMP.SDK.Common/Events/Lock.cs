namespace OblivionMP.SDK.Common.Events;

public enum LockChangeReject
{
    /// <summary>The server refused the change (does not match, or unowned); nothing written.</summary>
    Refused,
    /// <summary>The change asked for <c>Unlocked</c> but there was no lock tag to clear or re-key.</summary>
    NoLock,
    /// <summary>The change was accepted but the lock is missing from its area at the source cell.</summary>
    NotInArea,
    /// <summary>A <c>SourceLocks</c> unlock came from a kind that cannot lock an area.</summary>
    SourceCannotLock,
    /// <summary>Unlocked with a key the opener does not carry — a key mismatch, or a key strip.</summary>
    KeyMissing,
    NoClaim,
    /// <summary>Another peer won arbitration, so the server rejected this change.</summary>
    Claimed,
}

public enum LockpickReject
{
    /// <summary>The server refused the change (does not match, or unowned); nothing written.</summary>
    Refused,
    /// <summary>There is no lock tag to pick at the source cell.</summary>
    NoLock,
    /// <summary>The lock is missing from its area at the source cell.</summary>
    NotInArea,
    /// <summary>This is not a lock now — nothing to pick.</summary>
    NotLocked,
    /// <summary>Another peer won arbitration, so the server rejected this pick.</summary>
    SomeoneElsePicking,
}
