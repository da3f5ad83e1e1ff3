/*
 * Checks how quest instances advance on the shared server: a failed objective fails the quest, a
 * stage without objectives completes it at once, and an instance of a quest id nobody defined is
 * removed. Tests define quests in the server's catalog, start instances through QuestState for a
 * player or for the world, and tick the server before reading the instance's phase, stage and
 * ObjectiveState entities.
 */
using BraviLor.Relay.Common.Oblivion.ECS.Values;
using OblivionMp.Quests.Serverside.Archetypes.Mixins;
using OblivionMp.Quests.Serverside.Authoring;
using OblivionMp.Quests.Serverside.Objectives;
using OblivionMp.Quests.Serverside.State;

namespace OblivionMp.Quests.Serverside.Tests;

[Collection("Server")]
public class ProgressionTests(Server server)
{
    [Fact]
    public void A_failed_objective_fails_the_quest_and_closes_its_stage()
    {
        var quest = server.Resolve<QuestCatalog>().Define("tests.fail", "Fail");
        // Stage 10 waits on a topic that is never spoken, so only the forced failure below can end
        // it.
        quest.Stage(10, "Wait.", Objective.Talk(quest.Topic("never", 0, StageWindow.Always, "..."))).Stage(20, "Never.").Build();
        var player = server.Connect();
        var instance = server.Run(() => server.Resolve<QuestState>().StartForPlayer(QuestCatalog.StableId("tests.fail"), 10, player));
        // One tick creates the stage's objective entities, which the loop below then marks failed.
        server.Tick();

        server.Run(() =>
        {
            foreach (var objective in server.Entities.Query<ObjectiveState>().InScope(instance))
            {
                // The loop copies the iteration variable into a local because C# does not allow
                // setting a property through a foreach variable of struct type.
                var open = objective;
                open.Phase = ObjectivePhase.Failed;
            }
        });
        server.Tick();

        Assert.Equal(QuestPhase.Failed, server.Run(() => instance.Phase));
        // The quest stays on stage 10 instead of moving to stage 20.
        Assert.Equal(10, server.Run(() => instance.CurrentStage));
        Assert.False(server.Run(() =>
        {
            // Returns true on the first objective found, so the assertion demands that none remain
            // in the instance's scope.
            foreach (var _ in server.Entities.Query<ObjectiveState>().InScope(instance))
                return true;
            return false;
        }));
    }

    [Fact]
    public void A_stage_without_objectives_completes_the_quest_at_once()
    {
        server.Resolve<QuestCatalog>().Define("tests.empty", "Empty").Stage(10, "Done already.").Build();
        var instance = server.Run(() => server.Resolve<QuestState>().StartForWorld(QuestCatalog.StableId("tests.empty"), 10));
        server.Tick();

        Assert.Equal(QuestPhase.Completed, server.Run(() => instance.Phase));
    }

    [Fact]
    public void An_instance_of_a_quest_nobody_defines_is_deleted()
    {
        // The id belongs to no quest in the catalog, so the tick is expected to remove the
        // instance.
        server.Run(() => server.Resolve<QuestState>().StartForWorld(0xDEADBEEF, 10));
        server.Tick();

        Assert.Empty(server.Instances(0xDEADBEEF));
    }
}
