/*
 * Each test starts the programs through RelayRun, types lines into the game or the server, and
 * uses Until to wait for lines in their logs. Every test except the refused-connection one first
 * joins the seeded cell. Plain asserts then check lines that the waits have already brought in.
 */
using System.Net.Sockets;

namespace OblivionMpCSharpMod.Tests;

// A client joins the relay, its cell discovery, an npc's load door and a spoken topic reach the server's handlers, the
// server's entities reach it, and the load handoff reconnects it (see RelayRun for how the programs are started).
[Collection("console")]
public sealed class ConnectionTests : RelayRun
{
    [Fact]
    public void A_client_joins_as_a_player_and_its_cell_discovery_reaches_the_servers_handler()
    {
        JoinSeededCell();
        // Entity 6 is the cell the player masters; showing it prints its components, where
        // IsDiscovered turns true once the rpc is handled.
        Until(() => ServerLog.Contains("player 1 is the master of cell 1/2147483648 (entity 6)"), "the player is the cell's master");

        Game("discovered");

        Until(() => ServerLog.Contains("MarkCellDiscovered (OblivionMP.SDK.Common) from player 1 handled"), "the server handles the rpc");
        Server("show 6");
        Until(() => ServerLog.Contains("CellDiscoveryComponent: IsDiscovered=True"), "the cell is marked discovered");
    }

    [Fact]
    public void An_npc_following_the_player_through_a_load_door_reaches_the_servers_handler()
    {
        JoinSeededCell();
        // The NPC reference is registered with its base form, and the cell is marked discovered,
        // before the game reports the NPC following through the door.
        Game("actors NPC 0x11010:0x22001");
        Game("discovered");

        Game("door followed 0x11010");

        Until(() => ServerLog.Contains("Npc 11010 follows 1 through a load door"), "the server marks the npc as following");
    }

    [Fact]
    public void A_topic_the_player_speaks_completes_the_quests_talk_objective()
    {
        JoinSeededCell();
        Game("discovered");
        // The chest has to hold its item before the transfer out of it. The transfer opens stage
        // 30 of the quest, whose talk objective the spoken topic completes, so the topic is only
        // sent once that line appears.
        Until(() => ClientLog.Contains("ref 00011002 <- LocalContainerItemsComponent(ItemsCount=1"), "the chest holds its gold");
        Game("raise ItemTransferRequested 0x11002 0x14 0xF 5 -1 -1 0 0 0 0,0,0 0 1 0 0 Container Container Player");
        Until(() => ServerLog.Contains("quest 0x2282D00D for 1 opened stage 30"), "the gold is paid");

        Game("topic 3486584181");

        Until(() => ServerLog.Contains("TalkObjectives completed an objective of quest 0x2282D00D for 1 stage 30"), "the topic is spoken");
        // Completing the objective sets the example.bells world flag to 1, which reaches entity 1
        // on the client.
        Until(() => ClientLog.Contains("entity 1 <- WorldStateComponent(FlagsCount=1 [{Name=example.bells, Value=1}])"), "the world flag reaches the game");
    }

    [Fact]
    public void Server_entities_in_the_players_scope_appear_on_the_client_and_leave_with_its_cell()
    {
        JoinSeededCell();
        Until(() => ClientLog.Contains("Entity 7 entered this client's scope"), "the seeded door appears");
        // Actor ref 0x14 is the player's own character, entity 17; it stays in scope when the
        // player moves, while door entity 7 leaves with the exterior cell.
        Assert.Contains("actor ref 00000014 is entity 17's", ClientLog);
        Assert.Matches("Entity 7 entered .*DoorwayComponent, DoorwaySeedOriginComponent, LockComponent", ClientLog);

        Game("move interior");

        Until(() => ClientLog.Contains("Entity 7 left this client's scope"), "the door leaves with the cell");
        Assert.DoesNotContain("Entity 17 left", ClientLog);
    }

    [Fact]
    public void A_load_round_trip_reconnects_the_client_into_its_area()
    {
        JoinSeededCell();

        Game("load");

        Until(() => ClientLog.Contains("loaded: the session is restored"), "the load is done");
        Assert.Contains("handoff: connected=True, area=1; unloading", ClientLog);
        Assert.Contains("player 1's peer went: RemoteConnectionClose", ServerLog);
        // The load closes the peer and reconnects, so the area placement and the character mapping
        // each appear twice.
        Until(() => Count(ClientLog, "the relay put the player in area 1") == 2 && Count(ClientLog, "actor ref 00000014 is entity 17's") == 2,
            "back in area 1 with its character");
    }

    [Fact]
    public void With_NoDisconnect_a_load_only_leaves_the_area_and_comes_back()
    {
        JoinSeededCell(noDisconnect: true);

        Game("load");

        Until(() => ClientLog.Contains("loaded: the session is restored"), "the load is done");
        // With NoDisconnect the player leaves area 1 and is placed in it again without the peer
        // ever closing.
        Until(() => ServerLog.Contains("player 1 left area 1") && Count(ServerLog, "player 1 is in area 1") >= 2, "left and back");
        Assert.DoesNotContain("peer went", ServerLog);
        Assert.DoesNotContain("Disconnected from the relay", ClientLog);
    }

    [Fact]
    public void A_refused_connection_leaves_the_client_in_the_lobby()
    {
        // The port comes from a socket bound to port 0 and then closed, so the client's connection
        // attempt is expected to fail.
        int closed;
        using (var socket = new UdpClient(0))
            closed = ((System.Net.IPEndPoint)socket.Client.LocalEndPoint!).Port;
        StartClient(closed);
        Until(() => ClientLog.Contains("Disconnected from the relay: ConnectionFailed"), "the connection is refused");
        Assert.Contains("lobby status: Not connected to the server", ClientLog);
        // That message follows a lost connection, as the lost-connection test shows, not a refused
        // one.
        Assert.DoesNotContain("Disconnected from the server", ClientLog);
    }

    [Fact]
    public void A_lost_connection_is_reported_and_the_replicated_entities_go()
    {
        JoinSeededCell();
        Until(() => ClientLog.Contains("Entity 17 entered this client's scope"), "the character is here");

        Server("disconnect 1");

        Until(() => ClientLog.Contains("info message: Disconnected from the server"), "the lost connection is reported");
        Until(() => ClientLog.Contains("Entity 17 left this client's scope"), "the character goes");
    }

    [Fact]
    public void A_death_in_the_area_prompts_for_the_rebirth_key_which_a_menu_holding_the_input_refuses()
    {
        JoinSeededCell();

        Game("raise CharacterDied 0x14");
        Until(() => ClientLog.Contains("info message: You died. Press R to be reborn."), "the rebirth prompt shows");
        // R is pressed while a menu holds the input, so the game handles the key and no rebirth is
        // sent, even after the menu closes.
        Game("menu open");
        Game("press R");
        Game("menu closed");
        Until(() => ClientLog.Contains("key None+R (Keyboard) pressed: the game handles it"), "the menu holds the key");
        Assert.DoesNotContain("CharacterRebirthEvent", ClientLog);

        // With no menu open, R sends the rebirth, the game plays it for its own character, and the
        // prompt is hidden.
        Game("press R");

        Until(() => ClientLog.Contains("plays CharacterRebirthEvent(Actor=ref 00000014)"), "the game plays the rebirth");
        Assert.Contains("info message hidden", ClientLog);
    }
}
