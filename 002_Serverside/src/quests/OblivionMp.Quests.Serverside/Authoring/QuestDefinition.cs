using System;
using System.Collections.Generic;
using OblivionMp.Quests.Serverside.Objectives;
using BraviLor.Relay.Common.Oblivion.ECS.Values;

namespace OblivionMp.Quests.Serverside.Authoring;

/// <summary>
/// One declared quest: its stages, the journal text each one writes, and the
/// objectives whose conditions advance it.
/// </summary>
public sealed class QuestDefinition
{
    /// <summary>
    /// The journal text budget.
    /// </summary>
    private const int MaxStageTextBytes = 255;

    private readonly Dictionary<byte, string> _stageTexts = [];
    private readonly Dictionary<byte, ObjectiveDefinition[]> _stageObjectives = [];
    private readonly Dictionary<byte, Action<QuestStageContext>> _stageCompletions = [];
    private readonly Dictionary<byte, CompassTarget> _stageCompassTargets = [];
    private readonly List<DialogueTopicDefinition> _topics = [];
    private readonly List<byte> _sortedStages = [];

    internal QuestDefinition(uint questId, string key, string name)
    {
        QuestId = questId;
        Key = key;
        Name = name;
    }

    /// <summary>The wire quest id, which is the FNV-1a of <see cref="Key"/>.</summary>
    public uint QuestId { get; }

    /// <summary>The authoring key passed to Define.</summary>
    public string Key { get; }

    /// <summary>The human-facing name.</summary>
    public string Name { get; }

    /// <summary>
    /// The stage this quest adopts automatically, or null when the quest only
    /// starts because something calls Start.
    /// </summary>
    internal AutoStart? AutoStartRule { get; private set; }

    /// <summary>The compass stages, as a read-only view.</summary>
    internal IReadOnlyDictionary<byte, CompassTarget> CompassTargets => _stageCompassTargets;

    /// <summary>
    /// The quest's conversation topics, as a read-only view. Topics are added
    /// only through <see cref="AddTopic"/>.
    /// </summary>
    internal IReadOnlyList<DialogueTopicDefinition> Topics => _topics;

    internal void SetAutoStartForWorld(byte stage, Func<QuestWorldContext, bool> when)
    {
        if (AutoStartRule != null)
            throw new InvalidOperationException($"Quest '{Key}' declares an auto-start rule twice.");
        AutoStartRule = new(stage, AudienceKind.World, when, PlayerWhen: null);
    }

    internal void SetAutoStartForPlayer(byte stage, Func<QuestPlayerContext, bool> when)
    {
        if (AutoStartRule != null)
            throw new InvalidOperationException($"Quest '{Key}' declares an auto-start rule twice.");
        AutoStartRule = new(stage, AudienceKind.Player, WorldWhen: null, when);
    }

    internal void Validate()
    {
        if (_sortedStages.Count == 0)
            throw new InvalidOperationException($"Quest '{Key}' defines no stages.");
        if (AutoStartRule != null && !_stageTexts.ContainsKey(AutoStartRule.Stage))
            throw new InvalidOperationException($"Quest '{Key}' auto-starts at stage {AutoStartRule.Stage}, which it does not define.");
    }

    internal DialogueTopicDefinition AddTopic(string name, uint speakerBaseId, StageWindow window, string[] lines)
    {
        // Measured in UTF8 bytes of the encoded name, like every other text budget here.
        if (System.Text.Encoding.UTF8.GetByteCount(name) > 63)
            throw new ArgumentException($"Quest '{Key}' topic '{name}' exceeds 63 UTF8 bytes.", nameof(name));
        if (lines.Length == 0)
            // A topic with no responses is hidden by the engine.
            throw new ArgumentException($"Quest '{Key}' topic '{name}' has no lines, and the engine hides a topic without responses.", nameof(lines));
        foreach (var line in lines)
        {
            if (System.Text.Encoding.UTF8.GetByteCount(line) > MaxStageTextBytes)
                throw new ArgumentException($"Quest '{Key}' topic '{name}' has a line exceeding {MaxStageTextBytes} UTF8 bytes.", nameof(lines));
        }

        // Keyed by quest and name, so two quests may each define a topic of the same name.
        var id = QuestCatalog.StableId(Key + "/" + name);
        foreach (var existing in _topics)
        {
            if (existing.TopicId == id)
                throw new InvalidOperationException($"Quest '{Key}' defines topic '{name}' twice.");
        }
        var topic = new DialogueTopicDefinition(id, QuestId, name, speakerBaseId, window, lines);
        _topics.Add(topic);
        return topic;
    }

    internal void SetStage(
        byte stage,
        string text,
        ObjectiveDefinition[] objectives,
        Action<QuestStageContext>? onCompleted,
        CompassTarget? compass)
    {
        if (_stageTexts.ContainsKey(stage))
            throw new InvalidOperationException($"Quest '{Key}' defines stage {stage} twice.");
        if (System.Text.Encoding.UTF8.GetByteCount(text) > MaxStageTextBytes)
            throw new ArgumentException($"Quest '{Key}' stage {stage} journal text exceeds {MaxStageTextBytes} UTF8 bytes.", nameof(text));

        _stageTexts[stage] = text;
        _stageObjectives[stage] = objectives;
        if (onCompleted != null)
            _stageCompletions[stage] = onCompleted;
        if (compass != null)
            _stageCompassTargets[stage] = compass;

        // Insert in order, so TryGetNextStage finds the nearest successor
        // whatever order the stages were declared in.
        int insertAt = _sortedStages.FindIndex(s => s > stage);
        if (insertAt < 0)
            _sortedStages.Add(stage);
        else
            _sortedStages.Insert(insertAt, stage);
    }

    internal bool TryGetStageText(byte stage, out string text) => _stageTexts.TryGetValue(stage, out text!);

    internal ObjectiveDefinition[] GetObjectives(byte stage)
        => _stageObjectives.TryGetValue(stage, out var objectives) ? objectives : [];

    /// <summary>True when this stage has a completion hook.</summary>
    internal bool TryGetCompletion(byte stage, out Action<QuestStageContext>? onCompleted)
        => _stageCompletions.TryGetValue(stage, out onCompleted);

    /// <summary>
    /// Forward-only: the first declared stage above <paramref name="stage"/>.
    /// </summary>
    internal bool TryGetNextStage(byte stage, out byte next)
    {
        foreach (var candidate in _sortedStages)
        {
            if (candidate > stage) { next = candidate; return true; }
        }
        next = 0;
        return false;
    }

    /// <summary>Which audience the auto-start path must resolve, and which predicate to ask.</summary>
    internal sealed record AutoStart(
        byte Stage,
        AudienceKind Audience,
        Func<QuestWorldContext, bool>? WorldWhen,
        Func<QuestPlayerContext, bool>? PlayerWhen);
}
