using System.Collections.Generic;
using Microsoft.Extensions.Logging;
using BraviLor.Relay.Common.Oblivion.ECS.Components;
using BraviLor.Relay.Server.Sdk.Ecs;

namespace OblivionMp.Quests.Serverside.Objectives;

/// Counts the items held by the audience of each collect objective, recounted from the
/// inventory every pass, so a player who already carried the items at the moment the
/// stage activates counts towards it too
public class CollectObjectiveSystem : ObjectiveSystemBase<CollectObjectiveComponent>
{
    private readonly EcsApi ecs;

    public CollectObjectiveSystem(EcsApi ecs, ILogger<CollectObjectiveSystem> logger)
        : base(ecs, logger)
    {
        this.ecs = ecs;
    }

    protected override void UpdateObjectives(List<ObjectiveRow<CollectObjectiveComponent>> objectives)
    {
        foreach (ObjectiveRow<CollectObjectiveComponent> objective in objectives)
        {
            objective.Data.Counter = 0;
        }

        ecs.Query((ref MainCharacterComponent main, ref EquipmentComponent equipment) =>
        {
            int items = equipment.ItemsCount;
            for (int i = 0; i < items; i++)
            {
                var entry = equipment.GetItems(i);
                foreach (ObjectiveRow<CollectObjectiveComponent> objective in objectives)
                {
                    if (objective.Data.FormId == (uint)entry.FormId.FormId && objective.Audience.Includes(main.PlayerId))
                    {
                        objective.Data.Counter += entry.Count;
                    }
                }
            }
        });

        foreach (ObjectiveRow<CollectObjectiveComponent> objective in objectives)
        {
            objective.Phase = objective.Data.Counter >= objective.Data.Required ? ObjectivePhase.Done : ObjectivePhase.Active;
        }
    }
}
