namespace OblivionMP.SDK.Common.Events
{
    public enum PlacementChangeReject
    {
        /// <summary>The server refused the change (does not match, or unowned); nothing written.</summary>
        Refused,
        /// <summary>The entity no longer exists on the server.</summary>
        NoEntity,
        /// <summary>Another peer won arbitration, so the server rejected this change.</summary>
        Claimed,
        /// <summary>The destination cell isn't the entity's current cell and the entity is area-controlled — use the door transition or a cell reclassify.</summary>
        OtherCell,
    }
}
