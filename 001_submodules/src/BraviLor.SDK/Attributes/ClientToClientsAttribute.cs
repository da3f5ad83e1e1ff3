namespace BraviLor.SDK.Attributes;

/// <summary>Declares an RPC a client sends that the server relays to other clients without reading it.</summary>
[AttributeUsage(AttributeTargets.Method)]
public sealed class ClientToClientsAttribute : Attribute
{
    public ClientToClientsAttribute(RelayMode mode = RelayMode.AreaOfInterestOthers)
    {
        Mode = mode;
    }

    public RelayMode Mode { get; }
}
