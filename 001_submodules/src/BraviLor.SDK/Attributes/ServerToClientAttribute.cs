namespace BraviLor.SDK.Attributes;

/// <summary>Declares an RPC the server sends to clients.</summary>
[AttributeUsage(AttributeTargets.Method)]
public sealed class ServerToClientAttribute : Attribute
{
}
