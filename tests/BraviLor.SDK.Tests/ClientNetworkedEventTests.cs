/*
 * Tests the client coordinator's handling of a refused prediction for the DoorOpened event. A
 * predicted raise writes a guessed health value. A refusal then arrives through the handler that
 * the fake relay captured. The test checks that the rollback and the Rejected stage are held back
 * until the pending-action scheduler runs.
 */
using BraviLor.Api.Idents;
using BraviLor.Api.Multiplayer.Client;
using BraviLor.Api.Multiplayer.ECS;
using BraviLor.Api.Multiplayer.ECS.Managers;
using BraviLor.Api.Multiplayer.Protocol;
using BraviLor.Api.Multiplayer.Protocol.Enums;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Entities;
using BraviLor.SDK.Events;
using LiteNetLib.Utils;
using Microsoft.Extensions.Logging.Abstractions;

namespace BraviLor.SDK.Tests;

public class ClientNetworkedEventTests : IDisposable
{
    /// <summary>
    /// Player 3 is both the relay's own player id and the origin in the refusal header, which is
    /// why the rejected context reports IsRaisingClient as true.
    /// </summary>
    private static readonly PlayerId Local = new(3);

    private readonly ServerWorld _world = new();

    public void Dispose() => _world.Dispose();

    [Fact]
    public void A_refusal_rolls_the_guessed_value_back_and_runs_the_rejected_stage()
    {
        // The entity gets a HealthComponent whose Hp starts at 100, the value the rollback must
        // restore.
        var entity = new EntityHandle(_world.Api.Create(ComponentSet.Of<HealthComponent>()), _world.Api);
        entity.GetComponent<HealthComponent>().Hp = 100;
        var guesses = new GuessedValueRegistry(new PredictionDeltaHooks());
        var raises = new PredictedRaiseRegistry();
        var scheduler = new PendingActionScheduler<CommandBufferSynced>();
        var relay = new Relay();
        var handlers = new RecordingHandlers("doors", new List<string>());
        using var coordinator = new ClientNetworkedEventCoordinator<DoorOpened>(
            new DoorOpenedContract(), [handlers], relay,
            new NetworkedEventEntityReader(new RpcEntities(_world.Api, NullLogger.Instance)), raises, scheduler);
        // Relay.Handler is filled only by AddServerRpcMessageHandler, and the refusal below calls
        // it with a null-forgiving operator, so the coordinator must have registered by this
        // point.
        coordinator.OnScopeStart();

        // The guess is made inside RunPrediction, so Hp becomes 60 at once. The raise is recorded
        // under code 20, the same code as DoorOpened and its contract.
        raises.Raised((RelayMessageCode)20, guesses.RunPrediction(() =>
            guesses.Guess(entity, HealthComponent.HpField, 60f, "Health.Hp")));
        Assert.Equal(60, entity.GetComponent<HealthComponent>().Hp);

        // The refusal is laid out as the server writes it: a header flagged refused with origin 3,
        // the event body, then the canceller ("policy") and the reason string.
        var refusal = new NetDataWriter();
        new NetworkedEventHeader(true, Local).Write(refusal);
        new DoorOpened { Door = 42 }.Serialize(refusal);
        refusal.Put("policy");
        refusal.Put("not the cell master");
        relay.Handler!(new ServerEventHeader(PlayerId.Server), new NetDataReader(refusal));
        // Receiving the refusal alone changes nothing, so Hp is still the guessed 60.
        Assert.Equal(60, entity.GetComponent<HealthComponent>().Hp);

        // Running the scheduler applies the queued rollback (60 back to 100) and the Rejected
        // stage.
        scheduler.Run(default);
        Assert.Equal(100, entity.GetComponent<HealthComponent>().Hp);
        Assert.Equal(("policy", "not the cell master", true),
            (handlers.Rejected?.CancelledBy, handlers.Rejected?.CancellationReason, handlers.Rejected?.IsRaisingClient));
    }

    /// <summary>
    /// Fake IRpcClient that keeps only the latest server handler and ignores the code. Remove
    /// clears it whatever is passed. The client-handler methods and SendMessage do nothing.
    /// </summary>
    private sealed class Relay : IRpcClient
    {
        public Action<ServerEventHeader, NetDataReader>? Handler { get; private set; }

        public PlayerId? PlayerId => Local;

        public void AddServerRpcMessageHandler(RelayMessageCode code, Action<ServerEventHeader, NetDataReader> handler) =>
            Handler = handler;

        public void RemoveServerRpcMessageHandler(RelayMessageCode code, Action<ServerEventHeader, NetDataReader> handler) =>
            Handler = null;

        public void AddClientRpcMessageHandler(RelayMessageCode first, RelayMessageCode last, Action<CustomRelayEventHeader, NetDataReader> handler) { }

        public void RemoveClientRpcMessageHandler(RelayMessageCode first, RelayMessageCode last, Action<CustomRelayEventHeader, NetDataReader> handler) { }

        public void SendMessage(RelayMessage message) { }
    }
}
