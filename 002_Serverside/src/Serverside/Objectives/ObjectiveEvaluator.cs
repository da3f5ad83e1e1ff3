using System.Collections.Generic;

using Microsoft.Extensions.Logging;

using OblivionMp.Quests.Serverside.Archetypes;
using OblivionMp.Quests.Serverside.State;

using OblivionMP.SDK.Serverside;

using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Server.Entities;

namespace OblivionMp.Quests.Serverside.Objectives;

/// <summary>
/// Sets the phase of every objective of one kind from the game's state, as
/// seen by the audience of the quest instance the objective belongs to.
/// </summary>
/// <typeparam name="TObjective">
/// The objective archetype this one watches. An objective nobody evaluates
/// never completes, and its stage then waits on it forever.
/// </typeparam>
public abstract class ObjectiveEvaluator<TObjective>
  where TObjective : struct, IArchetype, IObjective
{
  protected ObjectiveEvaluator(IEntities entities, ILogger logger)
  {
    Entities = entities;
    Logger = logger;
  }

  protected IEntities Entities { get; }
  protected ILogger Logger { get; }

  /// <summary>
  /// Every objective, each already matched to its quest. Write each row's
  /// <see cref="ObjectiveRow{TObjective}.Phase"/> as needed; every objective
  /// whose row's phase differs is updated afterwards.
  /// </summary>
  protected abstract void UpdateObjectives(
    List<ObjectiveRow<TObjective>> objectives);

  protected void Evaluate()
  {
    var objectives = new List<ObjectiveRow<TObjective>>();
    var orphans = new List<TObjective>();
    foreach (var entry in Entities.Query<TObjective>())
    {
      var objective = entry;
      QuestInstance instance = default;
      if (!Entities.TryGetScope<TObjective, QuestInstance>(
            in objective,
            out instance))
      {
        Logger.LogError(
          "{Evaluator} found an objective outside a quest instance, deleting it",
          GetType().Name);
        orphans.Add(objective);
        continue;
      }

      objectives.Add(new ObjectiveRow<TObjective>
      {
        Objective = objective,
        Instance = instance,
        Audience = instance.ToAudience(),
        StageIndex = objective.StageIndex,
        Phase = objective.Phase,
      });
    }

    foreach (var orphan in orphans)
    {
      var value = orphan;
      Entities.Delete(ref value);
    }

    if (objectives.Count == 0)
      return;

    UpdateObjectives(objectives);

    foreach (var row in objectives)
      Apply(row);
  }

  private void Apply(ObjectiveRow<TObjective> row)
  {
    var objective = row.Objective;
    if (objective.Phase == row.Phase)
      return;

    objective.Phase = row.Phase;
    if (row.Phase == ObjectivePhase.Done)
      Logger.LogInformation(
        "{Evaluator} completed an objective of {Instance} stage {Stage}",
        GetType().Name,
        row.Instance,
        row.StageIndex);
    else
      Logger.LogInformation(
        "{Evaluator} reopened an objective of {Instance} stage {Stage}",
        GetType().Name,
        row.Instance,
        row.StageIndex);
  }
}

/// <summary>
/// One objective with its quest resolved, read once per pass.
/// </summary>
public sealed class ObjectiveRow<TObjective>
  where TObjective : struct, IArchetype, IObjective
{
  public TObjective Objective;
  public QuestInstance Instance;
  public Audience Audience;
  public byte StageIndex;
  public ObjectivePhase Phase;
}
