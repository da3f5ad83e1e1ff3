/*
 * Marks a talk objective done once a player in its quest instance's audience has the objective's
 * topic among their spoken topics. Phases are never reset here, so an objective keeps the phase
 * read from its component and, once done, stays done
 */
using System.Collections.Generic;
using Microsoft.Extensions.Logging;
using BraviLor.Api.Multiplayer.ECS.Components;
using BraviLor.Relay.Common.Oblivion.ECS.Components;
using BraviLor.Relay.Server.Sdk.Ecs;

namespace OblivionMp.Quests.Serverside.Objectives;

/// Completes talk objectives out of the topics spoken by every player
public class TalkObjectiveSystem : ObjectiveSystemBase<TalkObjectiveComponent>
{
    private readonly EcsApi ecs;

    public TalkObjectiveSystem(EcsApi ecs, ILogger<TalkObjectiveSystem> logger)
        : base(ecs, logger)
    {
        this.ecs = ecs;
    }

    protected override void UpdateObjectives(List<ObjectiveRow<TalkObjectiveComponent>> objectives)
    {
        ecs.Query((ref PlayerScopeComponent scope, ref SpokenTopicsComponent spokenTopics) =>
        {
            // This is the player id that the audience check compares against
            var playerId = scope.GetIndexedValue();

            int count = spokenTopics.TopicsCount;
            // Every topic in the list is checked, so a topic spoken before the stage opened still
            // counts for as long as it is in the list
            for (int i = 0; i < count; i++)
            {
                uint topicId = spokenTopics.GetTopics(i).TopicId;

                foreach (ObjectiveRow<TalkObjectiveComponent> objective in objectives)
                {
                    // Each spoken topic is compared with every objective row, so the work grows
                    // with topics times objectives for each player
                    if (objective.Data.TopicId == topicId && objective.Audience.Includes(playerId))
                    {
                        objective.Phase = ObjectivePhase.Done;
                    }
                }
            }
        });
    }
}
