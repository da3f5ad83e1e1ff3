using BraviLor.Relay.Common.Oblivion.ECS.Values;
using System;
using System.Collections.Generic;
using OblivionMp.Quests.Serverside.Archetypes;
using OblivionMp.Quests.Serverside.Authoring;
using OblivionMp.Quests.Serverside.State;
using OblivionMP.SDK.Common.Archetypes.Mixins;
using OblivionMP.SDK.Serverside;
using BraviLor.Native.Container;
using BraviLor.SDK.Archetypes.Core;
using BraviLor.SDK.Attributes;
using BraviLor.SDK.Server.Entities;
using BraviLor.SDK.Server.Events;
using BraviLor.SDK.Services;
using Microsoft.Extensions.Logging;

namespace OblivionMp.Quests.Serverside.Projection;

/// <summary>
/// Projects each quest instance onto the journals of its audience. A player tracks the world
/// quests and its own quests — but never another player's private ones, which is why the
/// journal ships per player rather than as one shared snapshot.
///
/// The projection is a full rebuild on a change signal: each signal only requests a rebuild
/// rather than doing its own work, so overlapping signals coalesce into one pass however many
/// land in a frame.
/// </summary>
[Service]
internal sealed partial class JournalProjection(
    IEntities entities,
    IServerEvents events,
    QuestCatalog quests,
    QuestInstanceNotifier notifier,
    ILogger logger) : IUpdatingService
{
    /// <summary>
    /// Subscribes the same three handlers that OnDisabled removes, so a disabled service stops
    /// receiving signals.
    /// </summary>
    private void OnEnabled()
    {
        events.OnPlayerConnected += OnPlayerConnectedHandler;
        events.OnPlayerJoinedArea += OnPlayerJoinedAreaHandler;
        notifier.OnChanged += RequestApply;
    }

    private void OnDisabled()
    {
        events.OnPlayerConnected -= OnPlayerConnectedHandler;
        events.OnPlayerJoinedArea -= OnPlayerJoinedAreaHandler;
        notifier.OnChanged -= RequestApply;
    }

    private void OnPlayerConnectedHandler(Player player, Guid braviLorId) => RequestApply();

    // A player entering an area gets its journal rewritten from the instances.
    private void OnPlayerJoinedAreaHandler(BraviLor.Api.Idents.PlayerId player, BraviLor.Api.Idents.AreaId area) => RequestApply();

    private void RequestApply() => _applyRequested = true;

    /// <summary>
    /// Starts true so the first update after construction builds every journal without waiting for
    /// a signal.
    /// </summary>
    private bool _applyRequested = true;

    partial void Update()
    {
        // Rebuilt at most once per frame: every signal raised since the last pass coalesces
        // into this one.
        if (!_applyRequested)
            return;
        // Cleared before the rebuild, so a request raised while this pass runs schedules the next
        // frame's pass instead of being lost.
        _applyRequested = false;

        // Built once per frame rather than once per player, as every entry copies its strings
        // into native storage.
        var projections = new List<Projection>();
        foreach (var instance in entities.Query<Archetypes.QuestInstance>())
        {
            // Instances with an unknown definition or missing stage text are left out of every
            // journal for this pass.
            if (BuildProjection(instance.Keep(), out var projection))
                projections.Add(projection);
        }

        var playerCount = 0;
        foreach (var player in entities.Query<Player>())
        {
            playerCount++;

            var journal = player.As<Journal>();
            foreach (var projection in projections)
            {
                // The audience check is made per player, so private quests reach only the players
                // their scope includes.
                if (!projection.Scope.Includes(player.PlayerId))
                    continue;
                TryUpsert(journal, in projection.Entry);
                // The compass targets ride the same audience as the entry they belong to. A
                // definition with no compass data writes nothing.
                foreach (var target in projection.CompassTargets)
                    TryUpsertCompassTarget(journal, in target);
            }
        }

        // Logged once per rebuild, not once per frame, because idle frames return early.
        logger.LogInformation("Applied {Projections} journal projection(s) to {Players} player(s)",
            projections.Count, playerCount);
    }

    private bool BuildProjection(Archetypes.QuestInstance instance, out Projection projection)
    {
        // The out value is assigned before any early return. On a false result, the caller
        // discards it.
        projection = new Projection();

        if (!quests.TryGet(instance.QuestId, out var definition))
            return false; // a record for a definition since removed or renamed

        if (!definition.TryGetStageText(instance.CurrentStage, out var text))
        {
            // Logged rather than thrown: a stage with no text is an authoring hole. Failing to
            // publish this one projection beats failing the whole update.
            logger.LogError("Quest '{Key}' has no journal text for stage {Stage}, skipping projection",
                definition.Key, instance.CurrentStage);
            return false;
        }

        projection.Scope = QuestInstanceAudience.ToAudience(instance);
        projection.Entry = new QuestEntry
        {
            QuestId = instance.QuestId,
            Name = new NativeString64(definition.Name, false),
            StageText = new NativeString256(text, false),
            CurrentStage = instance.CurrentStage,
            Phase = instance.Phase,
            Audience = instance.Audience
        };
        // Targets for every authored stage are included, not only the current one. Each carries
        // its own stage, so they are keyed by (quest, stage).
        projection.CompassTargets = BuildCompassTargets(instance.QuestId, definition);

        return true;
    }

    private static QuestCompassTarget[] BuildCompassTargets(uint questId, QuestDefinition definition)
    {
        if (definition.CompassTargets.Count == 0)
            return Array.Empty<QuestCompassTarget>();

        // The array is sized to the target count, and the loop fills every slot exactly once.
        var targets = new QuestCompassTarget[definition.CompassTargets.Count];
        var i = 0;
        foreach (var (stage, target) in definition.CompassTargets)
        {
            targets[i++] = new QuestCompassTarget
            {
                QuestId = questId,
                GateFlag = new NativeString64(target.GateFlag, false),
                RefId = target.RefId,
                GateAtLeast = target.GateAtLeast,
                Stage = stage
            };
        }

        return targets;
    }

    /// <summary>
    /// Adds the target, or replaces the one already held for its (quest, stage). The journal holds
    /// exactly one target per stage, so a changed target replaces the row rather than appending
    /// one that would contradict the last.
    /// </summary>
    private static void TryUpsertCompassTarget(Journal journal, in QuestCompassTarget target)
    {
        // Each call is a linear scan, so a pass costs roughly projections × targets × existing
        // rows for each player.
        for (var i = 0; i < journal.CompassTargetsCount; i++)
        {
            var existing = journal.GetCompassTargets(i);
            if (existing.QuestId == target.QuestId && existing.Stage == target.Stage)
            {
                // Gate flags are compared by their string content. An identical target returns
                // here without writing anything.
                if (existing.RefId == target.RefId
                    && existing.GateAtLeast.Equals(target.GateAtLeast)
                    && existing.GateFlag.ToString() == target.GateFlag.ToString())
                    return;

                journal.SetCompassTargets(i, target);
                return;
            }
        }

        journal.AddCompassTargets(target);
    }

    /// <summary>
    /// Adds the entry, or replaces the one already held for its quest. The journal holds one entry
    /// per quest: advancing a quest must replace its row rather than append a second one.
    /// </summary>
    private static void TryUpsert(Journal journal, in QuestEntry entry)
    {
        for (var i = 0; i < journal.QuestsCount; i++)
        {
            var existing = journal.GetQuests(i);
            if (existing.QuestId == entry.QuestId)
            {
                // A pass that changed neither stage nor phase leaves the journal untouched.
                if (existing.CurrentStage == entry.CurrentStage && existing.Phase == entry.Phase)
                    return;

                journal.SetQuests(i, entry);
                return;
            }
        }

        journal.AddQuests(entry);
    }

    private sealed class Projection
    {
        public Audience Scope;
        public QuestEntry Entry;
        public QuestCompassTarget[] CompassTargets = Array.Empty<QuestCompassTarget>();
    }
}
