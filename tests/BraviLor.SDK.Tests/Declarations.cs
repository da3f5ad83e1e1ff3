/*
 * Declares DoorOpened with its contract and registers two handler sets for it: one on the
 * ServerToClient side and one on the Client side. The SDK wiring test in ServerNetworkedEventTests
 * expects only the first to run on the server. It reads the first set's stage log, and the second
 * set fails the test if it is ever run.
 */
using BraviLor.Api.Multiplayer.RPC;
using BraviLor.SDK.Attributes;
using BraviLor.SDK.Events;
using BraviLor.SDK.Tests;

namespace BraviLor.SDK.Generated;

/// <summary>What the generator writes for a mod declaring <see cref="DoorOpened"/> and a server handler of it.</summary>
public static class NetworkedEventDeclarations
{
    public static void DeclareAll(INetworkedEventRegistry registry) =>
        registry.Declare<DoorOpened>(new DoorOpenedContract());
}

public static class NetworkedEventHandlerDeclarations
{
    public static void DeclareAll(INetworkedEventRegistry registry)
    {
        registry.AddHandlers<DeclaredDoorHandlers, DoorOpened>(RpcSide.ServerToClient);
        registry.AddHandlers<ClientDoorHandlers, DoorOpened>(RpcSide.Client);
    }
}

internal sealed class DeclaredDoorHandlers : INetworkedEventHandlers<DoorOpened>
{
    /// <summary>
    /// Static, so entries pile up across every dispatch in the process; only the SDK wiring test
    /// reads it.
    /// </summary>
    public static List<string> Log { get; } = new();

    public string Mod => "declared";

    public IReadOnlyList<string> After => [];

    /// <summary>
    /// Records "declared:Validate", "declared:Filter" and so on, one entry per stage run.
    /// </summary>
    public void Run(Stage stage, ref DoorOpened networkEvent, EventContext context) => Log.Add($"{Mod}:{stage}");
}

internal sealed class ClientDoorHandlers : INetworkedEventHandlers<DoorOpened>
{
    public string Mod => "client";

    public IReadOnlyList<string> After => [];

    /// <summary>
    /// Throwing makes any server-side run of a Client-side handler fail the test outright.
    /// </summary>
    public void Run(Stage stage, ref DoorOpened networkEvent, EventContext context) =>
        throw new InvalidOperationException("A client handler ran on the server.");
}
