using System;
using OblivionMp.Quests.Serverside.Objectives;
using OblivionMp.Quests.Serverside.World;

namespace OblivionMp.Quests.Serverside.Authoring;

/// <summary>
/// Fluent route to one <see cref="QuestDefinition"/>. Every method returns
/// <c>this</c> so a quest reads as a table rather than as constructor noise.
/// </summary>
public sealed class QuestBuilder
{
    private readonly QuestDefinition definition;

    internal QuestBuilder(QuestDefinition definition)
    {
        this.definition = definition;
    }

    /// <summary>Declares one stage, optionally with the objectives which advance it.</summary>
    /// <param name="stage">A stage index, byte 0..255.</param>
    /// <param name="journalText">The line written when the client sets the stage.</param>
    /// <param name="objectives">The objectives active at this stage. Empty marks a stage which holds until something else advances it.</param>
    /// <returns>This builder.</returns>
    public QuestBuilder Stage(byte stage, string journalText, params ObjectiveDefinition[] objectives)
    {
        definition.SetStage(stage, journalText, objectives, onCompleted: null, compass: null);
        return this;
    }

    /// <summary>
    /// Declares a stage with the compass marker it points at.
    /// </summary>
    /// <param name="stage">A stage index, byte 0..255.</param>
    /// <param name="journalText">The journal line written when the client sets the stage.</param>
    /// <param name="compass">What the marker points at, or <c>null</c> for a stage which should not mark the world.</param>
    /// <param name="objectives">The objectives active at this stage.</param>
    /// <returns>This builder.</returns>
    public QuestBuilder Stage(byte stage, string journalText, CompassTarget? compass, params ObjectiveDefinition[] objectives)
    {
        definition.SetStage(stage, journalText, objectives, onCompleted: null, compass);
        return this;
    }

    /// <summary>As <see cref="Stage(byte,string,ObjectiveDefinition[])"/>, with a hook run when the stage completes.</summary>
    /// <param name="stage">A stage index, byte 0..255.</param>
    /// <param name="journalText">The journal line written when the client sets the stage.</param>
    /// <param name="onCompleted">Runs when the stage completes.</param>
    /// <param name="objectives">The objectives active at this stage.</param>
    /// <returns>This builder.</returns>
    public QuestBuilder Stage(byte stage, string journalText, Action<QuestStageContext> onCompleted, params ObjectiveDefinition[] objectives)
    {
        definition.SetStage(stage, journalText, objectives, onCompleted, compass: null);
        return this;
    }

    /// <summary>
    /// As <see cref="Stage(byte,string,Action{QuestStageContext},ObjectiveDefinition[])"/>, with the compass marker too.
    /// </summary>
    /// <param name="stage">A stage index, byte 0..255.</param>
    /// <param name="journalText">The journal line written when the client sets the stage.</param>
    /// <param name="onCompleted">Runs when the stage completes, or <c>null</c>.</param>
    /// <param name="compass">What the marker points at at this stage, or <c>null</c>.</param>
    /// <param name="objectives">The objectives active at this stage.</param>
    /// <returns>This builder.</returns>
    public QuestBuilder Stage(byte stage, string journalText, Action<QuestStageContext>? onCompleted, CompassTarget? compass, params ObjectiveDefinition[] objectives)
    {
        definition.SetStage(stage, journalText, objectives, onCompleted, compass);
        return this;
    }

    /// <summary>Declares one of the quest's dialogue topics, returning its definition so other quests can compare ids.</summary>
    /// <param name="name">The subject line the player sees, and the quest-unique key underneath it.</param>
    /// <param name="speakerBaseId">The base record the topic is filed under.</param>
    /// <param name="window">The stage window which constrains it.</param>
    /// <param name="lines">The responses, spoken one by one.</param>
    /// <returns>The definition, whose <c>TopicId</c> is the hash of the quest key and name.</returns>
    public DialogueTopicDefinition Topic(string name, uint speakerBaseId, StageWindow window, params string[] lines)
        => definition.AddTopic(name, speakerBaseId, window, lines);

    /// <summary>Marks the stage this quest adopts once its catalog finishes booting with the gate satisfied.</summary>
    /// <param name="stage">Which declared stage to enter.</param>
    /// <param name="when">The gate predicate, read from world state.</param>
    /// <returns>This builder.</returns>
    public QuestBuilder AutoStartForWorld(byte stage, Func<QuestWorldContext, bool> when)
    {
        definition.SetAutoStartForWorld(stage, when);
        return this;
    }

    /// <summary>
    /// As <see cref="AutoStartForPlayer(byte, Func{QuestPlayerContext,bool})"/>,
    /// with no gate: the quest is started outright for every player.
    /// </summary>
    /// <param name="stage">Which declared stage to enter.</param>
    /// <returns>This builder.</returns>
    public QuestBuilder AutoStartForPlayer(byte stage)
        => AutoStartForPlayer(stage, _ => true);

    /// <summary>
    /// Marks the stage this quest adopts for each player who passes the gate.
    /// </summary>
    /// <param name="stage">Which declared stage to enter.</param>
    /// <param name="when">The per-player gate.</param>
    /// <returns>This builder.</returns>
    public QuestBuilder AutoStartForPlayer(byte stage, Func<QuestPlayerContext, bool> when)
    {
        definition.SetAutoStartForPlayer(stage, when);
        return this;
    }

    /// <summary>Validates the definition and hands it back for the catalog to index.</summary>
    /// <returns>The completed definition.</returns>
    public QuestDefinition Build()
    {
        definition.Validate();
        return definition;
    }
}
