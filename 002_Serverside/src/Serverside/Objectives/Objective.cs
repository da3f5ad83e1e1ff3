using System;

using OblivionMp.Quests.Serverside.Archetypes;
using OblivionMp.Quests.Serverside.Authoring;

using BraviLor.Relay.Common.Oblivion.ECS.Values;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Entities;
using BraviLor.SDK.Server.Entities;

namespace OblivionMp.Quests.Serverside.Objectives;

/// <summary>
/// How to instantiate one objective of a stage: a closure that creates and
/// configures the objective's entity when the stage opens.
/// </summary>
public sealed class ObjectiveDefinition
{
  private readonly Action<IEntities, QuestInstance, byte> _open;

  internal ObjectiveDefinition(
    Action<IEntities, QuestInstance, byte> open)
  {
    _open = open;
  }

  internal void Open(IEntities entities, QuestInstance instance, byte stage)
  {
    _open(entities, instance, stage);
  }
}

public static class Objective
{
  public static ObjectiveDefinition ReachAnyInterior()
  {
    return Reach(ParentCellKind.Interior,
      anyCell: true, x: 0, y: 0);
  }

  public static ObjectiveDefinition ReachAnyExterior()
  {
    return Reach(ParentCellKind.Exterior,
      anyCell: true, x: 0, y: 0);
  }

  public static ObjectiveDefinition ReachExteriorCell(int x, int y)
  {
    return Reach(ParentCellKind.Exterior, anyCell: false, x, y);
  }

  /// <summary>
  /// Completes once a player of the quest's audience has spoken
  /// <paramref name="topic"/>. Any other topic, or the same topic spoken by a
  /// player outside the audience, leaves it pending.
  /// </summary>
  public static ObjectiveDefinition Talk(DialogueTopicDefinition topic)
  {
    return From<TalkObjective>(objective => { objective.TopicId = topic.TopicId; });
  }

  /// <summary>
  /// Counts the matching items in the equipment of the characters of the
  /// quest's audience, together.
  /// </summary>
  /// <exception cref="ArgumentOutOfRangeException">
  /// A positive amount is needed: a collection that is already satisfied when
  /// the stage opens would complete it without waiting for anything.
  /// </exception>
  public static ObjectiveDefinition Collect(uint formId, int required)
  {
    if (required <= 0)
      throw new ArgumentOutOfRangeException(
        nameof(required),
        required,
        "A collect objective must require at least one item, or it is satisfied " +
        "before it starts.");

    return From<CollectObjective>(objective =>
    {
      objective.FormId = formId;
      objective.Required = required;
    });
  }

  /// <summary>
  /// The escape hatch, for objectives of any other kind. An evaluator is
  /// needed for it too, which is what
  /// <see cref="ObjectiveEvaluator{TObjective}"/> is for.
  /// </summary>
  public static ObjectiveDefinition From<TObjective>(
    Action<TObjective> configure)
    where TObjective : struct, IArchetype, IObjective
  {
    return new ObjectiveDefinition((entities, instance, stage) =>
    {
      var objective = entities.Create<TObjective>(instance);
      objective.StageIndex = stage;
      objective.Phase = ObjectivePhase.Active;
      configure(objective);
    });
  }

  private static ObjectiveDefinition Reach(
    ParentCellKind kind,
    bool anyCell,
    int x,
    int y)
  {
    if (kind == ParentCellKind.Unknown)
      throw new ArgumentException(
        "A reach objective must target an interior or an exterior, not an unknown cell kind.",
        nameof(kind));

    return From<ReachObjective>(objective =>
    {
      objective.Kind = kind;
      objective.AnyCell = anyCell;
      objective.X = x;
      objective.Y = y;
    });
  }
}
