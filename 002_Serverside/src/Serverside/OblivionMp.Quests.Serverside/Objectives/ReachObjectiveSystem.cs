/*
 * Marks a reach objective done while at least one member of its quest instance's audience stands
 * in a matching cell. Every pass starts each objective as active again and then scans each main
 * character that has a parent cell, so the phase follows where the audience is now and not where
 * it has been
 */
using System.Collections.Generic;
using Microsoft.Extensions.Logging;
using BraviLor.Relay.Common.Oblivion.ECS.Components;
using BraviLor.Relay.Common.Oblivion.ECS.Values;
using BraviLor.Relay.Server.Sdk.Ecs;

namespace OblivionMp.Quests.Serverside.Objectives;

/// Completes reach objectives as the quest's own audience is met inside their cell
public class ReachObjectiveSystem : ObjectiveSystemBase<ReachObjectiveComponent>
{
    private readonly EcsApi ecs;

    public ReachObjectiveSystem(EcsApi ecs, ILogger<ReachObjectiveSystem> logger)
        : base(ecs, logger)
    {
        this.ecs = ecs;
    }

    protected override void UpdateObjectives(List<ObjectiveRow<ReachObjectiveComponent>> objectives)
    {
        foreach (ObjectiveRow<ReachObjectiveComponent> objective in objectives)
        {
            // The reset means an objective met last pass goes back to active once no audience
            // member is inside the cell, and the base class then stores and logs it as reopened
            objective.Phase = ObjectivePhase.Active;
        }

        ecs.Query((ref MainCharacterComponent main, ref ParentCellComponent cell) =>
        {
            // A character with no parent cell can match no objective, so it is skipped before the
            // objective loop
            if (cell.Kind == ParentCellKind.None)
            {
                return;
            }

            foreach (ObjectiveRow<ReachObjectiveComponent> objective in objectives)
            {
                // The cell kind must match, the player must be in the audience, and the
                // coordinates must match unless AnyCell is set. For example, an objective with X 3
                // and Y -2 is met only by a cell of its kind at 3, -2, while with AnyCell any cell
                // of that kind meets it
                if (objective.Data.Kind == cell.Kind && objective.Audience.Includes(main.PlayerId) && (objective.Data.AnyCell || (objective.Data.X == cell.X && objective.Data.Y == cell.Y)))
                {
                    objective.Phase = ObjectivePhase.Done;
                }
            }
        });
    }
}
