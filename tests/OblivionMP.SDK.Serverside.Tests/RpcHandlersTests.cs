/*
 * Drives the server's RPC handlers through the shared host: each test builds cells in its own
 * area, sends one message code from player 1 (the cell master) or player 2, and checks the
 * entities and replies that result. Payloads are written by NetDataWriter callbacks in the order
 * the handler reads them, most starting with a serialized FullCellId. Most tests send the same
 * report once from the non-master and once or twice from the master, so each covers both the
 * refusal and that the handler does not create duplicates.
 */
using System.Numerics;
using BraviLor.Api.Idents;
using BraviLor.Api.Multiplayer.ECS.Components;
using BraviLor.Api.Multiplayer.Protocol.Enums;
using BraviLor.Relay.Common.Oblivion;
using BraviLor.Relay.Common.Oblivion.ECS.Values;
using BraviLor.Relay.Common.Oblivion.Rpc.Values;
using BraviLor.SDK.Archetypes.Core;
using BraviLor.SDK.Entities;
using BraviLor.SDK.Server.Entities;
using LiteNetLib.Utils;
using OblivionMP.SDK.Common.Archetypes;
using OblivionMP.SDK.Common.Archetypes.Mixins;
using OblivionMP.SDK.Serverside.Archetypes;

namespace OblivionMP.SDK.Serverside.Tests;

// Each test has its own area: the host and its entities are shared by the collection.
[Collection("Host")]
public class RpcHandlersTests(Host host)
{
    /// <summary>
    /// Player bytes used as RPC senders: every cell here is created with Master as its master, so
    /// Other's messages stand for reports from a non-master.
    /// </summary>
    private const byte Master = 1, Other = 2;

    /// <summary>
    /// Payload writer for handlers whose whole message is one FullCellId.
    /// </summary>
    private static Action<NetDataWriter> Cell(FullCellId cell) => w => cell.Serialize(w);

    /// <summary>
    /// Creates an NPC owned by Master with the given ref, inside host.Run, so handlers can find it
    /// by ref id whichever cell or area it sits in.
    /// </summary>
    private Npc KnownNpc(Cell cell, uint refId) => host.Run(() =>
    {
        var npc = host.Entities.Create<Npc>(cell, new PlayerId(Master));
        npc.RefId = refId;
        return npc;
    });

    [Fact]
    public void MarkCellDiscovered_is_taken_from_the_cell_master_only()
    {
        var cell = host.Cell(1, 7, Master);

        // Other's report must leave the cell undiscovered; only the master's report below flips
        // it.
        host.Rpc(Other, RelayMessageCode.MarkCellDiscovered, Cell(cell.FullCellId));
        Assert.False(cell.IsDiscovered);

        host.Rpc(Master, RelayMessageCode.MarkCellDiscovered, Cell(cell.FullCellId));
        Assert.True(cell.IsDiscovered);
    }

    [Fact]
    public void DiscoveredCellActors_creates_the_masters_new_actors_owned_by_it_and_sends_back_a_ref_known_in_another_area()
    {
        var cell = host.Cell(2, 1, Master);
        var elsewhere = host.Cell(3, 1, Other);
        // Ref 0x2001 already exists in area 3, so a later report of it in area 2 should produce a
        // reply instead of a second NPC.
        KnownNpc(elsewhere, 0x2001);

        // Payload is the cell id followed by the actor list, each actor with base 0x7 at
        // Vector3.One.
        void Report(byte sender, FormType kind, params uint[] refs) =>
            host.Rpc(sender, RelayMessageCode.DiscoveredCellActors, w =>
            {
                cell.FullCellId.Serialize(w);
                new DiscoveredCellActorsData(kind, refs.Select(r => new DiscoveredActor { RefId = r, BaseId = 0x7, Position = Vector3.One }).ToList()).Serialize(w);
            });

        // Other is not the master of cell, so this NPC must not be created.
        Report(Other, FormType.NPC, 0x2002);
        Assert.DoesNotContain(host.All<Npc>(), n => n.RefId == 0x2002);

        Report(Master, FormType.Furniture, 0x2003);
        // The master's list mixes the new ref 0x2002 with 0x2001, which is known in another area.
        Report(Master, FormType.NPC, 0x2002, 0x2001);

        var npc = Assert.Single(host.All<Npc>(), n => n.RefId == 0x2002);
        // The new NPC takes its base id from the report and its metadata owner from the sender.
        Assert.Equal((new FormId(0x7), new PlayerId(Master)), (npc.BaseId, EntityHandle.Of(ref npc).GetComponent<MetadataComponent>().Owner));
        Assert.Single(host.All<Furniture>(), f => f.RefId == 0x2003);
        // Exactly one message comes back, addressed to Master: a code byte NpcFoundInAnotherArea
        // followed by the uint ref 0x2001.
        var (to, message) = Assert.Single(host.Sent());
        Assert.Equal(Master, to);
        var reader = new NetDataReader(message);
        Assert.Equal(((byte)RelayMessageCode.NpcFoundInAnotherArea, 0x2001u), (reader.GetByte(), reader.GetUInt()));
    }

    [Fact]
    public void DiscoveredCellSpawners_creates_the_masters_spawners_once()
    {
        var cell = host.Cell(4, 1, Master);
        // The spawner's parent cell (exterior, 3, -2) travels inside the payload, apart from the
        // FullCellId that names the reporting cell.
        void Report(byte sender) => host.Rpc(sender, RelayMessageCode.DiscoveredCellSpawners, w =>
        {
            cell.FullCellId.Serialize(w);
            new DiscoveredCellSpawnersData
            {
                CellKind = ParentCellKind.Exterior, CellX = 3, CellY = -2,
                Spawners = [new DiscoveredSpawner { RefId = 0x4001, BaseId = 0x9, LevelOffset = 2 }],
            }.Serialize(w);
        });

        Report(Other);
        Assert.DoesNotContain(host.All<Spawner>(), s => s.RefId == 0x4001);

        Report(Master);
        // A second identical report from the master must not add a second spawner with ref 0x4001.
        Report(Master);
        var spawner = Assert.Single(host.All<Spawner>(), s => s.RefId == 0x4001);
        // The spawner's Area comes from the reporting cell's area 4, and the parent cell and level
        // offset come from the payload.
        Assert.Equal((new AreaId(4), 3, -2, 2), (spawner.Area, spawner.ParentCellX, spawner.ParentCellY, spawner.LevelOffset));
    }

    [Fact]
    public void DiscoveredLeveledLists_creates_each_list_template_once()
    {
        // Leveled lists carry no cell id, so only the sender and the list payload are written.
        void Report() => host.Rpc(Master, RelayMessageCode.DiscoveredLeveledLists, w => new DiscoveredLeveledListsData
        {
            Lists = [new LeveledListData
            {
                FormId = 0x5001, ChanceNone = 25, Flags = 0x2, Template = 0,
                Entries = [new LeveledListEntryData { Level = 3, Count = 2, Form = 0x5002, Kind = FormType.Weapon }],
            }],
        }.Serialize(w));

        Report();
        Report();

        var list = Assert.Single(host.All<LeveledListTemplate>(), l => l.Id == new FormId(0x5001));
        // The assertion ties Flags 0x2 to CalcEachCount true and CalcAllLevels false; EntriesCount
        // 1 shows the repeated report added no entries.
        Assert.Equal((25, false, true, 1), (list.ChanceNone, list.CalcAllLevels, list.CalcEachCount, list.EntriesCount));
        Assert.Equal(new FormId(0x5002), list.GetEntries(0).Form);
    }

    [Fact]
    public void DiscoveredUnmappedActor_moves_a_known_npc_to_the_cell_of_the_master_only()
    {
        var from = host.Cell(5, 1, Master);
        var to = host.Cell(5, 2, Master);
        var npc = KnownNpc(from, 0x6001);
        // Payload is the target cell followed by the NPC's ref id as a uint.
        void Report(byte sender) => host.Rpc(sender, RelayMessageCode.DiscoveredUnmappedActor, w =>
        {
            to.FullCellId.Serialize(w);
            w.Put(0x6001u);
        });

        Report(Other);
        // The handler records a handoff target, not the NPC's current cell; Other's report must
        // leave it at its default value.
        Assert.Equal(default, npc.As<CellHandoffTarget>().Cell);

        Report(Master);
        Assert.Equal(to.FullCellId, npc.As<CellHandoffTarget>().Cell);
    }

    [Fact]
    public void RotateCellMasters_asks_the_server_to_hand_the_senders_cells_on()
    {
        // No payload: the sender alone identifies whose cells are rotated, and Host.Rotated
        // records each sender handed to the server.
        host.Rpc(Master, RelayMessageCode.RotateCellMasters, _ => { });

        Assert.Equal(Master, Host.Rotated.Last());
    }

    [Fact]
    public void SummonRequested_creates_one_summon_with_a_server_ref_for_a_known_master_and_SummonEnded_deletes_it()
    {
        var cell = host.Cell(6, 1, Master);
        KnownNpc(cell, 0x7001);
        // Payload order: the cell, the player named as the summon's master, that master's ref id,
        // then the request data.
        void Request(byte sender, PlayerId master, uint masterRef, uint requestId) =>
            host.Rpc(sender, RelayMessageCode.SummonRequested, w =>
            {
                cell.FullCellId.Serialize(w);
                master.Serialize(w);
                w.Put(masterRef);
                new SummonRequestData { RequestId = requestId, BaseId = 0x8, Level = 4 }.Serialize(w);
            });
        void End(byte sender, uint requestId) => host.Rpc(sender, RelayMessageCode.SummonEnded, w => w.Put(requestId));

        // Both requests are refused: the first names Other as master of ref 0x7001, and the second
        // names a ref no entity has.
        Request(Master, new PlayerId(Other), 0x7001, 1);
        Request(Master, PlayerId.Invalid, 0x7999, 2);
        Assert.DoesNotContain(host.All<ServerSummon>(), s => s.RequestId is 1 or 2);

        Request(Master, PlayerId.Invalid, 0x7001, 3);
        // The duplicate of request 3 must not create a second summon.
        Request(Master, PlayerId.Invalid, 0x7001, 3);
        var summon = Assert.Single(host.All<ServerSummon>(), s => s.RequestId == 3);
        // Summons get a server-assigned ref at or above 0xFFF00000, the same floor
        // ServerRefIds.Resume keeps.
        Assert.True(summon.RefId >= 0xFFF00000u);
        // Requester is the sender (Master), not the PlayerId.Invalid written in the payload.
        Assert.Equal((new PlayerId(Master), 0x7001u, (ushort)4), (summon.Requester, summon.MasterRefId, summon.Level));

        // Only the requester can end the summon; Other's SummonEnded leaves it in place.
        End(Other, 3);
        Assert.Single(host.All<ServerSummon>(), s => s.RequestId == 3);
        End(Master, 3);
        Assert.DoesNotContain(host.All<ServerSummon>(), s => s.RequestId == 3);
    }

    [Fact]
    public void Door_reports_set_the_npcs_follow_and_a_follow_of_another_player_is_kept()
    {
        var cell = host.Cell(7, 1, Master);
        // A destination built from an AreaId and a CellId, which the handler is expected to mark
        // as Interior.
        var destination = new FullCellId(new AreaId(7), new CellId(9));
        var npc = KnownNpc(cell, 0x8001);
        var follow = npc.As<DoorFollow>();

        host.Rpc(Master, RelayMessageCode.NpcFollowedThroughDoor, w => w.Put(0x8001u));
        Assert.Equal((DoorFollowResult.Followed, new PlayerId(Master)), (follow.Result, follow.FollowedPlayer));

        // Once Master's follow is set, Other's stayed-behind and left reports must leave both the
        // result and the followed player unchanged.
        host.Rpc(Other, RelayMessageCode.NpcStayedBehind, w => w.Put(0x8001u));
        host.Rpc(Other, RelayMessageCode.NpcLeftThroughDoor, w => { w.Put(0x8001u); destination.Serialize(w); });
        Assert.Equal((DoorFollowResult.Followed, new PlayerId(Master)), (follow.Result, follow.FollowedPlayer));

        host.Rpc(Master, RelayMessageCode.NpcLeftThroughDoor, w => { w.Put(0x8001u); destination.Serialize(w); });
        // Leaving through the door sets three things at once: the follow result, the handoff
        // target cell and the parent cell kind.
        Assert.Equal((DoorFollowResult.Left, destination, ParentCellKind.Interior),
            (follow.Result, npc.As<CellHandoffTarget>().Cell, npc.As<ParentCell>().Kind));

        host.Rpc(Master, RelayMessageCode.NpcStayedBehind, w => w.Put(0x8001u));
        // Staying behind clears the followed player back to its default.
        Assert.Equal((DoorFollowResult.Stayed, default(PlayerId)), (follow.Result, follow.FollowedPlayer));
    }

    [Fact]
    public void Server_ref_ids_resume_past_the_mark_and_the_live_refs_and_never_below_0xFFF00000()
    {
        // Resume yields the larger of the stored mark and the highest live ref, floored at
        // 0xFFF00000: (0, 0) gives 0xFFF00000, mark 0x…10 with live 0x…04 gives 0x…10, and mark
        // 0x…10 with live 0x…20 gives 0x…20.
        Assert.Equal(0xFFF00000u, ServerRefIds.Resume(0, 0));
        Assert.Equal(0xFFF00010u, ServerRefIds.Resume(0xFFF00010u, 0xFFF00004u));
        Assert.Equal(0xFFF00020u, ServerRefIds.Resume(0xFFF00010u, 0xFFF00020u));
    }
}
