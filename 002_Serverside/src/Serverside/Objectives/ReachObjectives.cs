/*
 * Marks a reach objective Done in a pass while some main character of its audience is in a parent
 * cell of the objective's kind, at its exact X and Y unless AnyCell is set. Update hands the work
 * to the base Evaluate, which collects the rows and afterwards applies each changed phase.
 */
using System.Collections.Generic;

using Microsoft.Extensions.Logging;

using OblivionMp.Quests.Serverside.Archetypes;

using OblivionMP.SDK.Common.Archetypes;
using OblivionMP.SDK.Common.Archetypes.Mixins;

using BraviLor.Relay.Common.Oblivion.ECS.Values;
using BraviLor.SDK.Attributes;
using BraviLor.SDK.Server.Entities;
using BraviLor.SDK.Services;

namespace OblivionMp.Quests.Serverside.Objectives;

[Service]
internal sealed partial class ReachObjectives(
  IEntities entities,
  ILogger logger) : ObjectiveEvaluator<ReachObjective>(entities, logger), IUpdatingService
{
  private void Update()
  {
    Evaluate();
  }

  protected override void UpdateObjectives(
    List<ObjectiveRow<ReachObjective>> objectives)
  {
    // Reaching holds only while a character is there, so every objective starts
    // each pass Active rather than holding what a previous pass wrote.
    foreach (var row in objectives)
      row.Phase = ObjectivePhase.Active;

    foreach (var character in Entities.Query<MainCharacter>())
    {
      var parent = character.As<ParentCell>();
      // No reach objective can have the Unknown kind, because Objective.Reach refuses it, so
      // skipping here loses no match.
      if (parent.Kind == ParentCellKind.Unknown)
        continue;

      foreach (var row in objectives)
      {
        var objective = row.Objective;

        if (objective.Kind != parent.Kind ||
            !row.Audience.Includes(character.PlayerId))
          continue;

        // One matching character is enough, and later characters in the loop never set the row
        // back to Active.
        if (objective.AnyCell ||
            (objective.X == parent.X && objective.Y == parent.Y))
          row.Phase = ObjectivePhase.Done;
      }
    }
  }
}
