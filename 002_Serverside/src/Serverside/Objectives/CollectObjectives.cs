/*
 * Sums, for each collect objective, the counts of the items with its form id found in the
 * equipment of every main character in its audience, and marks it Done once that sum reaches
 * Required. Update hands the work to the base Evaluate, which gathers the rows first and writes
 * back only the phases that changed.
 */
using System.Collections.Generic;

using Microsoft.Extensions.Logging;

using OblivionMp.Quests.Serverside.Archetypes;

using OblivionMP.SDK.Common.Archetypes;
using OblivionMP.SDK.Common.Archetypes.Mixins;

using BraviLor.SDK.Attributes;
using BraviLor.SDK.Server.Entities;
using BraviLor.SDK.Services;

namespace OblivionMp.Quests.Serverside.Objectives;

[Service]
internal sealed partial class CollectObjectives(
  IEntities entities,
  ILogger logger) : ObjectiveEvaluator<CollectObjective>(entities, logger), IUpdatingService
{
  private void Update()
  {
    Evaluate();
  }

  protected override void UpdateObjectives(
    List<ObjectiveRow<CollectObjective>> objectives)
  {
    // counters[j] belongs to objectives[j]. It starts at zero in each pass, so the totals are
    // recounted rather than carried over.
    var counters = new int[objectives.Count];

    foreach (var character in Entities.Query<MainCharacter>())
    {
      var equipment = character.As<Equipment>();
      var items = equipment.ItemsCount;
      for (var i = 0; i < items; i++)
      {
        var item = equipment.GetItems(i);
        for (var j = 0; j < objectives.Count; j++)
        {
          var row = objectives[j];
          if (row.Objective.FormId != (uint)item.FormId.FormId ||
              !row.Audience.Includes(character.PlayerId))
          {
            continue;
          }

          // Stacks from several audience characters add up. For example, two players holding 3
          // each meet a Required of 5 together.
          counters[j] += item.Count;
        }
      }
    }

    for (var j = 0; j < objectives.Count; j++)
    {
      var row = objectives[j];
      var objective = row.Objective;
      objective.Counter = counters[j];
      // A phase can fall back to Active when items leave the equipment, and the base then logs the
      // objective as reopened.
      row.Phase = counters[j] >= objective.Required 
        ? ObjectivePhase.Done 
        : ObjectivePhase.Active;
    }
  }
}
