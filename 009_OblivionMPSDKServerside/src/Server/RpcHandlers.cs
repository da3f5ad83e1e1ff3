/*
 * Handles the server side of client reports about world discovery, NPCs passing load doors, and
 * summons. Every registered message goes to one dispatcher, which removes the manifest offset from
 * the event code and reads that message's fields in a fixed order. It then calls a private handler
 * with an RpcContext built from the sender. Most handlers first check the sender's authority
 * through the entity store, world refs, cell handoffs or summons helpers, then create or update
 * ECS entities. Rejected or unmatched reports are logged and dropped. InitRpc and DeInitRpc attach
 * and detach the dispatcher for the same eleven codes.
 */
using BraviLor.Api.Multiplayer.RPC;
using BraviLor.Relay.Server.Sdk.Rpc;
using BraviLor.SDK.Server.Entities;

namespace OblivionMP.SDK.Serverside;

using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Extensions.Logging;
using OblivionMP.SDK.Common;
using OblivionMP.SDK.Common.Archetypes;
using OblivionMP.SDK.Common.Archetypes.Mixins;
using OblivionMP.SDK.Serverside.Archetypes;
using OblivionMP.SDK.Serverside.Items;
using OblivionMP.SDK.Serverside.World;
using BraviLor.Api.Idents;
using BraviLor.Api.Multiplayer.Protocol;
using BraviLor.Api.Multiplayer.Protocol.Enums;
using BraviLor.Api.Serialization;
using BraviLor.Relay.Common.Oblivion;
using BraviLor.Relay.Common.Oblivion.ECS.Values;
using BraviLor.Relay.Common.Oblivion.Rpc;
using BraviLor.Relay.Common.Oblivion.Rpc.Values;
using BraviLor.Relay.Server.Sdk.Players;
using BraviLor.Relay.Server.Sdk.Rpc;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Entities;
using BraviLor.SDK.Attributes;
using BraviLor.SDK.Server.Entities;

/// <summary>
/// Dependencies come in through the primary constructor and are shared by every handler.
/// SendNpcFoundInAnotherArea is the only public method besides the overrides, so other server code
/// can send the same notice.
/// </summary>
[RpcHandlersFor(typeof(CoreRpcContracts))]
internal class RpcHandlers(IEntities entities, PlayerApi playerApi, ServerRefIds serverRefIds, NpcInventoryRoll npcInventoryRoll, WorldRefs worldRefs, Summons summons, CellHandoffs cellHandoffs, ILogger logger) : ServerRpcHandlersBase
{
    /// <summary>
    /// EditorBrowsable(Never) hides this helper from IntelliSense. It exists only to declare
    /// RpcHandlers to the registry when the assembly loads.
    /// </summary>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    internal static class Registration
    {
        /// <summary>
        /// Stays false until the first Register call, so later calls return early and Declare runs
        /// at most once through this path.
        /// </summary>
        private static bool _registered;

        /// <summary>
        /// ModuleInitializer makes the runtime call Register before other code in this module runs,
        /// so the registry knows about the class without an explicit setup call.
        /// </summary>
        [System.Runtime.CompilerServices.ModuleInitializer]
        public static void Register()
        {
            if (_registered) return;
            _registered = true;
            RpcHandlerRegistry.Declare<RpcHandlers>(RpcSide.Server);
        }
    }
    /// <summary>
    /// Only the master client of an existing cell entity may report that cell's actors. Each
    /// reported refId that already has an entity is either bounced back to the sender or marked for
    /// this cell. Each new refId becomes a Furniture or Npc entity owned by the sender. Other form
    /// types create nothing. For example, an NPC report with ref A already held elsewhere and new
    /// ref B sends A back as found in another area, creates an Npc for B with a rolled inventory,
    /// and logs one created.
    /// </summary>
    private void OnDiscoveredCellActors(RpcContext context, FullCellId cellId, DiscoveredCellActorsData actors)
    {
        logger.LogDebug("DiscoveredCellActors {CellId} from {Sender}: formType={FormType} actors={ActorCount}"
            , cellId, context.Sender, actors.FormType, actors.Actors?.Count ?? 0);

        global::BraviLor.SDK.Archetypes.Core.Cell cell = default;

        // The report is rejected when no cell entity matches the FullCellId, or when the sender is
        // not that cell's MasterClient.
        if (!entities.TryLookup<global::BraviLor.SDK.Archetypes.Core.Cell, FullCellId>(cellId, ref cell)
            || cell.MasterClient != context.Sender)
        {
            logger.LogWarning("DiscoveredCellActors {CellId} from {Sender} rejected.", cellId, context.Sender);
            return;
        }

        // Index from refId to entity handle, rebuilt on every call by scanning every entity with
        // RefIdMixin, so its cost grows with the total entity count. A refId of 0 counts as unset
        // and is skipped. When two entities share a refId, the one seen later in the query wins.
        var known = new Dictionary<uint, EntityHandle>();

        foreach (var entity in entities.Query<RefIdMixin>())
        {
            if (entity.RefId != 0)
            {
                // The foreach variable is read-only and cannot be passed by ref, so it is copied
                // into a local before calling EntityHandle.Of.
                var refIdEntity = entity;
                known[entity.RefId] = EntityHandle.Of(ref refIdEntity);
            }
        }

        var created = 0;

        // Only Creature and NPC reports are checked for being in another area. Known furniture is
        // always just marked for this cell.
        var isActor = actors.FormType is FormType.Creature or FormType.NPC;

        // A null Actors list counts as empty, so the loop creates nothing.
        foreach (var actor in actors.Actors ?? [])
        {
            if (known.TryGetValue(actor.RefId, out var existing))
            {
                if (isActor && cellHandoffs.IsInAnotherArea(existing, cellId, context.Sender, out var entityCell))
                {
                    logger.LogInformation("DiscoveredCellActors {CellId} from {Sender}: ref {RefId:X} is in {EntityCell}, telling the sender to put its copy away"
                        , cellId, context.Sender, actor.RefId, entityCell);
                    // The sender is told to remove its copy, and the entity keeps its current area
                    // and owner.
                    SendNpcFoundInAnotherArea(context.Sender, actor.RefId);
                    continue;
                }

                // A known entity that is not in another area is handed over to this cell instead
                // of being duplicated.
                cellHandoffs.Mark(existing, cellId);
                continue;
            }

            switch (actors.FormType)
            {
                case FormType.Furniture:
                {
                    var furniture = entities.Create<Furniture>(cell, context.Sender);
                    furniture.RefId = actor.RefId;
                    furniture.BaseId = new FormId(actor.BaseId);
                    furniture.Position = actor.Position;

                    // The new entity is added to the index, so a repeated refId later in the same
                    // report hits the existing branch instead of creating a second entity.
                    known[actor.RefId] = EntityHandle.Of(ref furniture);
                    created++;
                    break;
                }

                case FormType.Creature or FormType.NPC:
                {
                    var npc = entities.Create<Npc>(cell, context.Sender);
                    npc.RefId = actor.RefId;
                    npc.BaseId = new FormId(actor.BaseId);
                    npc.Position = actor.Position;

                    // Inventory is rolled from the base form for the sender and written into the
                    // new NPC's Equipment component.
                    npcInventoryRoll.Roll(new FormId(actor.BaseId), context.Sender, npc.As<Equipment>());

                    known[actor.RefId] = EntityHandle.Of(ref npc);
                    created++;
                    break;
                }
            }
        }

        logger.LogDebug("DiscoveredCellActors {CellId}: formType={FormType} {Created} new, owned by {Sender}"
            , cellId, actors.FormType, created, context.Sender);
    }

    /// <summary>
    /// Authority is checked through worldRefs.IsCellMaster, not a cell entity lookup. Spawners are
    /// created with no cell owner. They store the area and parent cell kind and coordinates from
    /// the report header, plus per-spawner placement and LevelOffset.
    /// </summary>
    private void OnDiscoveredCellSpawners(RpcContext context, FullCellId cellId, DiscoveredCellSpawnersData spawners)
    {
        if (!worldRefs.IsCellMaster(cellId, context.Sender))
        {
            logger.LogWarning("DiscoveredCellSpawners {CellId} from {Sender} rejected."
                , cellId, context.Sender);
            return;
        }

        var created = 0;

        // A null Spawners list counts as empty.
        foreach (var spawner in spawners.Spawners ?? [])
        {
            // Deduplication uses the area, the report's cell data and the refId, so a spawner
            // already recorded is skipped and only new ones are counted.
            if (worldRefs.SpawnerExists(cellId.AreaId, spawners, spawner.RefId))
            {
                continue;
            }

            var entity = entities.Create<Spawner>();
            entity.RefId = spawner.RefId;
            entity.BaseId = new FormId(spawner.BaseId);
            entity.Position = spawner.Position;
            entity.Rotation = spawner.Rotation;
            entity.Area = cellId.AreaId;
            entity.ParentCellKind = spawners.CellKind;
            entity.ParentCellX = spawners.CellX;
            entity.ParentCellY = spawners.CellY;
            entity.LevelOffset = spawner.LevelOffset;

            created++;
        }

        logger.LogDebug("DiscoveredCellSpawners {CellId} from {Sender}: {Reported} reported, {Created} new"
            , cellId, context.Sender, spawners.Spawners?.Count ?? 0, created);
    }

    /// <summary>
    /// No authority check is made: any sender may contribute leveled lists. A list whose FormId is
    /// already known is skipped, so the first report of a list decides its content.
    /// </summary>
    private void OnDiscoveredLeveledLists(RpcContext context, DiscoveredLeveledListsData lists)
    {
        var created = 0;

        foreach (var list in lists.Lists ?? [])
        {
            var formId = new FormId(list.FormId);

            if (worldRefs.LeveledListExists(formId))
            {
                continue;
            }

            var template = entities.Create<LeveledListTemplate>();
            template.Id = formId;
            template.ChanceNone = list.ChanceNone;
            // Bit 0 of Flags sets CalcAllLevels and bit 1 sets CalcEachCount. For example, Flags 3
            // sets both, Flags 2 sets only CalcEachCount, and higher bits are ignored.
            template.CalcAllLevels = (list.Flags & 0x1) != 0;
            template.CalcEachCount = (list.Flags & 0x2) != 0;
            template.CreatureTemplate = new FormId(list.Template);

            // Entries are copied in report order, and a null Entries list leaves the template with
            // no entries.
            foreach (var entry in list.Entries ?? [])
            {
                var item = new LeveledListItem(entry.Level, entry.Count, new FormId(entry.Form), entry.Kind);
                template.AddEntries(in item);
            }

            created++;
        }

        logger.LogDebug("DiscoveredLeveledLists from {Sender}: {Reported} reported, {Created} new"
            , context.Sender, lists.Lists?.Count ?? 0, created);
    }

    /// <summary>
    /// Resolves an actor the sender found without a mapping. The checks run in order: first the
    /// sender's own summon, then an NPC returning through a door, then an NPC held in another area,
    /// and finally the cell-master or door-follower rule. The summon check comes before the area
    /// check, so a summon that came with its master is moved, not bounced back.
    /// </summary>
    private void OnDiscoveredUnmappedActor(RpcContext context, FullCellId cellId, uint refId)
    {
        // A refId of 0 carries no ref, so nothing is looked up.
        if (refId == 0)
        {
            logger.LogWarning("DiscoveredUnmappedActor from {Sender} carried no ref.", context.Sender);
            return;
        }

        if (!worldRefs.TryFind(refId, out var handle))
        {
            logger.LogDebug("DiscoveredUnmappedActor {RefId:X} from {Sender} in {CellId}: no entity holds that ref"
                , refId, context.Sender, cellId);
            return;
        }

        // The summon matches only when its MasterPlayer is the sender. It is then moved into the
        // reported cell as an interior cell.
        if (handle.TryAs<ServerSummon>(out var summon) && summon.MasterPlayer == context.Sender)
        {
            summon.ParentCellKind = ParentCellKind.Interior;
            summon.Cell = cellId;

            logger.LogInformation("Summon {RefId:X} came along with its master {Sender} to {CellId}"
                , refId, context.Sender, cellId);
            return;
        }

        // An NPC that earlier left through a door on this sender is returned through the door into
        // the reported cell, and no further checks run.
        if (cellHandoffs.IsLeftThroughDoorOn(handle, context.Sender))
        {
            cellHandoffs.ReturnThroughDoor(handle, cellId);
            return;
        }

        if (cellHandoffs.IsInAnotherArea(handle, cellId, context.Sender, out var entityCell))
        {
            logger.LogInformation("DiscoveredUnmappedActor {RefId:X} in {CellId} from {Sender}: the npc is in {EntityCell}, telling the sender to put its copy away"
                , refId, cellId, context.Sender, entityCell);
            SendNpcFoundInAnotherArea(context.Sender, refId);
            return;
        }

        // A report from someone other than the cell master is ignored, unless the NPC is following
        // this sender through a door.
        if (!worldRefs.IsCellMaster(cellId, context.Sender) && !cellHandoffs.IsFollowingThroughDoor(handle, context.Sender))
        {
            logger.LogDebug("DiscoveredUnmappedActor {RefId:X} in {CellId} from {Sender} is not the cell master's report, the npc stays where it is."
                , refId, cellId, context.Sender);
            return;
        }

        // Reached only by the cell master or a followed sender, this hands the entity over to the
        // reported cell.
        cellHandoffs.Mark(handle, cellId);
    }

    /// <summary>
    /// Scans every cell entity and flags the first one that matches both the id and the sender as
    /// MasterClient. If cells with that id exist but none has the sender as master, nothing is
    /// flagged and nothing is logged. The warning is logged only when no cell has the id.
    /// </summary>
    private void OnMarkCellDiscovered(RpcContext context, FullCellId cellId)
    {
        logger.LogDebug("MarkCellDiscovered {CellId} from {Sender}", cellId, context.Sender);

        var found = false;

        foreach (var entity in entities.Query<global::BraviLor.SDK.Archetypes.Core.Cell>())
        {
            if (entity.FullCellId != cellId)
                continue;

            found = true;

            if (entity.MasterClient == context.Sender)
            {
                // A mutable local copy is needed because SetIsDiscovered takes the cell by ref.
                var cell = entity;
                CellDiscoveryOnCell.SetIsDiscovered(ref cell, true);
                logger.LogDebug("Cell {CellId} marked as discovered by {Sender}.", cellId, context.Sender);
                return;
            }
        }

        if (!found)
        {
            logger.LogWarning("MarkCellDiscovered for {CellId} but no matching cell scope entity was found.", cellId);
        }
    }

    // The sender carried the npc through a load door, so the npc now follows the sender.
    private void OnNpcFollowedThroughDoor(RpcContext context, uint refId)
    {
        // Needs an entity for the ref that has a DoorFollow component. The result is overwritten
        // without checking an earlier follow, so the latest follow report wins.
        if (!worldRefs.TryFind(refId, out var handle) || !handle.TryAs<DoorFollow>(out var follow))
        {
            logger.LogWarning("NpcFollowedThroughDoor {RefId:X} from {Sender}: no npc entity holds that ref", refId, context.Sender);
            return;
        }

        follow.Result = DoorFollowResult.Followed;
        follow.FollowedPlayer = context.Sender;

        logger.LogInformation("Npc {RefId:X} follows {Sender} through a load door", refId, context.Sender);
    }

    /// <summary>
    /// Writes the message code plus the same manifest offset that the dispatcher subtracts, then
    /// the refId, and sends it to one player over reliable ordered delivery.
    /// </summary>
    public void SendNpcFoundInAnotherArea(PlayerId recipient, uint refId)
    {
        var writer = new LiteNetLib.Utils.NetDataWriter();
        writer.PutVarUShort((ushort)((int)RelayMessageCode.NpcFoundInAnotherArea + ServerRpcManifest.Offset));
        writer.Put(refId);
        Rpc.SendToOne(recipient, writer, LiteNetLib.DeliveryMethod.ReliableOrdered);
    }

    /// <summary>
    /// A follow held by another player blocks this report. Otherwise the result becomes Left, with
    /// the reporter recorded as FollowedPlayer. The NPC is moved only when the destination is known
    /// and the entity has a CellHandoffTarget. In every other case only the result is recorded.
    /// </summary>
    private void OnNpcLeftThroughDoor(RpcContext context, uint refId, FullCellId destination)
    {
        if (!worldRefs.TryFind(refId, out var handle) || !handle.TryAs<DoorFollow>(out var follow))
        {
            logger.LogWarning("NpcLeftThroughDoor {RefId:X} from {Sender}: no npc entity holds that ref", refId, context.Sender);
            return;
        }

        // An npc that follows another player keeps that follow.
        if (follow.Result == DoorFollowResult.Followed && follow.FollowedPlayer != context.Sender)
        {
            logger.LogInformation("Npc {RefId:X} left through a load door on {Sender}, it still follows {FollowedPlayer}", refId, context.Sender, follow.FollowedPlayer);
            return;
        }

        follow.Result = DoorFollowResult.Left;
        follow.FollowedPlayer = context.Sender;

        // Default means the sender could not resolve the load door.
        if (destination == default || !handle.TryAs<CellHandoffTarget>(out var target))
        {
            logger.LogInformation("Npc {RefId:X} left through a load door on its own to an unknown cell, reported by {Sender}"
                , refId, context.Sender);
            return;
        }

        // The npc now stands inside the destination cell.
        var parentCell = handle.As<ParentCell>();
        // For any resolved destination, the parent cell kind is set to Interior before the target
        // cell is written.
        parentCell.Kind = ParentCellKind.Interior;
        target.Cell = destination;

        logger.LogInformation("Npc {RefId:X} left through a load door on its own to {Destination}, reported by {Sender}"
            , refId, destination, context.Sender);
    }

    /// <summary>
    /// Uses the same guard as OnNpcLeftThroughDoor. Otherwise the result becomes Stayed and
    /// FollowedPlayer is cleared to default.
    /// </summary>
    private void OnNpcStayedBehind(RpcContext context, uint refId)
    {
        if (!worldRefs.TryFind(refId, out var handle) || !handle.TryAs<DoorFollow>(out var follow))
        {
            logger.LogWarning("NpcStayedBehind {RefId:X} from {Sender}: no npc entity holds that ref", refId, context.Sender);
            return;
        }

        if (follow.Result == DoorFollowResult.Followed && follow.FollowedPlayer != context.Sender)
        {
            logger.LogInformation("Npc {RefId:X} stayed behind when {Sender} took a load door, it still follows {FollowedPlayer}", refId, context.Sender, follow.FollowedPlayer);
            return;
        }

        follow.Result = DoorFollowResult.Stayed;
        follow.FollowedPlayer = default;

        logger.LogInformation("Npc {RefId:X} stayed behind when {Sender} took a load door", refId, context.Sender);
    }

    private void OnRotateCellMasters(RpcContext context)
    {
        logger.LogInformation("RotateCellMasters requested by {Sender}", context.Sender);

        // Any sender may ask for a rotation, and the sender is passed on to PlayerApi.
        playerApi.RotateCellMasters(context.Sender);
    }

    /// <summary>
    /// The lookup key includes the sender, so a request id is only matched among summons found
    /// under that sender. An unknown id is logged at debug level and ignored.
    /// </summary>
    private void OnSummonEnded(RpcContext context, uint requestId)
    {
        if (!summons.TryFind(context.Sender, requestId, out var entity))
        {
            logger.LogDebug("SummonEnded {RequestId} from {Sender}: no entity here", requestId, context.Sender);
            return;
        }

        // Delete takes the entity by ref, and the log line that follows prints the entity value as
        // it stands after the call.
        entities.Delete(ref entity);

        logger.LogInformation("Summon {RequestId} of {Sender} ended, entity {EntityId} deleted", requestId, context.Sender, entity);
    }

    /// <summary>
    /// Rejects the request when the named master is a different player. A repeated (sender,
    /// requestId) pair is ignored, so a resent request does not create a second summon. The request
    /// also needs a master actor entity and a cell entity. The new ServerSummon is owned by the
    /// sender, and its equipment is rolled from the base form.
    /// </summary>
    private void OnSummonRequested(RpcContext context, FullCellId cellId, PlayerId masterPlayer, uint masterRefId, SummonRequestData request)
    {
        if (!(masterPlayer == PlayerId.Invalid || masterPlayer == context.Sender))
        {
            logger.LogWarning("SummonRequested {RequestId} from {Sender} rejected, master player {MasterPlayer} / refId {MasterRefId:X8} in {CellId}"
                , request.RequestId, context.Sender, masterPlayer, masterRefId, cellId);
            return;
        }

        if (summons.TryFind(context.Sender, request.RequestId, out var existing))
        {
            logger.LogDebug("SummonRequested {RequestId} from {Sender} is already entity {EntityId}", request.RequestId, context.Sender, existing);
            return;
        }

        // This check runs even when masterPlayer is Invalid, so the request fails whenever
        // worldRefs holds no actor for that pair.
        if (!worldRefs.TryFindActor(masterPlayer, masterRefId, out _))
        {
            logger.LogWarning("SummonRequested {RequestId} from {Sender}: master player {MasterPlayer} / refId {MasterRefId:X8} has no entity here"
                , request.RequestId, context.Sender, masterPlayer, masterRefId);
            return;
        }

        global::BraviLor.SDK.Archetypes.Core.Cell cell = default;

        if (!entities.TryLookup<global::BraviLor.SDK.Archetypes.Core.Cell, FullCellId>(cellId, ref cell))
        {
            logger.LogWarning("SummonRequested {RequestId} from {Sender}: no cell entity for {CellId}", request.RequestId, context.Sender, cellId);
            return;
        }

        var entity = entities.Create<ServerSummon>(cell, context.Sender);
        // The summon's RefId comes from serverRefIds, not from the client.
        entity.RefId = serverRefIds.Next();
        entity.BaseId = new FormId(request.BaseId);
        entity.Position = request.Position;
        entity.Rotation = request.Rotation;
        entity.Level = request.Level;
        entity.Requester = context.Sender;
        entity.MasterPlayer = masterPlayer;
        entity.MasterRefId = masterRefId;
        entity.RequestId = request.RequestId;
        entity.Expires = request.Expires;
        // Expiry is a TickCount64 deadline in milliseconds, and a summon that does not expire gets
        // 0. For example, a tick of 1,000,000 with 12.5 seconds remaining gives 1,000,000 + 12,500
        // = 1,012,500. The cast drops any fraction of a millisecond.
        entity.ExpiresAtMs = request.Expires ? Environment.TickCount64 + (long)(request.RemainingSeconds * 1000f) : 0;

        npcInventoryRoll.Roll(new FormId(request.BaseId), context.Sender, entity.As<Equipment>());

        logger.LogInformation("Summon {RequestId} of base {BaseId:X8} at level {Level} for {Sender} is entity {EntityId} in {CellId}, expires {Expires} in {RemainingSeconds:0.#} s"
            , request.RequestId, request.BaseId, request.Level, context.Sender, entity.RefId, cellId, request.Expires, request.RemainingSeconds);
    }

    /// <summary>
    /// Reads each message's fields in a fixed order and passes the sender on through a new
    /// RpcContext. Changing the read order for a code would misread the payload. Codes without a
    /// case are ignored.
    /// </summary>
    private void OnServerRpcEventHandler(ServerEventHeader header, LiteNetLib.Utils.NetDataReader reader)
    {
        // The offset that InitRpc added is removed, and the result is cut to 16 bits before the
        // enum cast. For example, an event code of DiscoveredLeveledLists plus Offset maps back to
        // DiscoveredLeveledLists.
        var messageCode = (RelayMessageCode)(ushort)(header.EventCode - ServerRpcManifest.Offset);

        switch (messageCode)
        {
            case RelayMessageCode.MarkCellDiscovered:
            {
                var cellId = default(FullCellId);
                cellId.Deserialize(reader);
                OnMarkCellDiscovered(new RpcContext(header.Sender), cellId);
                break;
            }

            case RelayMessageCode.DiscoveredCellActors:
            {
                var cellId = default(FullCellId);
                cellId.Deserialize(reader);
                var actors = default(DiscoveredCellActorsData);
                actors.Deserialize(reader);
                OnDiscoveredCellActors(new RpcContext(header.Sender), cellId, actors);
                break;
            }

            case RelayMessageCode.DiscoveredCellSpawners:
            {
                var cellId = default(FullCellId);
                cellId.Deserialize(reader);
                var spawners = default(DiscoveredCellSpawnersData);
                spawners.Deserialize(reader);
                OnDiscoveredCellSpawners(new RpcContext(header.Sender), cellId, spawners);
                break;
            }

            case RelayMessageCode.DiscoveredLeveledLists:
            {
                var lists = default(DiscoveredLeveledListsData);
                lists.Deserialize(reader);
                OnDiscoveredLeveledLists(new RpcContext(header.Sender), lists);
                break;
            }

            case RelayMessageCode.DiscoveredUnmappedActor:
            {
                var cellId = default(FullCellId);
                cellId.Deserialize(reader);
                // The cell id is read before the ref, matching the handler's parameter order.
                var refId = reader.GetUInt();
                OnDiscoveredUnmappedActor(new RpcContext(header.Sender), cellId, refId);
                break;
            }

            // This message has no payload, so nothing is read.
            case RelayMessageCode.RotateCellMasters:
                OnRotateCellMasters(new RpcContext(header.Sender));
                break;

            case RelayMessageCode.SummonRequested:
            {
                // Four fields are read in order: cell id, master player, master ref, then request
                // data.
                var cellId = default(FullCellId);
                cellId.Deserialize(reader);
                var masterPlayer = default(PlayerId);
                masterPlayer.Deserialize(reader);
                var masterRefId = reader.GetUInt();
                var request = default(SummonRequestData);
                request.Deserialize(reader);
                OnSummonRequested(new RpcContext(header.Sender), cellId, masterPlayer, masterRefId, request);
                break;
            }

            case RelayMessageCode.NpcFollowedThroughDoor:
            {
                var refId = reader.GetUInt();
                OnNpcFollowedThroughDoor(new RpcContext(header.Sender), refId);
                break;
            }

            case RelayMessageCode.NpcLeftThroughDoor:
            {
                // The ref comes first here, and then the destination cell, the reverse of
                // DiscoveredUnmappedActor.
                var refId = reader.GetUInt();
                var destination = default(FullCellId);
                destination.Deserialize(reader);
                OnNpcLeftThroughDoor(new RpcContext(header.Sender), refId, destination);
                break;
            }

            case RelayMessageCode.NpcStayedBehind:
            {
                var refId = reader.GetUInt();
                OnNpcStayedBehind(new RpcContext(header.Sender), refId);
                break;
            }

            case RelayMessageCode.SummonEnded:
            {
                var requestId = reader.GetUInt();
                OnSummonEnded(new RpcContext(header.Sender), requestId);
                break;
            }
        }
    }

    /// <summary>
    /// Registers the dispatcher for each handled code shifted by the manifest offset. A new message
    /// needs a line here, a case in the dispatcher and a line in DeInitRpc.
    /// </summary>
    protected override void InitRpc()
    {
        Rpc.AddServerRpcMessageHandler((RelayMessageCode)(ushort)(RelayMessageCode.DiscoveredCellActors + ServerRpcManifest.Offset), OnServerRpcEventHandler);
        Rpc.AddServerRpcMessageHandler((RelayMessageCode)(ushort)(RelayMessageCode.DiscoveredCellSpawners + ServerRpcManifest.Offset), OnServerRpcEventHandler);
        Rpc.AddServerRpcMessageHandler((RelayMessageCode)(ushort)(RelayMessageCode.DiscoveredLeveledLists + ServerRpcManifest.Offset), OnServerRpcEventHandler);
        Rpc.AddServerRpcMessageHandler((RelayMessageCode)(ushort)(RelayMessageCode.DiscoveredUnmappedActor + ServerRpcManifest.Offset), OnServerRpcEventHandler);
        Rpc.AddServerRpcMessageHandler((RelayMessageCode)(ushort)(RelayMessageCode.MarkCellDiscovered + ServerRpcManifest.Offset), OnServerRpcEventHandler);
        Rpc.AddServerRpcMessageHandler((RelayMessageCode)(ushort)(RelayMessageCode.NpcFollowedThroughDoor + ServerRpcManifest.Offset), OnServerRpcEventHandler);
        Rpc.AddServerRpcMessageHandler((RelayMessageCode)(ushort)(RelayMessageCode.NpcLeftThroughDoor + ServerRpcManifest.Offset), OnServerRpcEventHandler);
        Rpc.AddServerRpcMessageHandler((RelayMessageCode)(ushort)(RelayMessageCode.NpcStayedBehind + ServerRpcManifest.Offset), OnServerRpcEventHandler);
        Rpc.AddServerRpcMessageHandler((RelayMessageCode)(ushort)(RelayMessageCode.RotateCellMasters + ServerRpcManifest.Offset), OnServerRpcEventHandler);
        Rpc.AddServerRpcMessageHandler((RelayMessageCode)(ushort)(RelayMessageCode.SummonEnded + ServerRpcManifest.Offset), OnServerRpcEventHandler);
        Rpc.AddServerRpcMessageHandler((RelayMessageCode)(ushort)(RelayMessageCode.SummonRequested + ServerRpcManifest.Offset), OnServerRpcEventHandler);
    }

    /// <summary>
    /// Removes the same eleven registrations as InitRpc, so the two lists must be kept in step.
    /// </summary>
    protected override void DeInitRpc()
    {
        Rpc.RemoveServerRpcMessageHandler((RelayMessageCode)(ushort)(RelayMessageCode.DiscoveredCellActors + ServerRpcManifest.Offset), OnServerRpcEventHandler);
        Rpc.RemoveServerRpcMessageHandler((RelayMessageCode)(ushort)(RelayMessageCode.DiscoveredCellSpawners + ServerRpcManifest.Offset), OnServerRpcEventHandler);
        Rpc.RemoveServerRpcMessageHandler((RelayMessageCode)(ushort)(RelayMessageCode.DiscoveredLeveledLists + ServerRpcManifest.Offset), OnServerRpcEventHandler);
        Rpc.RemoveServerRpcMessageHandler((RelayMessageCode)(ushort)(RelayMessageCode.DiscoveredUnmappedActor + ServerRpcManifest.Offset), OnServerRpcEventHandler);
        Rpc.RemoveServerRpcMessageHandler((RelayMessageCode)(ushort)(RelayMessageCode.MarkCellDiscovered + ServerRpcManifest.Offset), OnServerRpcEventHandler);
        Rpc.RemoveServerRpcMessageHandler((RelayMessageCode)(ushort)(RelayMessageCode.NpcFollowedThroughDoor + ServerRpcManifest.Offset), OnServerRpcEventHandler);
        Rpc.RemoveServerRpcMessageHandler((RelayMessageCode)(ushort)(RelayMessageCode.NpcLeftThroughDoor + ServerRpcManifest.Offset), OnServerRpcEventHandler);
        Rpc.RemoveServerRpcMessageHandler((RelayMessageCode)(ushort)(RelayMessageCode.NpcStayedBehind + ServerRpcManifest.Offset), OnServerRpcEventHandler);
        Rpc.RemoveServerRpcMessageHandler((RelayMessageCode)(ushort)(RelayMessageCode.RotateCellMasters + ServerRpcManifest.Offset), OnServerRpcEventHandler);
        Rpc.RemoveServerRpcMessageHandler((RelayMessageCode)(ushort)(RelayMessageCode.SummonEnded + ServerRpcManifest.Offset), OnServerRpcEventHandler);
        Rpc.RemoveServerRpcMessageHandler((RelayMessageCode)(ushort)(RelayMessageCode.SummonRequested + ServerRpcManifest.Offset), OnServerRpcEventHandler);
    }
}
