namespace BraviLor.SDK.Attributes;

/// <summary>Marks a class as the handlers of the RPCs an <see cref="RpcContractsAttribute"/> class declares.</summary>
[AttributeUsage(AttributeTargets.Class)]
public sealed class RpcHandlersForAttribute : Attribute
{
    public RpcHandlersForAttribute(Type contracts)
    {
        Contracts = contracts;
    }

    public Type Contracts { get; }
}
