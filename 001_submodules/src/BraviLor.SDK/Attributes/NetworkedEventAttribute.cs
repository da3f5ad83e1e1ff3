namespace BraviLor.SDK.Attributes;

/// <summary>Declares a struct as a networked event: who hears it, who may raise it, and its refusal reason type.</summary>
[AttributeUsage(AttributeTargets.Struct)]
public sealed class NetworkedEventAttribute : Attribute
{
    public NetworkedEventAttribute(EventScope scope, Policy policy)
    {
        Scope = scope;
        Policy = policy;
    }

    public EventScope Scope { get; }

    public Policy Policy { get; }

    public Type? Reject { get; set; }
}
