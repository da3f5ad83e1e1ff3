/*
 * Checks the three objective kinds on the shared server: reaching an exterior cell, collecting
 * items and speaking a topic. Each test defines a one-stage quest through Start, which builds it
 * in the server's catalog, connects a player and starts it at stage 10 for that player. Actions go
 * through the server helpers, and two ticks pass before the quest phase is read. Where a second
 * player is connected, their actions must not count toward the first player's objective.
 */
using BraviLor.Relay.Common.Oblivion.ECS.Values;
using OblivionMp.Quests.Serverside.Authoring;
using OblivionMp.Quests.Serverside.Objectives;
using OblivionMp.Quests.Serverside.State;

namespace OblivionMp.Quests.Serverside.Tests;

[Collection("Server")]
public class ObjectiveTests(Server server)
{
    [Fact]
    public void A_reach_objective_for_one_exterior_cell_waits_for_that_cell()
    {
        var quest = Start("tests.reach", builder => builder.Stage(10, "Go.", Objective.ReachExteriorCell(3, -2)), out var player);

        // Neither the wrong exterior cell nor an interior cell at the right coordinates satisfies
        // the objective; only an exterior cell at 3, -2 does.
        server.MoveTo(player, ParentCellKind.Exterior, 0, 0);
        server.Tick(2);
        server.MoveTo(player, ParentCellKind.Interior, 3, -2);
        server.Tick(2);
        Assert.Equal(QuestPhase.Active, server.Run(() => quest.Phase));

        server.MoveTo(player, ParentCellKind.Exterior, 3, -2);
        server.Tick(2);
        Assert.Equal(QuestPhase.Completed, server.Run(() => quest.Phase));
    }

    [Fact]
    public void A_collect_objective_counts_the_items_of_its_audience_together_and_no_one_else_s()
    {
        var quest = Start("tests.collect", builder => builder.Stage(10, "Bring 3.", Objective.Collect(0x7001, 3)), out var player);
        var other = server.Connect();

        // The other player's 3 items are not counted, and the player's own 2 fall one short of 3.
        server.Give(other, 0x7001, 3);
        server.Give(player, 0x7001, 2);
        server.Tick(2);
        Assert.Equal(QuestPhase.Active, server.Run(() => quest.Phase));

        // The third item brings the player's count to 3, which completes the objective.
        server.Give(player, 0x7001, 1);
        server.Tick(2);
        Assert.Equal(QuestPhase.Completed, server.Run(() => quest.Phase));
        // A collect count of zero is refused when the objective is built.
        Assert.Throws<ArgumentOutOfRangeException>(() => Objective.Collect(0x7001, 0));
    }

    [Fact]
    public void A_talk_objective_completes_when_its_audience_speaks_the_topic_and_not_before()
    {
        // Assigned inside the stage callback below, before the test reads its TopicId.
        DialogueTopicDefinition topic = null!;
        var quest = Start("tests.talk", builder =>
        {
            topic = builder.Topic("Hello", 0, StageWindow.Always, "Hello there.");
            return builder.Stage(10, "Say hello.", Objective.Talk(topic));
        }, out var player);
        var other = server.Connect();

        // The other player speaks the topic but is outside the quest's audience, so the quest
        // stays active.
        server.Speak(other, topic.TopicId);
        server.Tick(2);
        Assert.Equal(QuestPhase.Active, server.Run(() => quest.Phase));

        server.Speak(player, topic.TopicId);
        server.Tick(2);
        Assert.Equal(QuestPhase.Completed, server.Run(() => quest.Phase));
    }

    /// <summary>
    /// The quest key doubles as its name, and Define refuses a repeated key, so each test on the
    /// shared server passes a key of its own.
    /// </summary>
    private Archetypes.QuestInstance Start(string key, Func<QuestBuilder, QuestBuilder> stages, out BraviLor.Api.Idents.PlayerId player)
    {
        stages(server.Resolve<QuestCatalog>().Define(key, key)).Build();
        var connected = player = server.Connect();
        return server.Run(() => server.Resolve<QuestState>().StartForPlayer(QuestCatalog.StableId(key), 10, connected));
    }
}
