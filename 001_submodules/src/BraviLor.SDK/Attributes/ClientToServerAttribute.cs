namespace BraviLor.SDK.Attributes;

/// <summary>Declares an RPC a client sends to the server.</summary>
[AttributeUsage(AttributeTargets.Method)]
public sealed class ClientToServerAttribute : Attribute
{
}
