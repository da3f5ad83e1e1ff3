namespace BraviLor.SDK.Attributes;

// Handler stage
public enum Stage
{
    Validate,
    Filter,
    Apply,
    Observe,
    Rejected,
}

// Component replication + ownership policy
public enum Replication
{
    None,
    ToEcsOnly,
    ToGameOnly,
    Both,
    ServerAuthoritative,
    OwnershipBased,
}
