/*
 * Advances running quest instances once per update tick. OnUpdate snapshots every instance entity,
 * and ProcessInstance looks up its definition and compares the current stage's objective children
 * against it. It then either opens those objectives, fails the quest, or fires the stage's
 * completion callback and moves on. Objective entities are children of their instance, tagged with
 * a stage index, so a new stage's objectives are created on the pass after the stage number
 * changes. Instance changes go through Write, and the notifier is told once per tick when any
 * instance was rewritten.
 */
using System;
using System.Collections.Generic;
using Microsoft.Extensions.Logging;
using OblivionMp.Quests.Serverside.Authoring;
using OblivionMp.Quests.Serverside.Objectives;
using OblivionMp.Quests.Serverside.State;
using OblivionMp.Quests.Serverside.World;
using BraviLor.Relay.Common.Oblivion.ECS.Values;
using BraviLor.Relay.Server.Sdk.Ecs;
using BraviLor.Relay.Server.Sdk.Ecs.Systems;

namespace OblivionMp.Quests.Serverside.Progression;

/// Drives the quest instances forward: it watches each stage's objectives and, as one of
/// them fails, fails the quest; as every one of them completes, it runs the stage's own
/// completion handler, then opens the next stage or completes the quest
internal class QuestStageSystem : ModSystemBase
{
    /// An objective of a running stage, keyed by its entity
    private readonly record struct StageObjective(int EntityId, ObjectivePhase Phase);

    private readonly EcsApi ecs;
    private readonly QuestCatalog quests;
    private readonly QuestState state;
    private readonly QuestInstanceNotifier notifier;
    private readonly WorldFlags world;
    private readonly AudienceInventory inventory;
    private readonly ILogger logger;

    public QuestStageSystem(EcsApi ecs, QuestCatalog quests, QuestState state, QuestInstanceNotifier notifier, WorldFlags world, AudienceInventory inventory, ILogger logger)
    {
        this.ecs = ecs;
        this.quests = quests;
        this.state = state;
        this.notifier = notifier;
        this.world = world;
        this.inventory = inventory;
        this.logger = logger;
    }

    protected override void OnUpdate(UpdateTick tick)
    {
        // Instances are copied out first so that ProcessInstance's deletions and component writes
        // happen after the query callback has finished rather than inside it.
        List<(int EntityId, QuestInstanceComponent Instance)> instances = [];
        ecs.QueryWithEntity((ref QuestInstanceComponent instance, int entityId) => instances.Add((entityId, instance)));

        bool changed = false;
        foreach ((int entityId, QuestInstanceComponent instance) in instances)
        {
            // A true result means the instance component was rewritten; deleting an orphaned
            // instance or opening objectives returns false and does not by itself trigger a
            // notification.
            changed |= ProcessInstance(entityId, instance);
        }

        // Stage transitions and quest closures change the instances, so let the notifier know
        if (changed)
        {
            notifier.NotifyChanged();
        }
    }

    private bool ProcessInstance(int entityId, QuestInstanceComponent instance)
    {
        // Completed and failed instances stay as entities but are skipped on every later tick.
        if (instance.Phase != QuestPhase.Running)
        {
            return false;
        }

        if (!quests.TryGet(instance.QuestId, out QuestDefinition? definition))
        {
            logger.LogError("Quest instance 0x{QuestId:X8} has no registered definition, deleting it", instance.QuestId);
            // The whole tree is deleted, so the instance's objective children go with it.
            ecs.DeleteEntityTree(entityId);
            return false;
        }

        ObjectiveDefinition[] objectives = definition.GetObjectives(instance.CurrentStage);
        if (objectives.Length == 0)
        {
            // A stage with no objectives has nothing to wait for, the quest completes at once
            FireCompletion(entityId, definition, in instance);
            Complete(entityId, instance, definition);
            return true;
        }

        // Only children tagged with the current stage are counted, so objectives left over from
        // another stage never block or advance this one.
        List<StageObjective> open = StageObjectives(entityId, instance.CurrentStage);
        if (open.Count == 0)
        {
            // Stage started just now, bring the objectives up
            OpenStageObjectives(entityId, definition, in instance, objectives);
            // Returns without evaluating; the new objectives all start Active and are first
            // counted on the next tick.
            return false;
        }

        int done = 0, failed = 0;
        foreach (StageObjective objective in open)
        {
            if (objective.Phase == ObjectivePhase.Failed)
            {
                failed++;
            }
            else if (objective.Phase == ObjectivePhase.Done)
            {
                done++;
            }
        }

        // One failed objective outweighs any number of done ones: with 3 objectives, 2 Done and 1
        // Failed, the quest fails.
        if (failed > 0)
        {
            // The stage is failed for good, close all of its objectives
            CloseStageObjectives(open);
            Write(entityId, instance, instance.CurrentStage, QuestPhase.Failed);
            logger.LogInformation("Quest '{Key}' instance {Instance} failed at stage {Stage}", definition.Key, entityId, instance.CurrentStage);
            return true;
        }

        // A stage only moves on when every one of its objectives stands completed
        if (open.Count != objectives.Length || done != open.Count)
        {
            // Both counts must match: with 3 defined and 3 found, 2 Done and 1 Active, the stage
            // waits; the found count must equal the definition's and every found objective must be
            // Done.
            return false;
        }

        // The callback runs while the instance still holds the finished stage and its objectives
        // still exist; they are deleted only afterwards.
        FireCompletion(entityId, definition, in instance);
        CloseStageObjectives(open);

        // Without a following stage the quest completes at the stage it finished; otherwise only
        // the stage number changes and the phase stays Running.
        if (!definition.TryGetNextStage(instance.CurrentStage, out byte nextStage))
        {
            Complete(entityId, instance, definition);
            return true;
        }

        logger.LogInformation("Quest '{Key}' instance {Instance} stage {Stage} -> {Next}", definition.Key, entityId, instance.CurrentStage, nextStage);
        // The next stage' objectives materialize on the next pass
        Write(entityId, instance, nextStage, instance.Phase);
        return true;
    }

    private void Complete(int entityId, QuestInstanceComponent instance, QuestDefinition definition)
    {
        // The stage number is left as is, so a completed instance records the last stage it ran.
        Write(entityId, instance, instance.CurrentStage, QuestPhase.Completed);
        logger.LogInformation("Quest '{Key}' instance {Instance} completed at stage {Stage}", definition.Key, entityId, instance.CurrentStage);
    }

    private void Write(int entityId, QuestInstanceComponent instance, byte stage, QuestPhase phase)
    {
        // The fields are set on the given value and reach the entity only through SetComponent.
        instance.CurrentStage = stage;
        instance.Phase = phase;
        ecs.SetComponent(entityId, in instance);
    }

    private void OpenStageObjectives(int entityId, QuestDefinition definition, in QuestInstanceComponent instance, ObjectiveDefinition[] objectives)
    {
        foreach (ObjectiveDefinition objective in objectives)
        {
            // Each objective becomes a local child of the instance entity, built from the
            // archetype the state keeps for its component type.
            Entity entity = ecs.CreateLocalEntity(state.ObjectiveArchetype(objective.ComponentType), entityId);
            // StageIndex is what StageObjectives filters on later; the phase starts Active.
            ecs.SetComponent(entity.Id, new ObjectiveComponent { StageIndex = instance.CurrentStage, Phase = ObjectivePhase.Active });
            objective.ApplyParams(entity);
        }

        logger.LogInformation("Quest '{Key}' instance {Instance} opened stage {Stage} with {Count} objective(s)", definition.Key, entityId, instance.CurrentStage, objectives.Length);
    }

    /// The objectives of one stage, found among the children of the instance
    private List<StageObjective> StageObjectives(int instanceId, byte stage)
    {
        List<StageObjective> result = [];
        foreach (int child in ecs.GetChildren(instanceId))
        {
            // Children without an ObjectiveComponent are ignored.
            if (ecs.TryGetComponent(child, out ObjectiveComponent component) && component.StageIndex == stage)
            {
                result.Add(new StageObjective(child, component.Phase));
            }
        }

        return result;
    }

    private void CloseStageObjectives(List<StageObjective> open)
    {
        foreach (StageObjective objective in open)
        {
            // A failed delete is logged and the loop goes on with the remaining objectives.
            if (!ecs.DeleteEntity(objective.EntityId))
            {
                logger.LogError("Failed to delete the objective entity {Objective}", objective.EntityId);
            }
        }
    }

    private void FireCompletion(int entityId, QuestDefinition definition, in QuestInstanceComponent instance)
    {
        // A stage without a registered completion handler is passed over silently.
        if (definition.TryGetCompletion(instance.CurrentStage, out Action<QuestStageContext>? callback))
        {
            // The context is built fresh for each call, from the instance's audience plus the
            // shared state, world flags and inventory.
            callback(new QuestStageContext(entityId, QuestInstanceAudience.ToAudience(in instance), state, world, inventory));
        }
    }
}
