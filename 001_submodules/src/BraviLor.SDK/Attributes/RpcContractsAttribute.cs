namespace BraviLor.SDK.Attributes;

/// <summary>Marks a static class whose methods declare RPCs.</summary>
[AttributeUsage(AttributeTargets.Class)]
public sealed class RpcContractsAttribute : Attribute
{
}
