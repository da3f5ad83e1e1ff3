namespace OblivionMP.SDK.Common.Events;

public enum DoorTransitionReject
{
    /// <summary>The server refused the change (does not match, or unowned); nothing written.</summary>
    Refused,
    /// <summary>The change asked for <c>LoadDoor</c> but there was no door tag to start one.</summary>
    NoDoor,
    /// <summary>The change was accepted but the door is missing from its area at the source cell.</summary>
    NotInArea,
    /// <summary>The change asked to enter the door but it is locked against entry.</summary>
    Locked,
    /// <summary>Another peer won arbitration, so the server rejected this change.</summary>
    Claimed,
}
