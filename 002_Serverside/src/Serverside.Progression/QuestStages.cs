using System.Collections.Generic;

using Microsoft.Extensions.Logging;

using OblivionMp.Quests.Serverside.Archetypes;
using OblivionMp.Quests.Serverside.Archetypes.Mixins;
using OblivionMp.Quests.Serverside.Authoring;
using OblivionMp.Quests.Serverside.Objectives;
using OblivionMp.Quests.Serverside.State;
using OblivionMp.Quests.Serverside.World;

using BraviLor.SDK.Attributes;
using BraviLor.SDK.Server.Entities;
using BraviLor.SDK.Services;

namespace OblivionMp.Quests.Serverside.Progression;

[Service]
internal sealed partial class QuestStages(
  IEntities entities,
  QuestCatalog quests,
  QuestState state,
  QuestInstanceNotifier notifier,
  WorldFlags world,
  AudienceInventory inventory,
  ILogger logger) : IUpdatingService
{
  /// <summary>
  /// Runs after the objective evaluators, so it reads the phases they have
  /// written in this pass.
  /// </summary>
  private const int AfterObjectiveKinds = 1000;

  [UpdateOrder(AfterObjectiveKinds)]
  private void Update()
  {
    // Keep the instances first: processing one may delete it, and an entity
    // must not be removed while it is being enumerated.
    var instances = new List<QuestInstance>();
    foreach (var instance in entities.Query<QuestInstance>())
      instances.Add(instance.Keep());

    var changed = false;
    foreach (var instance in instances)
      changed |= ProcessInstance(instance);

    if (changed)
      notifier.NotifyChanged();
  }

  /// <returns>Whether the instance moved on, so everyone may need to see it.</returns>
  private bool ProcessInstance(QuestInstance instance)
  {
    if (instance.Phase != BraviLor.Relay.Common.Oblivion.ECS.Values.QuestPhase.Active)
      return false;

    if (!quests.TryGet(instance.QuestId, out var definition))
    {
      logger.LogError("{Instance} has no registered definition, deleting it", instance);
      state.Delete(instance);
      return false;
    }

    var stage = definition.GetObjectives(instance.CurrentStage);

    // A stage without objectives has nothing to wait on; waiting for objectives
    // to open would hold it open for good.
    if (stage.Length == 0)
    {
      FireCompletion(instance, definition);
      Complete(instance, definition);
      return true;
    }

    var open = StageObjectives(instance, instance.CurrentStage);
    if (open.Count == 0)
    {
      OpenStageObjectives(instance, definition, stage);
      return false;
    }

    var done = 0;
    var failed = 0;
    foreach (var objective in open)
      switch (objective.Phase)
      {
        case ObjectivePhase.Failed:
          failed++;
          break;
        case ObjectivePhase.Done:
          done++;
          break;
      }

    if (failed > 0)
    {
      CloseStageObjectives(open);
      instance.Phase = BraviLor.Relay.Common.Oblivion.ECS.Values.QuestPhase.Failed;
      logger.LogInformation("Quest '{Key}' {Instance} failed at stage {Stage}",
        definition.Key, instance, instance.CurrentStage);
      return true;
    }

    // Not all of the stage's objectives are present. Advancing on a partial
    // view would complete the stage from the ones present alone.
    if (open.Count != stage.Length || done != open.Count)
      return false;

    FireCompletion(instance, definition);
    CloseStageObjectives(open);

    if (!definition.TryGetNextStage(instance.CurrentStage, out var next))
    {
      Complete(instance, definition);
      return true;
    }

    logger.LogInformation("Quest '{Key}' {Instance} stage {Stage} -> {Next}",
      definition.Key, instance, instance.CurrentStage, next);
    instance.CurrentStage = next;
    return true;
  }

  private void Complete(QuestInstance instance, QuestDefinition definition)
  {
    instance.Phase = BraviLor.Relay.Common.Oblivion.ECS.Values.QuestPhase.Completed;
    logger.LogInformation("Quest '{Key}' {Instance} completed at stage {Stage}",
      definition.Key, instance, instance.CurrentStage);
  }

  private void OpenStageObjectives(
    QuestInstance instance,
    QuestDefinition definition,
    ObjectiveDefinition[] objectives)
  {
    foreach (var objective in objectives)
      objective.Open(entities, instance, instance.CurrentStage);

    logger.LogInformation("Quest '{Key}' {Instance} opened stage {Stage} with {Count} objective(s)",
      definition.Key, instance, instance.CurrentStage, objectives.Length);
  }

  /// <summary>
  /// Reads each objective of the stage together with its phase, once per pass.
  /// </summary>
  private List<StageObjective> StageObjectives(QuestInstance instance, byte stage)
  {
    var result = new List<StageObjective>();
    foreach (var objective in entities.Query<ObjectiveState>().InScope(instance))
      if (objective.StageIndex == stage)
        result.Add(new StageObjective(objective, objective.Phase));
    return result;
  }

  private void CloseStageObjectives(List<StageObjective> open)
  {
    foreach (var (objective, _) in open)
    {
      var value = objective;
      if (!entities.Delete(ref value))
        logger.LogError("Failed to delete an objective of a closed stage");
    }
  }

  private void FireCompletion(QuestInstance instance, QuestDefinition definition)
  {
    if (definition.TryGetCompletion(instance.CurrentStage, out var completion))
      completion(new QuestStageContext(
        instance,
        instance.ToAudience(),
        state,
        world,
        inventory));
  }

  private readonly record struct StageObjective(
    ObjectiveState Objective,
    ObjectivePhase Phase);
}
