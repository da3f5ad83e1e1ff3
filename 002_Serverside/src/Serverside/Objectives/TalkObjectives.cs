/*
 * Marks talk objectives done once a player in their quest instance's audience has spoken the
 * objective's topic. Each update, Evaluate collects every talk objective with its audience,
 * UpdateObjectives flags the matches, and the base class writes back only the phases that changed.
 */
using System.Collections.Generic;

using Microsoft.Extensions.Logging;

using OblivionMp.Quests.Serverside.Archetypes;

using OblivionMP.SDK.Common.Archetypes.Mixins;

using BraviLor.SDK.Attributes;
using BraviLor.SDK.Server.Entities;
using BraviLor.SDK.Services;

namespace OblivionMp.Quests.Serverside.Objectives;

[Service]
internal sealed partial class TalkObjectives(
  IEntities entities,
  ILogger logger) : ObjectiveEvaluator<TalkObjective>(entities, logger), IUpdatingService
{
  private void Update()
  {
    Evaluate();
  }

  protected override void UpdateObjectives(
    List<ObjectiveRow<TalkObjective>> objectives)
  {
    foreach (var player in Entities.Query<BraviLor.SDK.Archetypes.Core.Player>())
    {
      var spoken = player.As<SpokenTopics>();
      var topicCount = spoken.TopicsCount;
      for (var topicIndex = 0;
           topicIndex < topicCount;
           topicIndex++)
      {
        var topicId = spoken.GetTopics(topicIndex).TopicId;
        foreach (var row in objectives)
        {
          if (row.Objective.TopicId != topicId ||
              !row.Audience.Includes(player.PlayerId))
            continue;

          // This only ever sets Done. Each row starts at its stored phase, so an objective that is
          // already done stays done here, even if the topic is no longer listed.
          row.Phase = ObjectivePhase.Done;
        }
      }
    }
  }
}
