/*
 * Checks what players see of quests and the shared world state: journal and dialogue projections,
 * world flags and taking items from an audience. A player-started quest must show once in its
 * player's journal and dialogue and never in another player's, while a world quest shows for both.
 * WorldFlags keeps one entry per name, reads 0 for unset names and raises OnChanged on each Set.
 * AudienceInventory.TakeFromEveryone draws an amount from the holders it finds and returns how
 * much it took.
 */
using BraviLor.Relay.Common.Oblivion.ECS.Values;
using BraviLor.SDK.Server.Entities;
using OblivionMP.SDK.Common.Archetypes.Mixins;
using OblivionMP.SDK.Serverside;
using OblivionMp.Quests.Serverside.Authoring;
using OblivionMp.Quests.Serverside.State;
using OblivionMp.Quests.Serverside.World;

namespace OblivionMp.Quests.Serverside.Tests;

[Collection("Server")]
public class ProjectionAndWorldTests(Server server)
{
    [Fact]
    public void A_player_s_journal_and_dialogue_hold_world_quests_and_its_own_once_but_not_another_player_s()
    {
        var own = server.Resolve<QuestCatalog>().Define("tests.own", "Own");
        own.Topic("Mine", 0, StageWindow.Always, "Only mine.");
        own.Stage(10, "Mine.").Stage(20, "Still mine.").Build();
        server.Resolve<QuestCatalog>().Define("tests.shared", "Shared").Stage(10, "Everyone's.").Build();
        var player = server.Connect();
        var other = server.Connect();
        server.Run(() =>
        {
            server.Resolve<QuestState>().StartForPlayer(QuestCatalog.StableId("tests.own"), 10, player);
            server.Resolve<QuestState>().StartForWorld(QuestCatalog.StableId("tests.shared"), 10);
            // NotifyChanged is called here and again after the first ticks, and the entries are
            // read only after both.
            server.Resolve<QuestInstanceNotifier>().NotifyChanged();
        });
        server.Tick(3);
        server.Run(() => server.Resolve<QuestInstanceNotifier>().NotifyChanged());
        server.Tick(2);

        // The own quest's stages have no objectives, so it has completed by the time the entries
        // are read.
        Assert.Equal(QuestPhase.Completed, server.Entry(player, QuestCatalog.StableId("tests.own"))!.Value.Phase);
        Assert.NotNull(server.Entry(player, QuestCatalog.StableId("tests.shared")));
        Assert.NotNull(server.Entry(other, QuestCatalog.StableId("tests.shared")));
        Assert.Null(server.Entry(other, QuestCatalog.StableId("tests.own")));
        // Count demands the own quest appears exactly once in the player's journal.
        Assert.Equal(1, server.Run(() => Count(server.Player(player).As<Journal>(), QuestCatalog.StableId("tests.own"))));
        // The own quest's topic shows once for its player and not at all for the other player.
        Assert.Equal([1, 0], server.Run(() => new[] { player, other }.Select(id => Topics(server.Player(id).As<Dialogue>(), "tests.own/Mine")).ToArray()));
    }

    [Fact]
    public void World_flags_read_zero_until_set_keep_one_entry_per_name_and_refuse_names_past_63_bytes()
    {
        var flags = server.Resolve<WorldFlags>();
        var changes = 0;
        flags.OnChanged += () => changes++;

        // A flag that was never set reads 0.
        Assert.Equal(0f, server.Run(() => flags.Get("tests.flag")));
        server.Run(() => flags.Set("tests.flag", 1.5f));
        var count = server.Run(() => server.Entities.World.As<WorldState>().FlagsCount);
        server.Run(() => flags.Set("tests.flag", 2.5f));

        Assert.Equal(2.5f, server.Run(() => flags.Get("tests.flag")));
        // Setting the same name a second time overwrites its value and leaves the flag count
        // unchanged.
        Assert.Equal(count, server.Run(() => server.Entities.World.As<WorldState>().FlagsCount));
        // Each Set raised OnChanged once, including the overwrite.
        Assert.Equal(2, changes);
        // A 64-byte name is past the 63-byte limit.
        Assert.Throws<ArgumentException>(() => flags.Set(new string('f', 64), 1));
    }

    [Fact]
    public void Taking_from_everyone_spreads_the_take_over_the_holders_and_reports_what_it_could_not_find()
    {
        var poor = server.Connect();
        var rich = server.Connect();
        server.Give(poor, 0x7002, 1);
        server.Give(rich, 0x7002, 10);
        var inventory = server.Resolve<AudienceInventory>();

        // Taking 6 of 11 empties the poor holder's 1 and takes 5 from the rich holder's 10,
        // leaving 0 and 5.
        Assert.Equal(6, server.Run(() => inventory.TakeFromEveryone(Audience.World, 0x7002, 6)));
        Assert.Equal([0, 5], server.Run(() => new[] { poor, rich }.Select(id => server.Character(id).As<Equipment>().GetItems(0).Count).ToArray()));
        // Asking for 9 when only 5 are left returns 5.
        Assert.Equal(5, server.Run(() => inventory.TakeFromEveryone(Audience.World, 0x7002, 9)));
    }

    /// <summary>
    /// Counts journal entries for questId, so a duplicate entry shows up as 2.
    /// </summary>
    private static int Count(Journal journal, uint questId) =>
        Enumerable.Range(0, journal.QuestsCount).Count(i => journal.GetQuests(i).QuestId == questId);

    /// <summary>
    /// Counts the dialogue topics whose id is the StableId of key.
    /// </summary>
    private static int Topics(Dialogue dialogue, string key) =>
        Enumerable.Range(0, dialogue.TopicsCount).Count(i => dialogue.GetTopics(i).TopicId == QuestCatalog.StableId(key));
}
