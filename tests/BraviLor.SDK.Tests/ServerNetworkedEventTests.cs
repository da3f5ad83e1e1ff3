/*
 * Tests the server coordinator for DoorOpened end to end. Each coordinator is built from the
 * contract, the handlers, the world's relay, a policy and scopes that share one
 * ServerNetworkedEventScopes, and a sender whose IPlayers fake returns players 1 and 2. Dispatch
 * runs the handler stages, then sends through the relay into _world.Sent, where Read decodes the
 * header. The tests cover stage order, cell and global audiences, policy refusal, cancellation by
 * a handler, After ordering with cycle detection, and the full wiring through ServerSdk.Use.
 */
using BraviLor.Api.DI;
using BraviLor.Api.Idents;
using BraviLor.Relay.Server.Sdk.Players;
using BraviLor.SDK.Archetypes.Core;
using BraviLor.SDK.Attributes;
using BraviLor.SDK.Entities;
using BraviLor.SDK.Events;
using BraviLor.SDK.Server;
using BraviLor.SDK.Server.Entities;
using BraviLor.SDK.Server.Events;
using LiteNetLib.Utils;
using Microsoft.Extensions.Logging.Abstractions;

namespace BraviLor.SDK.Tests;

public class ServerNetworkedEventTests : IDisposable
{
    /// <summary>
    /// Master (1) masters the cell built in the constructor; Other (2) is in the cell but is not
    /// its master, so the CellMaster policy refuses it.
    /// </summary>
    private static readonly PlayerId Master = new(1);
    private static readonly PlayerId Other = new(2);
    private static readonly FullCellId CellId = new(new AreaId(7), new CellId(3));

    private readonly ServerWorld _world = new();
    private readonly List<string> _log = new();

    /// <summary>
    /// Every test starts with this one cell at area 7, cell 3, mastered by player 1.
    /// </summary>
    public ServerNetworkedEventTests()
    {
        Cell cell = _world.Entities.Create<Cell>();
        cell.FullCellId = CellId;
        cell.MasterClient = Master;
    }

    public void Dispose() => _world.Dispose();

    private ServerNetworkedEventCoordinator<DoorOpened> Coordinator(params INetworkedEventHandlers<DoorOpened>[] handlers) =>
        Coordinator(new DoorOpenedContract(), handlers);

    private ServerNetworkedEventCoordinator<DoorOpened> Coordinator(DoorOpenedContract contract, params INetworkedEventHandlers<DoorOpened>[] handlers)
    {
        // One scopes instance serves both the policy and the coordinator.
        var scopes = new ServerNetworkedEventScopes(_world.Api);
        return new ServerNetworkedEventCoordinator<DoorOpened>(
            contract,
            handlers,
            _world.Relay,
            new NetworkedEventEntityReader(new RpcEntities(_world.Api, NullLogger.Instance)),
            new ServerNetworkedEventPolicy(scopes),
            scopes,
            new ServerNetworkedEventSender(_world.Relay, _world.Entities, new CellPlayers([Master, Other])));
    }

    /// <summary>
    /// Message layout: ushort code 20, a byte that is 1 when refused, a byte holding the origin
    /// player, then the event body. Refusals add the canceller and reason strings after it.
    /// </summary>
    private static (bool Refused, byte Origin, NetDataReader Body) Read(byte[] message)
    {
        var reader = new NetDataReader(message);
        Assert.Equal(20, reader.GetUShort());
        bool refused = reader.GetByte() == 1;
        return (refused, reader.GetByte(), reader);
    }

    [Fact]
    public void An_event_from_the_cell_master_runs_its_stages_in_order_and_goes_to_the_players_in_the_cell()
    {
        // An accepted event runs Validate, Filter, Apply and Observe, then goes to both players
        // that CellPlayers.InCell returns for this cell.
        Coordinator(new RecordingHandlers("doors", _log)).Dispatch(new DoorOpened { Cell = CellId, Door = 42 }, Master, true);

        Assert.Equal(["doors:Validate", "doors:Filter", "doors:Apply", "doors:Observe"], _log);
        Assert.Equal([1, 2], _world.Sent.Select(sent => (int)sent.Player));
        var (refused, origin, rest) = Read(_world.Sent[0].Message);
        Assert.False(refused);
        Assert.Equal(1, origin);
        // TryRead ignores its entity reader, so null is enough to decode the body and check door
        // 42.
        Assert.Equal(42, new DoorOpenedContract().TryRead(null!, rest, out var sent) ? sent.Door : 0);
    }

    [Fact]
    public void A_global_event_goes_to_every_player_entity()
    {
        // Players 4 and 5 exist only as Player entities. The expected recipients 4 and 5, not 1
        // and 2, show that a global event's audience comes from those entities.
        foreach (byte id in new byte[] { 4, 5 })
            _world.Entities.Create<Player>().PlayerId = new PlayerId(id);

        Coordinator(new DoorOpenedContract { Scope = EventScope.Global }).Dispatch(new DoorOpened { Cell = CellId }, Master, true);

        Assert.Equal([4, 5], _world.Sent.Select(sent => (int)sent.Player));
    }

    [Fact]
    public void An_event_the_policy_refuses_is_answered_to_its_origin_alone_and_runs_only_the_rejected_stage()
    {
        var handlers = new RecordingHandlers("doors", _log);
        // Player 2 is not the master, so the policy refuses it. Only the Rejected stage runs, and
        // one refusal goes back to player 2 alone with origin 2.
        Coordinator(handlers).Dispatch(new DoorOpened { Cell = CellId, Door = 42 }, Other, true);

        Assert.Equal(["doors:Rejected"], _log);
        Assert.Equal("policy", handlers.Rejected?.CancelledBy);
        var (player, message) = Assert.Single(_world.Sent);
        Assert.Equal(2, player);
        var (refused, origin, rest) = Read(message);
        Assert.True(refused);
        Assert.Equal(2, origin);
        // Decoding the body only skips past it, so the next string read is the canceller.
        new DoorOpenedContract().TryRead(null!, rest, out _);
        Assert.Equal("policy", rest.GetString());
    }

    [Fact]
    public void A_handler_cancelling_before_apply_refuses_with_its_reason_and_cancelling_later_throws()
    {
        // The expected log has doors before locks in every stage, though locks is passed first.
        // Filter finishes for both handlers before either runs Rejected, and the refusal carries
        // "locks" and its reason.
        Coordinator(new RecordingHandlers("locks", _log) { CancelAt = Stage.Filter }, new RecordingHandlers("doors", _log))
            .Dispatch(new DoorOpened { Cell = CellId }, Master, true);

        Assert.Equal(["doors:Validate", "locks:Validate", "doors:Filter", "locks:Filter", "doors:Rejected", "locks:Rejected"], _log);
        var rest = Read(Assert.Single(_world.Sent).Message).Body;
        new DoorOpenedContract().TryRead(null!, rest, out _);
        Assert.Equal(("locks", "door is barred"), (rest.GetString(), rest.GetString()));

        // The same cancel at Apply makes Dispatch throw InvalidOperationException instead of
        // refusing.
        var late = Coordinator(new RecordingHandlers("doors", _log) { CancelAt = Stage.Apply });
        Assert.Throws<InvalidOperationException>(() => late.Dispatch(new DoorOpened { Cell = CellId }, Master, true));
    }

    [Fact]
    public void Handlers_run_after_the_mods_they_name_and_a_cycle_is_reported()
    {
        // a names c and c names b, so Validate runs b, c, a; the origin here is PlayerId.Server.
        Coordinator(new RecordingHandlers("a", _log, "c"), new RecordingHandlers("b", _log), new RecordingHandlers("c", _log, "b"))
            .Dispatch(new DoorOpened { Cell = CellId }, PlayerId.Server, false);

        Assert.Equal(["b", "c", "a"], _log.Where(entry => entry.EndsWith(":Validate")).Select(entry => entry.Split(':')[0]));

        // The cycle is caught while the coordinator is built, and the message lists the mods as
        // "a, b".
        var cycle = Assert.Throws<InvalidOperationException>(() =>
            Coordinator(new RecordingHandlers("a", _log, "b"), new RecordingHandlers("b", _log, "a")));
        Assert.Contains("a, b", cycle.Message);
    }

    [Fact]
    public void The_sdk_wires_the_declared_events_so_a_raise_reaches_the_server_handlers_and_the_audience()
    {
        // The container gets the world's entity API, relay, entities, players and RPC entity
        // reader, which ServerSdk.Use draws on to wire the declared events.
        var services = new Services();
        services.Init();
        services.RegisterSingleton(_world.Api);
        services.RegisterSingleton(_world.Relay);
        services.RegisterSingleton<IEntities>(_world.Entities);
        services.RegisterSingleton<IPlayers>(new CellPlayers([Master, Other]));
        services.RegisterSingleton(new RpcEntities(_world.Api, NullLogger.Instance));

        ServerSdk.Use(services);
        // Raising as the master passes the CellMaster policy, so the declared handlers run every
        // stage and both cell players receive the event.
        services.Resolve<INetworkedEvents>().RaiseAs(Master, new DoorOpened { Cell = CellId });

        Assert.Equal(["declared:Validate", "declared:Filter", "declared:Apply", "declared:Observe"], BraviLor.SDK.Generated.DeclaredDoorHandlers.Log);
        Assert.Equal([1, 2], _world.Sent.Select(sent => (int)sent.Player));
    }

    private sealed class Services : DependencyContainerBase;

    /// <summary>
    /// InArea returns both players for any area; InCell returns them only for this test's cell and
    /// an empty list for any other.
    /// </summary>
    private sealed class CellPlayers(List<PlayerId> players) : IPlayers
    {
        public List<PlayerId> InArea(AreaId area) => players;

        public List<PlayerId> InCell(FullCellId cell) => cell == CellId ? players : [];
    }
}
