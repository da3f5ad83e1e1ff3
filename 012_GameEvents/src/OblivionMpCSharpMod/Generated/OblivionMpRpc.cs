/*
 * Bridges the game's combat, spellcasting, archery, consumable, sit-or-sleep, death, health,
 * item-transfer and group time-skip events with the relay network. On the way out, OnScopeStart
 * subscribes to the event manager's ECS events. Each handler turns native pawn pointers into
 * network ids, and local form ids into networked ones, then calls a public Send method that writes
 * a RelayMessage whose code is Offset plus a fixed index from 0 to 9. On the way in,
 * OnCustomRpcMessageHandler subtracts Offset and reads the fields in the order they were written,
 * then hops to the game thread. There the matching On handler queues work on the receive system's
 * scheduler, which maps ids back to pawns and entities and raises the in-game event. Health
 * changes and item transfers instead go through the shared RpcHandlers on the relay client's
 * scheduler.
 */
using System;
using System.Numerics;
using global::OblivionMpCSharpMod.DTO;
using global::OblivionMpCSharpMod.ECS.Components;
using global::OblivionMpCSharpMod.ECS.Registry;
using global::OblivionMpCSharpMod.ECS.Values;
using global::OblivionMpCSharpMod.GameEvents;
using global::OblivionMpCSharpMod.GameEvents.Values;
using global::OblivionMpCSharpMod.State;
using global::BraviLor.Api.ECS.Worlds;
using global::BraviLor.Api.Idents;
using global::BraviLor.Api.Mapping.Events;
using global::BraviLor.Api.Mapping.Tags;
using global::BraviLor.Api.Multiplayer.Client;
using global::BraviLor.Api.Multiplayer.ECS.Components;
using global::BraviLor.Api.Multiplayer.ECS.Managers;
using global::BraviLor.Api.Multiplayer.ECS.Systems;
using global::BraviLor.Api.Multiplayer.ECS.Values;
using global::BraviLor.Api.Multiplayer.Generators;
using global::BraviLor.Api.Multiplayer.Protocol;
using global::BraviLor.Api.Multiplayer.Protocol.Enums;
using global::BraviLor.Api.Multiplayer.RPC;
using global::BraviLor.Relay.Common.Oblivion;
using global::BraviLor.Relay.Common.Oblivion.ECS.Components;
using global::BraviLor.Relay.Common.Oblivion.ECS.Values;
using global::BraviLor.Relay.Common.Oblivion.Rpc;
using Friflo.Engine.ECS;
using LiteNetLib;
using LiteNetLib.Utils;
using Microsoft.Extensions.Logging;

namespace OblivionMpCSharpMod;

/// <summary>
/// Relies on members inherited from ClientRpcHandler: Offset (the first of the ten message codes
/// used here), RelayClient, Serializer and RunOnGameThread.
/// </summary>
internal class OblivionMpRpc : ClientRpcHandler
{
    /// <summary>
    /// Its Scheduler queues the work of every incoming On handler, so pawn and entity lookups run
    /// there after the dispatcher's game-thread hop.
    /// </summary>
    private ReceiveSystem receiveSystem;
    /// <summary>
    /// Maps local form ids to networked form ids and back. Outgoing spell casts, consumes and most
    /// item transfers are dropped when it has no mapping.
    /// </summary>
    private DynamicFormRegistry dynamicFormRegistry;
    /// <summary>
    /// Shared RPC sender used here only for health changes and item-transfer requests. Those are
    /// queued on relayClient's scheduler instead of going through this class's own Send methods.
    /// </summary>
    private RpcHandlers rpc;
    /// <summary>
    /// Only its Scheduler is used here; the messages built by this class go out through the
    /// inherited RelayClient.
    /// </summary>
    private BraviLor.Api.Multiplayer.Client.IRelayClient relayClient;
    /// <summary>
    /// Read for CurrentAreaId when a dropped item needs a placement. With no current area, the drop
    /// is not sent.
    /// </summary>
    private BraviLor.Relay.Client.State.ClientState clientState;
    /// <summary>
    /// Maps native pawn pointers to ECS entities. Incoming handlers pass that entity as the context
    /// of the raised event, and TryGetActorIdentity reads its components.
    /// </summary>
    private readonly OblivionMpPawnState _pawnState;
    /// <summary>
    /// Two-way map between native pawn pointers and network ids. A zero pointer or an empty id
    /// means the other side is unknown, and the message is dropped with an error log.
    /// </summary>
    private readonly OblivionMpNetworkedEntityState _networkedEntityState;
    /// <summary>
    /// Supplies the outgoing events subscribed in OnScopeStart and receives incoming ones through
    /// InvokeInGameIfApplicable.
    /// </summary>
    private readonly IMappedEventManager _eventManager;
    private readonly ILogger _logger;
    private readonly NetworkedEntityManager _networkedEntityManager;
    /// <summary>
    /// Used by FindGroupBusyReason to skip characters that this client owns.
    /// </summary>
    private readonly NetworkedOwnershipManager _networkedOwnershipManager;
    /// <summary>
    /// ECS world. The group checks build fresh queries on it on each call, while the two queries
    /// below are built once in the constructor.
    /// </summary>
    private readonly Store _world;
    /// <summary>
    /// Entities carrying both a server refId and a local refId; ServerRefIdOf scans it to translate
    /// one into the other.
    /// </summary>
    private readonly ArchetypeQuery<RefIdComponent, LocalRefIdComponent> _items;
    /// <summary>
    /// Main characters with a local refId; TryGetRemotePlayer scans it to find which player a local
    /// actor reference belongs to.
    /// </summary>
    private readonly ArchetypeQuery<MainCharacterComponent, LocalRefIdComponent> _characters;

    public OblivionMpRpc(
        OblivionMpPawnState pawnState,
        OblivionMpNetworkedEntityState networkedEntityState,
        ReceiveSystem receiveSystem,
        IMappedEventManager eventManager,
        ILogger logger,
        Store world,
        NetworkedEntityManager networkedEntityManager,
        NetworkedOwnershipManager networkedOwnershipManager,
        DynamicFormRegistry dynamicFormRegistry,
        RpcHandlers rpc,
        IRelayClient relayClient,
        BraviLor.Relay.Client.State.ClientState clientState)
    {
        this.receiveSystem = receiveSystem;
        this.dynamicFormRegistry = dynamicFormRegistry;
        this.rpc = rpc;
        this.relayClient = relayClient;
        this.clientState = clientState;
        _pawnState = pawnState;
        _networkedEntityState = networkedEntityState;
        _eventManager = eventManager;
        _logger = logger;
        _networkedEntityManager = networkedEntityManager;
        _networkedOwnershipManager = networkedOwnershipManager;
        _world = world;
        // Both queries are created once here and reused, but each lookup still walks every
        // matching entity.
        _items = world.Query<RefIdComponent, LocalRefIdComponent>();
        _characters = world.Query<MainCharacterComponent, LocalRefIdComponent>();
    }

    /// <summary>
    /// Invokes when module start
    /// </summary>
    public override void OnScopeStart()
    {
        // The base runs first, then the subscriptions. Each handler is a static lambda that gets
        // this instance back through the state argument, so no closure captures it.
        base.OnScopeStart();
        _eventManager.RegisterEcsEventHandler<MeleeHitEvent, OblivionMpRpc>(static (@event, self) =>
        {
            self._logger.LogWarning("Melee hit event to ECS with attacker {AttackerPtr} and struck {StruckPtr}", @event.Attacker, @event.Struck);
            // Native flags arrive as bytes, and any nonzero value counts as true.
            self.SendMeleeHit(@event.Attacker, @event.Struck, @event.IsPowerAttack != 0, @event.CritDamageMultiplier, @event.ActionIndex);
        }, this);
        _eventManager.RegisterEcsEventHandler<CharacterDiedEvent, OblivionMpRpc>(static (@event, self) =>
        {
            self._logger.LogWarning("Character died event to ECS with character {CharacterPtr}", @event.Actor);
            self.SendCharacterDied(@event.Actor);
        }, this);
        _eventManager.RegisterEcsEventHandler<HealthChangedEvent, OblivionMpRpc>(static (@event, self) =>
        {
            // Unlike the other events, this goes out through the shared RpcHandlers rather than a
            // Send method of this class; see SendHealthChanged.
            self.SendHealthChanged(@event.Victim, @event.Source, @event.Amount);
        }, this);
        _eventManager.RegisterEcsEventHandler<ItemTransferRequestedEvent, OblivionMpRpc>(static (@event, self) =>
        {
            // RequestItemTransfer may stop before sending in three cases: there is no local
            // player, there is no form mapping, or a drop happens outside an area.
            self.RequestItemTransfer(in @event);
        }, this);
        _eventManager.RegisterEcsEventHandler<SpellCastEvent, OblivionMpRpc>(static (@event, self) =>
        {
            self._logger.LogWarning("Spell cast event to ECS with caster {CasterPtr} magicFormId {MagicFormId:X}", @event.Caster, @event.MagicFormId);
            self.SendSpellCast(@event.Caster, @event.MagicFormId);
        }, this);
        _eventManager.RegisterEcsEventHandler<SpellReleaseCastEvent, OblivionMpRpc>(static (@event, self) =>
        {
            self._logger.LogWarning("Spell release cast event to ECS with caster {CasterPtr} isStaff={IsStaff} aimDir={AimDir} castIndex={CastIndex}", @event.Caster, @event.IsStaff, @event.AimDirection, @event.CastIndex);
            // IsStaff is a byte on the native side; nonzero becomes true for the wire.
            self.SendSpellReleaseCast(@event.Caster, @event.IsStaff != 0, @event.AimDirection, @event.CastIndex);
        }, this);
        _eventManager.RegisterEcsEventHandler<BowReleaseEvent, OblivionMpRpc>(static (@event, self) =>
        {
            self._logger.LogWarning("Bow release event to ECS with shooter {ShooterPtr} dir={Dir} actionIndex={ActionIndex}", @event.Shooter, @event.Direction, @event.ActionIndex);
            // IsSwimming becomes a bool here, and SendBowRelease turns it back into a byte for the
            // wire.
            self.SendBowRelease(@event.Shooter, @event.Direction, @event.SpawnPosition, @event.DrawDuration, @event.IsSwimming != 0, @event.ActionIndex);
        }, this);
        _eventManager.RegisterEcsEventHandler<ProjectileAimUpdateEvent, OblivionMpRpc>(static (@event, self) =>
        {
            self._logger.LogWarning("Projectile aim update event to ECS with caster {CasterPtr} aimDir={AimDir} castIndex={CastIndex}", @event.Caster, @event.AimDirection, @event.CastIndex);
            self.SendProjectileAimUpdate(@event.Caster, @event.AimDirection, @event.SpawnPosition, @event.CastIndex);
        }, this);
        _eventManager.RegisterEcsEventHandler<PlayerConsumeEvent, OblivionMpRpc>(
            static (@event, self) =>
            {
                self._logger.LogWarning("Player consume event to ECS with actor {ActorPtr} formId={FormId:X} kind={Kind}", @event.Actor, @event.FormId, @event.Kind);
                self.SendPlayerConsume(@event.Actor, @event.FormId, @event.Kind);
            },
            this
        );
        _eventManager.RegisterEcsEventHandler<DockEvent, OblivionMpRpc>(
            static (@event, self) =>
            {
                self._logger.LogInformation("Dock event to ECS with dockingActor {DockingActorPtr} target {TargetPtr} sitSleepState={State} marker={Marker}/{Index}", @event.DockingActor, @event.DockTarget, @event.SitSleepState, @event.MarkerNumber, @event.MarkerIndex);
                self.SendDock(@event.DockingActor, @event.DockTarget, @event.SitSleepState, @event.MarkerNumber, @event.MarkerIndex);
            },
            this
        );
        _eventManager.RegisterEcsEventHandler<UndockEvent, OblivionMpRpc>(
            static (@event, self) =>
            {
                self._logger.LogInformation("Undock event to ECS with dockingActor {DockingActorPtr}", @event.DockingActor);
                self.SendUndock(@event.DockingActor);
            },
            this
        );
        // Local time-skip request. If another player is busy, only a local result is raised,
        // carrying zeroed times, 0 in the fourth argument and the reject reason, and nothing is
        // sent.
        _eventManager.RegisterEcsEventHandler<GroupTimeSkipRequestEvent, OblivionMpRpc>(
            static (@event, self) =>
            {
                var reason = self.FindGroupBusyReason();

                // FindGroupBusyReason reports None when nobody else is in combat or dialogue,
                // which is the only case that proceeds.
                if (reason != GroupActionRejectReason.None)
                {
                    self._logger.LogInformation("Group time-skip blocked: {Reason}", reason);
                    self._eventManager.InvokeInGameIfApplicable(
                        new GroupTimeSkipResultEvent(0, 0, 0, 0, reason),
                        default(EmptyContext)
                    );
                    return;
                }

                self._logger.LogInformation("Group time-skip to gameHour={GameHour} days={Days}", @event.GameHour, @event.GameDaysPassed);
                // The requester raises its own result first, with 1 in the fourth argument and the
                // requested hour, days and scale, and only then broadcasts.
                self._eventManager.InvokeInGameIfApplicable(
                    new GroupTimeSkipResultEvent(
                        @event.GameHour,
                        @event.GameDaysPassed,
                        @event.TimeScale,
                        1,
                        GroupActionRejectReason.None
                    ),
                    default(EmptyContext)
                );
                // This is the one message sent with RelayMode.Synchronized. On receipt, only the
                // area master applies it; see OnGroupTimeSkip.
                self.SendGroupTimeSkip(@event.GameHour, @event.GameDaysPassed, @event.TimeScale);
            },
            this
        );
    }

    // ReSharper disable once InconsistentNaming

    [RpcEvent(RelayMode.Unsynchronized)]
    private void OnMeleeHit(PlayerId __sender, MeleeHitData hitData)
    {
        // The dispatcher has already moved this call onto the game thread. Schedule queues the
        // lookups once more on the receive system, passing this, the sender and the hit data as
        // state to a static lambda.
        receiveSystem.Scheduler.Schedule(static (buffer, self, sender, hitData0) =>
        {
            // Both net ids must resolve to pawns and the attacker must resolve to an entity. Any
            // miss logs an error and drops the hit.
            var attacker = self._networkedEntityState.GetPawnByNetworkId(hitData0.AttackerNetId);

            if (attacker == IntPtr.Zero)
            {
                self._logger.LogError("Attacker not found: {Id}", hitData0.AttackerNetId);
                return;
            }

            var target = self._networkedEntityState.GetPawnByNetworkId(hitData0.StruckNetId);

            if (target == IntPtr.Zero)
            {
                self._logger.LogError("Struck entity not found: {Id}", hitData0.StruckNetId);
                return;
            }

            self._logger.LogDebug(
                "Sending melee hit back to native with attacker {AttackerId} and struck {StruckId}",
                hitData0.AttackerNetId,
                hitData0.StruckNetId
            );

            // The attacker's entity, not the struck one's, is the context handed to the raised
            // event.
            var entity = self._pawnState.GetEntityByPawn(attacker);
            if (!entity.HasValue)
            {
                self._logger.LogError("Attacker entity not found for pawn: {PawnPtr}", attacker);
                return;
            }

            // The wire bool goes back to the byte form the native event uses: true becomes 1 and
            // false becomes 0.
            var @event = new MeleeHitEvent(
                attacker,
                target,
                hitData0.IsPowerAttack ? (byte)1 : (byte)0,
                hitData0.CritDamageMultiplier,
                hitData0.ActionIndex
            );
            self._eventManager.InvokeInGameIfApplicable(@event, entity.Value);
        }, this, __sender, hitData);
    }

    /// <summary>
    /// Converts both pawn pointers to network ids and packs them with the hit details into
    /// MeleeHitData. It then hands that to the overload SendMeleeHit(MeleeHitData), which writes
    /// code Offset + 4. An unknown attacker or struck pawn drops the hit.
    /// </summary>
    private void SendMeleeHit(IntPtr attacker, IntPtr struck, bool isPowerAttack, float critDamageMultiplier, uint actionIndex)
    {
        _logger.LogDebug("Preparing to send melee hit with attacker {AttackerPtr} and struck {StruckPtr}", attacker, struck);

        var attackerNetId = _networkedEntityState.GetNetworkIdByPawn(attacker);
        if (!attackerNetId.HasValue)
        {
            _logger.LogError("Attacker not found: {Ptr}", attacker);
            return;
        }

        var struckNetId = _networkedEntityState.GetNetworkIdByPawn(struck);
        if (!struckNetId.HasValue)
        {
            _logger.LogError("Struck entity not found: {Ptr}", struck);
            return;
        }

        var hitData = new MeleeHitData
        {
            AttackerNetId = attackerNetId.Value,
            StruckNetId = struckNetId.Value,
            IsPowerAttack = isPowerAttack,
            CritDamageMultiplier = critDamageMultiplier,
            ActionIndex = actionIndex
        };

        SendMeleeHit(hitData);
    }
    [RpcEvent(RelayMode.Unsynchronized)]
    private void OnDock(NetworkId dockingActorNetId, NetworkId dockTargetNetId, SitSleepState sitSleepState, uint markerNumber, uint markerIndex)
    {
        // The five values are bundled into one tuple so they travel as a single state argument to
        // the static lambda, which unpacks them.
        var payload = (dockingActorNetId, dockTargetNetId, sitSleepState, markerNumber, markerIndex);
        receiveSystem.Scheduler.Schedule(static (buffer, self, payload) =>
        {
            var (dockingActorNetId0, dockTargetNetId0, sitSleepState0, markerNumber0, markerIndex0) = payload;

            // Both the docking actor and its target must resolve to pawns, and the actor must
            // resolve to an entity, or the dock is dropped.
            var actor = self._networkedEntityState.GetPawnByNetworkId(dockingActorNetId0);
            if (actor == IntPtr.Zero)
            {
                self._logger.LogError("Dock dockingActor pawn not found: {Id}", dockingActorNetId0);
                return;
            }

            var target = self._networkedEntityState.GetPawnByNetworkId(dockTargetNetId0);
            if (target == IntPtr.Zero)
            {
                self._logger.LogError("Dock target pawn not found: {Id}", dockTargetNetId0);
                return;
            }

            var entity = self._pawnState.GetEntityByPawn(actor);
            if (!entity.HasValue)
            {
                self._logger.LogError("Entity not found for dock dockingActor pawn: {Pawn}", actor);
                return;
            }

            var @event = new DockEvent(actor, target, markerNumber0, markerIndex0, sitSleepState0);
            self._eventManager.InvokeInGameIfApplicable(@event, entity.Value);
        }, this, payload);
    }

    /// <summary>
    /// Both the docking actor and its target must be networked, otherwise nothing is sent. The
    /// network-id overload writes code Offset + 2.
    /// </summary>
    private void SendDock(IntPtr dockingActor, IntPtr dockTarget, SitSleepState sitSleepState, uint markerNumber, uint markerIndex)
    {
        var actorNetId = _networkedEntityState.GetNetworkIdByPawn(dockingActor);
        if (!actorNetId.HasValue)
        {
            _logger.LogError("Dock dockingActor not found: {Ptr}", dockingActor);
            return;
        }

        var targetNetId = _networkedEntityState.GetNetworkIdByPawn(dockTarget);
        if (!targetNetId.HasValue)
        {
            _logger.LogError("Dock dockTarget not found: {Ptr}", dockTarget);
            return;
        }

        SendDock(actorNetId.Value, targetNetId.Value, sitSleepState, markerNumber, markerIndex);
    }
    [RpcEvent(RelayMode.Unsynchronized)]
    private void OnUndock(NetworkId dockingActorNetId)
    {
        // The actor's pawn and entity must both be found before UndockEvent is raised, with that
        // entity as context.
        receiveSystem.Scheduler.Schedule(static (buffer, self, dockingActorNetId0) =>
        {
            var dockingActor = self._networkedEntityState.GetPawnByNetworkId(dockingActorNetId0);
            if (dockingActor == IntPtr.Zero)
            {
                self._logger.LogError("Undock dockingActor pawn not found: {Id}", dockingActorNetId0);
                return;
            }

            var entity = self._pawnState.GetEntityByPawn(dockingActor);
            if (!entity.HasValue)
            {
                self._logger.LogError("Entity not found for undock dockingActor pawn: {Pawn}", dockingActor);
                return;
            }

            var @event = new UndockEvent(dockingActor);
            self._eventManager.InvokeInGameIfApplicable(@event, entity.Value);
        }, this, dockingActorNetId);
    }

    /// <summary>
    /// A docking actor with no network id drops the undock. Otherwise the network-id overload
    /// writes code Offset + 9.
    /// </summary>
    private void SendUndock(IntPtr dockingActor)
    {
        var actorNetId = _networkedEntityState.GetNetworkIdByPawn(dockingActor);
        if (!actorNetId.HasValue)
        {
            _logger.LogError("Undock dockingActor not found: {Ptr}", dockingActor);
            return;
        }

        SendUndock(actorNetId.Value);
    }

    [RpcEvent(RelayMode.Unsynchronized)]
    private void OnCharacterDied(NetworkId characterNetId)
    {
        // A death for an id with no pawn or no entity here is logged and dropped.
        receiveSystem.Scheduler.Schedule(static (buffer, self, characterNetId0) =>
        {
            var character = self._networkedEntityState.GetPawnByNetworkId(characterNetId0);

            if (character == IntPtr.Zero)
            {
                self._logger.LogError("Pawn not found: {Id}", characterNetId0);
                return;
            }

            var entity = self._pawnState.GetEntityByPawn(character);
            if (!entity.HasValue)
            {
                self._logger.LogError("Entity not found for pawn: {Pawn}", character);
                return;
            }

            var @event = new CharacterDiedEvent(character);
            self._eventManager.InvokeInGameIfApplicable(@event, entity.Value);
        }, this, characterNetId);
    }

    /// <summary>
    /// The network-id overload writes code Offset + 1 carrying only the character's id.
    /// </summary>
    private void SendCharacterDied(IntPtr character)
    {
        var characterNetId = _networkedEntityState.GetNetworkIdByPawn(character);
        if (!characterNetId.HasValue)
        {
            _logger.LogError("Character not found: {Ptr}", character);
            return;
        }

        SendCharacterDied(characterNetId.Value);
    }

    /// <summary>
    /// The victim must resolve to an identity, while the source may not. For example, a victim that
    /// is another player's main character goes out as (that player, 0), and a networked reference
    /// goes out as (PlayerId.Invalid, its refId).
    /// </summary>
    private void SendHealthChanged(IntPtr victim, IntPtr source, float amount)
    {
        if (!TryGetActorIdentity(victim, out var victimIdentity))
        {
            _logger.LogError("Health change victim not found: {Ptr}", victim);
            return;
        }

        // The result is not checked: a source with no identity keeps the default tuple, so a
        // default PlayerId and refId 0 are sent for it.
        TryGetActorIdentity(source, out var sourceIdentity);
        var change = (victimIdentity, sourceIdentity, amount);
        // Queued on the relay client's scheduler with the shared RpcHandlers as state, whereas
        // this class's own Send methods call SendMessage directly.
        relayClient.Scheduler.Schedule(static (_, rpc, change0) =>
        {
            rpc.SendHealthChanged(
                change0.victimIdentity.Player,
                change0.victimIdentity.RefId,
                change0.sourceIdentity.Player,
                change0.sourceIdentity.RefId,
                change0.amount);
        }, this.rpc, change);
    }


    /// <summary>
    /// Builds an ItemTransfer from the local request, translating holders, form and merchant into
    /// the server's terms, and asks the server for it through RpcHandlers. It does not move any
    /// items itself.
    /// </summary>
    private void RequestItemTransfer(in ItemTransferRequestedEvent request)
    {
        // Without a local PlayerId, a Player holder cannot be named, so the request is dropped
        // with a warning.
        if (base.RelayClient.PlayerId is not { } localPlayer)
        {
            _logger.LogWarning(
                "{Cause} of form {BaseId:X8} before this client has a player, nothing to ask the server for",
                request.Cause, request.BaseId);
            return;
        }

        // The default form id stays in place for Spawn and ScriptAdd, which skip the registry
        // lookup. Every other cause needs the base form mapped to a networked form id.
        var networkFormId = new NetworkFormId();

        if (request.Cause is not (ItemTransferCause.Spawn or ItemTransferCause.ScriptAdd) && !dynamicFormRegistry.TryGetFormNetId(request.BaseId, out networkFormId))
        {
            _logger.LogError(
                "{Cause} of form {BaseId:X8}: the form has no networked form entity, the transfer is refused",
                request.Cause, request.BaseId);
            return;
        }

        // Holders go through HolderOf. A MerchantRefId of 0 is sent as 0, meaning no merchant, and
        // any other value is translated by ServerRefIdOf.
        var transfer = new ItemTransfer
        {
            Cause = request.Cause,
            From = HolderOf(request.FromKind, request.FromRefId, localPlayer),
            To = HolderOf(request.ToKind, request.ToRefId, localPlayer),
            Stack = new ItemStackData
            {
                BaseId = networkFormId,
                Count = request.Count,
                Durability = request.Durability,
                Charge = request.Charge
            },
            MerchantRefId = request.MerchantRefId != 0 ? ServerRefIdOf(request.MerchantRefId) : 0,
            UnitValue = request.UnitValue,
            Price = request.Price
        };
        // Only drops carry a placement, and only while the client is in an area. For example,
        // IsExterior 1 with CellX 3 and CellY -2 gives FullCellId(area,
        // OblivionCellIds.Exterior(3, -2)), while IsExterior 0 uses OblivionCellIds.Interior.
        if (request.Cause == ItemTransferCause.Drop)
        {
            if (clientState.CurrentAreaId is not { } area)
            {
                _logger.LogWarning("Dropped {Count} of form {BaseId:X8} outside an area, nothing to ask the server for",
                    request.Count, request.BaseId);
                return;
            }

            transfer.Placement = new ItemPlacement
            {
                Cell = new FullCellId(
                    area, request.IsExterior != 0
                        ? OblivionCellIds.Exterior(request.CellX, request.CellY)
                        : OblivionCellIds.Interior
                ),
                Position = request.Position,
                Rotation = request.Rotation
            };
        }

        _logger.LogInformation("Asking the server for {Cause} of {Count} of {BaseId} from {FromKind} {From:X8} / {FromPlayer} to {ToKind} {To:X8} / {ToPlayer}",
            transfer.Cause, request.Count, request.BaseId, transfer.From.Kind, transfer.From.RefId, transfer.From.Player, transfer.To.Kind, transfer.To.RefId, transfer.To.Player);
        // The transfer struct is passed as state to a static lambda on the relay client's
        // scheduler, the same path used for health changes.
        relayClient.Scheduler.Schedule(static (_, rpc, transfer0) => { rpc.SendRequestItemTransfer(transfer0); },
            this.rpc, transfer);
    }

    /// <summary>
    /// None gives a default holder and Player gives the local player. Actor first checks whether
    /// the local refId belongs to some player's main character, so that character is named by
    /// PlayerId rather than by refId. Container and World always use the server refId.
    /// </summary>
    private ItemHolder HolderOf(ItemHolderKind kind, uint localRefId, PlayerId localPlayer)
    {
        switch (kind)
        {
            case ItemHolderKind.None:
                return default;
            case ItemHolderKind.Player:
                return ItemHolder.OfPlayer(localPlayer);
            case ItemHolderKind.Actor:
                return TryGetRemotePlayer(localRefId, out var player)
                    ? ItemHolder.OfPlayer(player)
                    : ItemHolder.Of(kind, ServerRefIdOf(localRefId));
            case ItemHolderKind.Container:
            case ItemHolderKind.World:
                return ItemHolder.Of(kind, ServerRefIdOf(localRefId));
            default:
                // An unlisted kind throws, and the exception leaves RequestItemTransfer before
                // anything is scheduled.
                throw new ArgumentOutOfRangeException(nameof(kind), kind, "Unknown item holder kind");
        }
    }

    /// <summary>
    /// Scans every main character without an early exit, so if several share the refId, the last
    /// one visited wins. Returns false when none matches, and also when the match carries
    /// PlayerId.Invalid.
    /// </summary>
    private bool TryGetRemotePlayer(uint localRefId, out PlayerId player)
    {
        var found = PlayerId.Invalid;
        _characters.ForEachEntity((ref MainCharacterComponent character, ref LocalRefIdComponent local, Entity _) =>
        {
            if (local.RefId == localRefId) found = character.PlayerId;
        });
        player = found;
        return found != PlayerId.Invalid;
    }

    // The server names every holder by the refId it gave that thing, so a reference told in the local
    // refId space has to come back on the networked one before it means anything over there.
    private uint ServerRefIdOf(uint localRefId)
    {
        // Starts from the local refId, so an unmatched reference is sent unchanged, and a match
        // whose server refId is 0 is skipped. For example, local 0x14 matched to an entity with
        // RefId 0x7 returns 0x7, and with no match it returns 0x14.
        var serverRefId = localRefId;
        _items.ForEachEntity((ref RefIdComponent refId, ref LocalRefIdComponent local, Entity _) =>
        {
            if (local.RefId == localRefId && refId.RefId != 0u) serverRefId = refId.RefId;
        });

        return serverRefId;
    }

    /// <summary>
    /// MainCharacterComponent is checked before RefIdComponent, so a player's character is always
    /// identified by PlayerId with refId 0, even if it also carries a refId.
    /// </summary>
    private bool TryGetActorIdentity(nint pawn, out (PlayerId Player, uint RefId) identity)
    {
        identity = default;

        var entity = _pawnState.GetEntityByPawn(pawn);
        // A pawn with no entity yields false and the default identity.
        if (entity is null)
            return false;

        if (entity.Value.TryGetComponent(out MainCharacterComponent mainCharacter))
        {
            identity = (mainCharacter.PlayerId, 0);
            return true;
        }
        if (entity.Value.TryGetComponent(out RefIdComponent refIdComponent))
        {
            identity = (PlayerId.Invalid, refIdComponent.RefId);
            return true;
        }

        return false;
    }

    [RpcEvent(RelayMode.Unsynchronized)]
    private void OnSpellCast(NetworkId casterNetId, NetworkFormId spellFormId)
    {
        // The form id is translated after the pawn and entity checks. A form that is still
        // materializing here, or unknown here, drops the cast; see TryResolveIncomingFormId.
        receiveSystem.Scheduler.Schedule(static (buffer, self, casterNetId0, spellFormId0) =>
        {
            var caster = self._networkedEntityState.GetPawnByNetworkId(casterNetId0);

            if (caster == IntPtr.Zero)
            {
                self._logger.LogError("Spell caster pawn not found: {Id}", casterNetId0);
                return;
            }

            var entity = self._pawnState.GetEntityByPawn(caster);
            if (!entity.HasValue)
            {
                self._logger.LogError("Entity not found for spell caster pawn: {Pawn}", caster);
                return;
            }

            if (!self.TryResolveIncomingFormId(spellFormId0, out var spellFormId, "spell cast")) return;

            var @event = new SpellCastEvent(caster, spellFormId);
            self._eventManager.InvokeInGameIfApplicable(@event, entity.Value);
        }, this, casterNetId, spellFormId);
    }

    /// <summary>
    /// Only a form the registry maps to a networked form id is sent; otherwise the cast is dropped
    /// with an error. The network-id overload writes code Offset + 7.
    /// </summary>
    private void SendSpellCast(IntPtr caster, uint magicFormId)
    {
        var casterNetId = _networkedEntityState.GetNetworkIdByPawn(caster);
        if (!casterNetId.HasValue)
        {
            _logger.LogError("Spell caster not found: {Ptr}", caster);
            return;
        }

        if (!TryPrepareOutgoingFormId(magicFormId, out var networkMagicFormId, "spell cast")) return;

        SendSpellCast(casterNetId.Value, networkMagicFormId);
    }
    [RpcEvent(RelayMode.Unsynchronized)]
    private void OnSpellReleaseCast(PlayerId __sender, NetworkId casterNetId, bool isStaff, float aimX, float aimY, float aimZ, uint castIndex)
    {
        // The event is built before scheduling with a zero caster, and the scheduled lambda fills
        // in Caster once the pawn is found. This lets the flag, aim vector and cast index travel
        // as one value.
        var @event = new SpellReleaseCastEvent(IntPtr.Zero, isStaff ? (byte)1 : (byte)0, new Vector3(aimX, aimY, aimZ), castIndex);
        receiveSystem.Scheduler.Schedule(static (buffer, self, casterNetId0, event0) =>
        {
            var caster = self._networkedEntityState.GetPawnByNetworkId(casterNetId0);

            if (caster == IntPtr.Zero)
            {
                self._logger.LogError("Spell release cast caster pawn not found: {Id}", casterNetId0);
                return;
            }

            var entity = self._pawnState.GetEntityByPawn(caster);
            if (!entity.HasValue)
            {
                self._logger.LogError("Entity not found for spell release cast caster pawn: {Pawn}", caster);
                return;
            }

            // Caster is set only after both lookups succeed, so an event with a zero caster is
            // never raised.
            event0.Caster = caster;
            self._eventManager.InvokeInGameIfApplicable(event0, entity.Value);
        }, this, casterNetId, @event);
    }

    /// <summary>
    /// The aim vector is split into three floats for the wire, and OnSpellReleaseCast rebuilds it
    /// from aimX, aimY and aimZ.
    /// </summary>
    private void SendSpellReleaseCast(IntPtr caster, bool isStaff, Vector3 aimDirection, uint castIndex)
    {
        var casterNetId = _networkedEntityState.GetNetworkIdByPawn(caster);
        if (!casterNetId.HasValue)
        {
            _logger.LogError("Spell caster not found: {Ptr}", caster);
            return;
        }

        SendSpellReleaseCast(casterNetId.Value, isStaff, aimDirection.X, aimDirection.Y, aimDirection.Z, castIndex);
    }
    [RpcEvent(RelayMode.Unsynchronized)]
    private void OnBowRelease(PlayerId __sender, NetworkId shooterNetId, float dirX, float dirY, float dirZ, float spawnX,
        float spawnY, float spawnZ, float drawDuration, byte isSwimming, uint actionIndex)
    {
        // As with spell release, the shooter starts as zero and is filled in after lookup.
        // isSwimming stays a byte from the wire straight into the event.
        var @event = new BowReleaseEvent(IntPtr.Zero, new Vector3(dirX, dirY, dirZ), new Vector3(spawnX, spawnY, spawnZ), drawDuration, isSwimming, actionIndex);
        receiveSystem.Scheduler.Schedule(static (buffer, self, shooterNetId0, event0) =>
        {
            var shooter = self._networkedEntityState.GetPawnByNetworkId(shooterNetId0);

            if (shooter == IntPtr.Zero)
            {
                self._logger.LogError("Bow shooter pawn not found: {Id}", shooterNetId0);
                return;
            }

            var entity = self._pawnState.GetEntityByPawn(shooter);
            if (!entity.HasValue)
            {
                self._logger.LogError("Entity not found for bow shooter pawn: {Pawn}", shooter);
                return;
            }

            // Shooter is set only after the pawn and entity are found, so an event with a zero
            // shooter is never raised.
            event0.Shooter = shooter;
            self._eventManager.InvokeInGameIfApplicable(event0, entity.Value);
        }, this, shooterNetId, @event);
    }

    private void SendBowRelease(IntPtr shooter, Vector3 direction, Vector3 spawnPosition, float drawDuration, bool isSwimming, uint actionIndex)
    {
        var shooterNetId = _networkedEntityState.GetNetworkIdByPawn(shooter);
        if (!shooterNetId.HasValue)
        {
            _logger.LogError("Bow shooter not found: {Ptr}", shooter);
            return;
        }

        // Both vectors are flattened in x, y, z order, direction first and then spawn position,
        // matching the reads in case 0 of the dispatcher.
        SendBowRelease(shooterNetId.Value, direction.X, direction.Y, direction.Z, spawnPosition.X, spawnPosition.Y, spawnPosition.Z, drawDuration, isSwimming ? (byte)1 : (byte)0, actionIndex);
    }
    [RpcEvent(RelayMode.Unsynchronized)]
    private void OnProjectileAimUpdate(PlayerId __sender, NetworkId casterNetId, float aimX, float aimY, float aimZ,
        float spawnX, float spawnY, float spawnZ, uint castIndex)
    {
        // The two vectors are rebuilt before scheduling, so the static lambda receives them along
        // with the caster id and cast index.
        var aim = new Vector3(aimX, aimY, aimZ);
        var spawn = new Vector3(spawnX, spawnY, spawnZ);
        receiveSystem.Scheduler.Schedule(static (buffer, self, casterNetId0, aim0, spawn0, castIndex0) =>
        {
            var caster = self._networkedEntityState.GetPawnByNetworkId(casterNetId0);

            if (caster == IntPtr.Zero)
            {
                self._logger.LogError("Projectile aim update caster pawn not found: {Id}", casterNetId0);
                return;
            }

            var entity = self._pawnState.GetEntityByPawn(caster);
            if (!entity.HasValue)
            {
                self._logger.LogError("Entity not found for projectile aim update caster pawn: {Pawn}", caster);
                return;
            }

            var @event = new ProjectileAimUpdateEvent(caster, spawn0, aim0, castIndex0);
            self._eventManager.InvokeInGameIfApplicable(@event, entity.Value);
        }, this, casterNetId, aim, spawn, castIndex);
    }

    /// <summary>
    /// A caster with no network id drops the update. Otherwise the network-id overload writes code
    /// Offset + 6 with aim before spawn.
    /// </summary>
    private void SendProjectileAimUpdate(IntPtr caster, Vector3 aimDirection, Vector3 spawnPosition, uint castIndex)
    {
        var casterNetId = _networkedEntityState.GetNetworkIdByPawn(caster);
        if (!casterNetId.HasValue)
        {
            _logger.LogError("Projectile aim update caster not found: {Ptr}", caster);
            return;
        }

        SendProjectileAimUpdate(casterNetId.Value, aimDirection.X, aimDirection.Y, aimDirection.Z, spawnPosition.X, spawnPosition.Y, spawnPosition.Z, castIndex);
    }
    [RpcEvent(
        RelayMode.Unsynchronized
    )]

    private void OnPlayerConsume(NetworkId actorNetId, NetworkFormId consumedFormId, byte kind)
    {
        // kind arrives as the byte that SendPlayerConsume wrote from (byte)kind and is converted
        // back to ConsumeKind for the event.
        receiveSystem.Scheduler.Schedule(static (buffer, self, actorNetId0, consumedFormId0, kind0) =>
            {
                var actorPawn = self._networkedEntityState.GetPawnByNetworkId(actorNetId0);

                if (actorPawn == IntPtr.Zero)
                {
                    self._logger.LogError("Player consume actor pawn not found: {Id}", actorNetId0);
                    return;
                }

                var entity = self._pawnState.GetEntityByPawn(actorPawn);
                if (!entity.HasValue)
                {
                    self._logger.LogError("Entity not found for player consume actor pawn: {Pawn}", actorPawn);
                    return;
                }

                // The consumed form must be materialized locally; otherwise the consume is dropped
                // with a log naming "player consume".
                if (!self.TryResolveIncomingFormId(consumedFormId0, out var localFormId, "player consume")) return;

                var @event = new PlayerConsumeEvent(actorPawn, localFormId, (ConsumeKind)kind0);
                self._eventManager.InvokeInGameIfApplicable(@event, entity.Value);
            }, this, actorNetId, consumedFormId, kind
        );
    }

    /// <summary>
    /// Both the actor and the consumed form must be networked. Then code Offset + 5 is written with
    /// the kind as a byte.
    /// </summary>
    private void SendPlayerConsume(IntPtr actor, uint formId, ConsumeKind kind)
    {
        var networkActorId = _networkedEntityState.GetNetworkIdByPawn(actor);
        if (!networkActorId.HasValue)
        {
            _logger.LogError("Player consume actor not found: {Ptr}", actor);
            return;
        }

        if (!TryPrepareOutgoingFormId(formId, out var networkFormId, "player consume")) return;

        SendPlayerConsume(networkActorId.Value, networkFormId, (byte)kind);
    }

    /// <summary>
    /// Wraps the registry lookup with an error log naming what is being dropped through the label,
    /// for example "spell cast". networkFormId is whatever the registry wrote on failure.
    /// </summary>
    private bool TryPrepareOutgoingFormId(uint formId, out NetworkFormId networkFormId, string what)
    {
        if (!dynamicFormRegistry.TryGetFormNetId(formId, out networkFormId))
        {
            _logger.LogError("No form entity for dynamic form {FormId:X8}, dropping {What}", formId, what);
            return false;
        }

        return true;
    }

    /// <summary>
    /// Three outcomes are possible. Materialized returns true with the local form id. Materializing
    /// logs a warning and drops the message, and FormEntityNotFound logs an error and drops it.
    /// </summary>
    private bool TryResolveIncomingFormId(NetworkFormId networkFormId, out uint formId, string what)
    {
        var lookup = dynamicFormRegistry.TryGetLocalFormId(networkFormId, out formId);
        switch (lookup)
        {
            case DynamicFormLookupResult.Materialized:
                return true;
            case DynamicFormLookupResult.Materializing:
                _logger.LogWarning("Dynamic form {NetworkFormId} is still being materialized here, dropping {What}", networkFormId, what);
                return false;
            case DynamicFormLookupResult.FormEntityNotFound:
                _logger.LogError("No form entity {NetworkFormId} here, dropping {What}", networkFormId, what);
                return false;
            default:
                // Any other lookup result throws, which escapes the scheduled lambda that called
                // this.
                throw new ArgumentOutOfRangeException(nameof(lookup), lookup, "Unhandled dynamic form lookup result");
        }
    }

    /// <summary>
    /// Every receiver queues the check, but only the area master raises the result event, with 1 in
    /// the fourth argument and no reject reason. Everyone else ignores the message.
    /// </summary>
    [RpcEvent(RelayMode.Synchronized)]
    private void OnGroupTimeSkip(float gameHour, float gameDaysPassed, float timeScale)
    {
        receiveSystem.Scheduler.Schedule(static (buffer, self, hour, days, scale) =>
        {
            if (!self.LocalIsAreaMaster())
                return;

            self._logger.LogInformation("Applying group time-skip on master: gameHour={GameHour} days={Days}", hour, days);
            self._eventManager.InvokeInGameIfApplicable(
                new GroupTimeSkipResultEvent(hour, days, scale, 1, GroupActionRejectReason.None),
                default(EmptyContext)
            );
        }, this, gameHour, gameDaysPassed, timeScale);
    }

    /// <summary>
    /// Returns the reason another player currently blocks a group action, or
    /// <see cref="GroupActionRejectReason.None"/> if nobody does.
    /// </summary>
    private GroupActionRejectReason FindGroupBusyReason()
    {
        // With no local id yet, no character can be recognized as ours, so no block is reported.
        if (base.RelayClient.PlayerId is not { } localId)
            return GroupActionRejectReason.None;

        var sawDialogue = false;

        // A fresh query is built on each call over characters that carry activity. Entities with
        // no recorded owner are not skipped and count as other players.
        foreach (var entity in _world.Query<MainCharacterComponent, PlayerActivityComponent>().Entities)
        {
            if (_networkedOwnershipManager.TryGetOwner(entity, out var owner) && owner == localId)
                continue;

            var activity = entity.GetComponent<PlayerActivityComponent>();
            if (activity.InCombat)
                return GroupActionRejectReason.PlayerInCombat; // worst verdict, don't look any further

            // Dialogue is only remembered, because a later character in combat still outranks it.
            if (activity.InDialogue)
                sawDialogue = true;
        }

        // One remote player in dialogue and another in combat gives PlayerInCombat in either
        // order, while dialogue alone gives PlayerInDialogue.
        return sawDialogue ? GroupActionRejectReason.PlayerInDialogue : GroupActionRejectReason.None;
    }

    /// <summary>
    /// Whether the local player is the master client of the current area scope.
    /// </summary>
    private bool LocalIsAreaMaster()
    {
        // A client with no PlayerId yet is never the master.
        if (base.RelayClient.PlayerId is not { } localId)
            return false;

        // The first AreaScopeComponent entity found decides the result. With none, the local
        // player is not the master.
        foreach (var entity in _world.Query<AreaScopeComponent>().Entities)
        {
            var scope = entity.GetComponent<AreaScopeComponent>();
            return scope.MasterClient == localId;
        }

        return false;
    }

    /// <summary>
    /// Serializer for index 0, which is code Offset itself. It writes the id, direction xyz, spawn
    /// xyz, draw duration, swimming byte and action index, in exactly the order case 0 of
    /// OnCustomRpcMessageHandler reads them.
    /// </summary>
    public void SendBowRelease(NetworkId payload0, float payload1, float payload2, float payload3, float payload4, float payload5, float payload6, float payload7, byte payload8, uint payload9)
    {
        // A null PlayerId means none has been assigned yet, and the message is silently skipped;
        // every Send method below does the same.
        var localId = (PlayerId?)base.RelayClient.PlayerId;
        if (localId is null) return;
        // Every message here is ReliableOrdered. Only GroupTimeSkip uses Synchronized relay mode.
        var message = RelayMessage.ByRelayMode((RelayMessageCode)base.Offset, localId.Value, RelayMode.Unsynchronized, DeliveryMethod.ReliableOrdered);
        var writer = message.Writer;
        payload0.Serialize(writer);
        writer.Put(payload1);
        writer.Put(payload2);
        writer.Put(payload3);
        writer.Put(payload4);
        writer.Put(payload5);
        writer.Put(payload6);
        writer.Put(payload7);
        writer.Put(payload8);
        writer.Put(payload9);
        base.RelayClient.SendMessage(message);
    }
    public void SendCharacterDied(NetworkId payload0)
    {
        var localId = (PlayerId?)base.RelayClient.PlayerId;
        if (localId is null) return;
        // The index added to Offset is cast to a single byte code, and indices 1 to 9 line up with
        // the dispatcher's case labels.
        var message = RelayMessage.ByRelayMode((RelayMessageCode)(byte)(1 + base.Offset), localId.Value, RelayMode.Unsynchronized, DeliveryMethod.ReliableOrdered);
        var writer = message.Writer;
        payload0.Serialize(writer);
        base.RelayClient.SendMessage(message);
    }
    /// <summary>
    /// Index 2 writes both network ids, the sit/sleep state and the marker number and index, in the
    /// order case 2 reads them.
    /// </summary>
    public void SendDock(NetworkId payload0, NetworkId payload1, SitSleepState payload2, uint payload3, uint payload4)
    {
        var localId = (PlayerId?)base.RelayClient.PlayerId;
        if (localId is null) return;
        var message = RelayMessage.ByRelayMode((RelayMessageCode)(byte)(2 + base.Offset), localId.Value, RelayMode.Unsynchronized, DeliveryMethod.ReliableOrdered);
        var writer = message.Writer;
        payload0.Serialize(writer);
        payload1.Serialize(writer);
        // SitSleepState goes through the inherited Serializer rather than a direct Put, and case 2
        // reads it back with DeserializeObject<SitSleepState>.
        base.Serializer.SerializeObject(writer, payload2);
        writer.Put(payload3);
        writer.Put(payload4);
        base.RelayClient.SendMessage(message);
    }
    /// <summary>
    /// Index 3 writes hour, days passed and time scale as three floats, and is the only message
    /// sent Synchronized.
    /// </summary>
    public void SendGroupTimeSkip(float payload0, float payload1, float payload2)
    {
        var localId = (PlayerId?)base.RelayClient.PlayerId;
        if (localId is null) return;
        var message = RelayMessage.ByRelayMode((RelayMessageCode)(byte)(3 + base.Offset), localId.Value, RelayMode.Synchronized, DeliveryMethod.ReliableOrdered);
        var writer = message.Writer;
        writer.Put(payload0);
        writer.Put(payload1);
        writer.Put(payload2);
        base.RelayClient.SendMessage(message);
    }
    /// <summary>
    /// Index 4. MeleeHitData writes its own fields, and case 4 reads them back with
    /// MeleeHitData.Deserialize.
    /// </summary>
    public void SendMeleeHit(MeleeHitData payload0)
    {
        var localId = (PlayerId?)base.RelayClient.PlayerId;
        if (localId is null) return;
        var message = RelayMessage.ByRelayMode((RelayMessageCode)(byte)(4 + base.Offset), localId.Value, RelayMode.Unsynchronized, DeliveryMethod.ReliableOrdered);
        var writer = message.Writer;
        payload0.Serialize(writer);
        base.RelayClient.SendMessage(message);
    }
    /// <summary>
    /// Index 5 writes the actor id, the networked form id and the kind byte.
    /// </summary>
    public void SendPlayerConsume(NetworkId payload0, NetworkFormId payload1, byte payload2)
    {
        var localId = (PlayerId?)base.RelayClient.PlayerId;
        if (localId is null) return;
        var message = RelayMessage.ByRelayMode((RelayMessageCode)(byte)(5 + base.Offset), localId.Value, RelayMode.Unsynchronized, DeliveryMethod.ReliableOrdered);
        var writer = message.Writer;
        payload0.Serialize(writer);
        payload1.Serialize(writer);
        writer.Put(payload2);
        base.RelayClient.SendMessage(message);
    }
    /// <summary>
    /// Index 6 writes the id, aim xyz, spawn xyz and cast index, matching case 6.
    /// </summary>
    public void SendProjectileAimUpdate(NetworkId payload0, float payload1, float payload2, float payload3, float payload4, float payload5, float payload6, uint payload7)
    {
        var localId = (PlayerId?)base.RelayClient.PlayerId;
        if (localId is null) return;
        var message = RelayMessage.ByRelayMode((RelayMessageCode)(byte)(6 + base.Offset), localId.Value, RelayMode.Unsynchronized, DeliveryMethod.ReliableOrdered);
        var writer = message.Writer;
        payload0.Serialize(writer);
        writer.Put(payload1);
        writer.Put(payload2);
        writer.Put(payload3);
        writer.Put(payload4);
        writer.Put(payload5);
        writer.Put(payload6);
        writer.Put(payload7);
        base.RelayClient.SendMessage(message);
    }
    /// <summary>
    /// Index 7 writes the caster id followed by the networked spell form id.
    /// </summary>
    public void SendSpellCast(NetworkId payload0, NetworkFormId payload1)
    {
        var localId = (PlayerId?)base.RelayClient.PlayerId;
        if (localId is null) return;
        var message = RelayMessage.ByRelayMode((RelayMessageCode)(byte)(7 + base.Offset), localId.Value, RelayMode.Unsynchronized, DeliveryMethod.ReliableOrdered);
        var writer = message.Writer;
        payload0.Serialize(writer);
        payload1.Serialize(writer);
        base.RelayClient.SendMessage(message);
    }
    /// <summary>
    /// Index 8 writes the bool staff flag with Put(bool), which case 8 reads with GetBool, then aim
    /// xyz and the cast index.
    /// </summary>
    public void SendSpellReleaseCast(NetworkId payload0, bool payload1, float payload2, float payload3, float payload4, uint payload5)
    {
        var localId = (PlayerId?)base.RelayClient.PlayerId;
        if (localId is null) return;
        var message = RelayMessage.ByRelayMode((RelayMessageCode)(byte)(8 + base.Offset), localId.Value, RelayMode.Unsynchronized, DeliveryMethod.ReliableOrdered);
        var writer = message.Writer;
        payload0.Serialize(writer);
        writer.Put(payload1);
        writer.Put(payload2);
        writer.Put(payload3);
        writer.Put(payload4);
        writer.Put(payload5);
        base.RelayClient.SendMessage(message);
    }
    /// <summary>
    /// Index 9, the highest code in the range registered by InitRpc.
    /// </summary>
    public void SendUndock(NetworkId payload0)
    {
        var localId = (PlayerId?)base.RelayClient.PlayerId;
        if (localId is null) return;
        var message = RelayMessage.ByRelayMode((RelayMessageCode)(byte)(9 + base.Offset), localId.Value, RelayMode.Unsynchronized, DeliveryMethod.ReliableOrdered);
        var writer = message.Writer;
        payload0.Serialize(writer);
        base.RelayClient.SendMessage(message);
    }

    /// <summary>
    /// Receives every message in the registered range. Subtracting Offset recovers the index 0 to
    /// 9, and an index outside that falls through the switch and is ignored. Each case reads its
    /// fields here, so the game-thread lambda captures only plain values, never the reader.
    /// </summary>
    private void OnCustomRpcMessageHandler(CustomRelayEventHeader header, NetDataReader reader)
    {
        var id = (int)header.EventCode - base.Offset;
        switch (id)
        {
            case 0: // BowRelease
            {
                var payload0 = new NetworkId();
                payload0.Deserialize(reader);
                var payload1 = reader.GetFloat();
                var payload2 = reader.GetFloat();
                var payload3 = reader.GetFloat();
                var payload4 = reader.GetFloat();
                var payload5 = reader.GetFloat();
                var payload6 = reader.GetFloat();
                var payload7 = reader.GetFloat();
                var payload8 = reader.GetByte();
                var payload9 = reader.GetUInt();
                // Only the handlers that take a PlayerId receive header.Sender; the others get
                // just the payload.
                base.RunOnGameThread(() => { OnBowRelease(header.Sender, payload0, payload1, payload2, payload3, payload4, payload5, payload6, payload7, payload8, payload9); });
                break;
            }
            case 1: // CharacterDied
            {
                var payload0 = new NetworkId();
                payload0.Deserialize(reader);
                base.RunOnGameThread(() => { OnCharacterDied(payload0); });
                break;
            }
            case 2: // Dock
            {
                var payload0 = new NetworkId();
                payload0.Deserialize(reader);
                var payload1 = new NetworkId();
                payload1.Deserialize(reader);
                var payload2 = base.Serializer.DeserializeObject<SitSleepState>(reader);
                var payload3 = reader.GetUInt();
                var payload4 = reader.GetUInt();
                base.RunOnGameThread(() => { OnDock(payload0, payload1, payload2, payload3, payload4); });
                break;
            }
            case 3: // GroupTimeSkip
            {
                var payload0 = reader.GetFloat();
                var payload1 = reader.GetFloat();
                var payload2 = reader.GetFloat();
                base.RunOnGameThread(() => { OnGroupTimeSkip(payload0, payload1, payload2); });
                break;
            }
            case 4: // MeleeHit
            {
                // MeleeHitData is read as one unit, mirroring payload0.Serialize in SendMeleeHit.
                var payload0 = new MeleeHitData();
                payload0.Deserialize(reader);
                base.RunOnGameThread(() => { OnMeleeHit(header.Sender, payload0); });
                break;
            }
            case 5: // PlayerConsume
            {
                var payload0 = new NetworkId();
                payload0.Deserialize(reader);
                var payload1 = new NetworkFormId();
                payload1.Deserialize(reader);
                var payload2 = reader.GetByte();
                base.RunOnGameThread(() => { OnPlayerConsume(payload0, payload1, payload2); });
                break;
            }
            case 6: // ProjectileAimUpdate
            {
                var payload0 = new NetworkId();
                payload0.Deserialize(reader);
                var payload1 = reader.GetFloat();
                var payload2 = reader.GetFloat();
                var payload3 = reader.GetFloat();
                var payload4 = reader.GetFloat();
                var payload5 = reader.GetFloat();
                var payload6 = reader.GetFloat();
                var payload7 = reader.GetUInt();
                base.RunOnGameThread(() => { OnProjectileAimUpdate(header.Sender, payload0, payload1, payload2, payload3, payload4, payload5, payload6, payload7); });
                break;
            }
            case 7: // SpellCast
            {
                var payload0 = new NetworkId();
                payload0.Deserialize(reader);
                var payload1 = new NetworkFormId();
                payload1.Deserialize(reader);
                base.RunOnGameThread(() => { OnSpellCast(payload0, payload1); });
                break;
            }
            case 8: // SpellReleaseCast
            {
                var payload0 = new NetworkId();
                payload0.Deserialize(reader);
                var payload1 = reader.GetBool();
                var payload2 = reader.GetFloat();
                var payload3 = reader.GetFloat();
                var payload4 = reader.GetFloat();
                var payload5 = reader.GetUInt();
                base.RunOnGameThread(() => { OnSpellReleaseCast(header.Sender, payload0, payload1, payload2, payload3, payload4, payload5); });
                break;
            }
            case 9: // Undock
            {
                var payload0 = new NetworkId();
                payload0.Deserialize(reader);
                base.RunOnGameThread(() => { OnUndock(payload0); });
                break;
            }
        }
    }

    protected override void InitRpc()
    {
        // Registers one handler for the whole code range from Offset to Offset + 9, matching
        // EventsCount. DeInitRpc removes the same range, so both bounds must change together if an
        // event is added.
        base.RelayClient.AddClientRpcMessageHandler((RelayMessageCode)base.Offset, (RelayMessageCode)(byte)(9 + base.Offset), OnCustomRpcMessageHandler);
    }

    protected override void DeInitRpc()
    {
        base.RelayClient.RemoveClientRpcMessageHandler((RelayMessageCode)base.Offset, (RelayMessageCode)(byte)(9 + base.Offset), OnCustomRpcMessageHandler);
    }

    /// <summary>
    /// Must equal the number of Send methods and dispatcher cases; with ten, the indices run from 0
    /// to 9.
    /// </summary>
    protected override byte EventsCount => 10;
}
