using BraviLor.Api.Multiplayer.Client;
using BraviLor.Relay.Client.Network;
using BraviLor.Relay.Client.State;
using DryIoc;

namespace OblivionMpCSharpMod.Utils;

/// <summary>Sets the client's relay connection up: the address and ticket it connects with, not connected yet.</summary>
internal static class RelayUtils
{
    public static void InitRelay(DI di, string ipAddress, int port, ConnectionTicket ticket, bool noDisconnect)
    {
        di.RelayClient.Swap(new RelayConnection(ipAddress, port, ticket, di.Container.Resolve<ClientState>(), di.Logger));
        di.Connection.NoDisconnect = noDisconnect;
    }
}
