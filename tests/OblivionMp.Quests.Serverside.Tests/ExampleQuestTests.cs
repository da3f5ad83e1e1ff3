/*
 * Runs the example quest end to end on the shared server: a player connects and the quest starts
 * at stage 10, then entering an exterior cell moves it to 20. Handing over five of item 0xF moves
 * it to 30 and takes the items away, and speaking the quest topic completes it. Each step is
 * followed by server ticks before the quest entry is read, and completing the quest must leave one
 * instance of the world quest example.bells with an entry for the player.
 */
using BraviLor.Relay.Common.Oblivion.ECS.Values;
using BraviLor.SDK.Server.Entities;
using OblivionMP.SDK.Common.Archetypes.Mixins;
using OblivionMp.Quests.Serverside.Authoring;

namespace OblivionMp.Quests.Serverside.Tests;

[Collection("Server")]
public class ExampleQuestTests(Server server)
{
    [Fact]
    public void The_example_quest_runs_for_a_connecting_player_to_completion_and_rings_in_the_world_quest()
    {
        var tithe = QuestCatalog.StableId("example.tithe");
        var topic = QuestCatalog.StableId("example.tithe/The tithe is paid");
        var player = server.Connect();
        server.Tick(2);
        Assert.Equal(10, server.Entry(player, tithe)!.Value.CurrentStage);
        var projected = server.Run(() =>
        {
            var dialogue = server.Player(player).As<Dialogue>();
            // Finds the quest topic among the topics projected into the player's dialogue; Single
            // fails if it appears zero times or more than once.
            return Enumerable.Range(0, dialogue.TopicsCount).Select(dialogue.GetTopics).Single(t => t.TopicId == topic);
        });
        // The projected topic carries the stage bounds (30 and 0) that were set when the topic was
        // authored.
        Assert.Equal(((byte)30, (byte)0), (projected.StageAtLeast, projected.StageBelow));

        server.MoveTo(player, ParentCellKind.Exterior);
        server.Tick(2);
        Assert.Equal(20, server.Entry(player, tithe)!.Value.CurrentStage);

        server.Give(player, 0xF, 5);
        server.Tick(2);
        Assert.Equal(30, server.Entry(player, tithe)!.Value.CurrentStage);
        // The five items are taken from the player's equipment on reaching stage 30.
        Assert.Equal(0, server.Run(() => server.Character(player).As<Equipment>().GetItems(0).Count));

        server.Speak(player, topic);
        server.Tick(2);
        Assert.Equal(QuestPhase.Completed, server.Entry(player, tithe)!.Value.Phase);
        Assert.Single(server.Instances(QuestCatalog.StableId("example.bells")));
        Assert.NotNull(server.Entry(player, QuestCatalog.StableId("example.bells")));
    }
}
