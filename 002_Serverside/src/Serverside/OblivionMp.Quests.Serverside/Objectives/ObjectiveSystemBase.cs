using System.Collections.Generic;
using Microsoft.Extensions.Logging;
using OblivionMp.Quests.Serverside.State;
using BraviLor.Relay.Server.Sdk.Ecs;
using BraviLor.Relay.Server.Sdk.Ecs.Systems;

namespace OblivionMp.Quests.Serverside.Objectives;

/// Base of every objective kind: it gathers the objectives along with their quest instance
/// and audience, deletes the ones without an instance, and writes their data and phase
/// back once the concrete system has updated them for the pass
public abstract class ObjectiveSystemBase<TObjective> : ModSystemBase where TObjective : struct
{
    private readonly EcsApi ecs;
    private readonly ILogger logger;

    /// Recounts the counters of the objectives on hand for the current pass,
    /// and marks the ones that have been met as <see cref="ObjectivePhase.Done"/>
    protected abstract void UpdateObjectives(List<ObjectiveRow<TObjective>> objectives);

    protected ObjectiveSystemBase(EcsApi ecs, ILogger logger)
    {
        this.ecs = ecs;
        this.logger = logger;
    }

    protected override void OnUpdate(UpdateTick tick)
    {
        List<ObjectiveRow<TObjective>> objectives = [];
        List<int> orphans = [];
        ecs.QueryWithEntity((ref ObjectiveComponent state, ref TObjective data, int entityId) =>
        {
            int instanceId = ecs.GetParent(entityId);
            if (!ecs.TryGetComponent(instanceId, out QuestInstanceComponent instance))
            {
                logger.LogError("{System} found objective {Objective} without a quest instance, deleting it", GetType().Name, entityId);
                orphans.Add(entityId);
                return;
            }

            objectives.Add(new ObjectiveRow<TObjective>
            {
                EntityId = entityId,
                QuestInstanceId = instanceId,
                Audience = QuestInstanceAudience.ToAudience(in instance),
                StageIndex = state.StageIndex,
                Phase = state.Phase,
                Data = data
            });
        });

        foreach (int entityId in orphans)
        {
            ecs.DeleteEntity(entityId);
        }

        if (objectives.Count == 0)
        {
            return;
        }

        UpdateObjectives(objectives);

        foreach (ObjectiveRow<TObjective> objective in objectives)
        {
            Apply(objective);
        }
    }

    private void Apply(ObjectiveRow<TObjective> objective)
    {
        if (!ecs.TryGetComponent(objective.EntityId, out ObjectiveComponent state))
        {
            return;
        }

        ecs.SetComponent(objective.EntityId, objective.Data);

        if (state.Phase == objective.Phase)
        {
            return;
        }

        state.Phase = objective.Phase;
        ecs.SetComponent(objective.EntityId, state);

        if (objective.Phase == ObjectivePhase.Done)
        {
            logger.LogInformation("{System} completed an objective of instance {Instance} stage {Stage}", GetType().Name, objective.QuestInstanceId, objective.StageIndex);
        }
        else
        {
            logger.LogInformation("{System} reopened an objective of instance {Instance} stage {Stage}", GetType().Name, objective.QuestInstanceId, objective.StageIndex);
        }
    }
}
