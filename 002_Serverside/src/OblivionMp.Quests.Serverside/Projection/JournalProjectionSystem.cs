/*
 * Keeps each player's replicated journal in step with the quest instances whose audience covers
 * that player. Connection, area-join and quest-change events set a flag. The next update clears it
 * and builds a projection per instance from its catalog definition: the entry for the current
 * stage plus the definition's compass targets. It then applies each projection to every player
 * whose scope it includes. Entries are keyed by quest id and compass targets by quest id and
 * stage; each is added, overwritten when it differs, or left alone, and the journal is marked only
 * when something was written.
 */
using System;
using System.Collections.Generic;
using Microsoft.Extensions.Logging;
using OblivionMp.Quests.Serverside.Authoring;
using OblivionMp.Quests.Serverside.State;
using OblivionMp.Sdk.Serverside;
using Ixdetro.Native.Container;
using BraviLor.Api.Idents;
using BraviLor.Api.Multiplayer.ECS.Components;
using BraviLor.Relay.Common.Oblivion.ECS.Components;
using BraviLor.Relay.Common.Oblivion.ECS.Values;
using BraviLor.Relay.Server.Sdk.Ecs;
using BraviLor.Relay.Server.Sdk.Ecs.Systems;
using BraviLor.Relay.Server.Sdk.Events;

namespace OblivionMp.Quests.Serverside.Projection;

/// <summary>
/// Projects quest state into each player's journal component. Runs after quest state.
/// </summary>
internal class JournalProjectionSystem : ModSystemBase
{
    private readonly EcsApi _ecs;
    private readonly QuestCatalog _quests;
    private readonly ILogger _logger;
    /// <summary>
    /// True at construction so the first update fills journals without waiting for an event.
    /// </summary>
    private bool _applyRequested = true;

    public JournalProjectionSystem(EcsApi ecs, QuestCatalog quests,
        QuestInstanceNotifier notifier, ServerEventsApi events, ILogger logger)
    {
        _ecs = ecs;
        _quests = quests;
        _logger = logger;

        events.OnPlayerConnected += (id, unit) => _applyRequested = true;
        events.OnPlayerJoinedArea += (id, area) => _applyRequested = true;
        notifier.OnChanged += () => _applyRequested = true;
    }

    protected override void OnUpdate(UpdateTick tick)
    {
        if (!_applyRequested)
        {
            return;
        }

        // Reset before the work, so events raised during this pass trigger another pass on a later
        // update.
        _applyRequested = false;

        var projections = new List<Projection>();
        _ecs.Query((ref QuestInstanceComponent instance) =>
        {
            if (BuildProjection(instance, out var projection))
            {
                projections.Add(projection);
            }
        });

        var players = 0;
        _ecs.Query((ref PlayerScopeComponent scope, ref JournalComponent journal) =>
        {
            players++;
            foreach (var projection in projections)
            {
                if (!projection.Scope.Includes(scope.GetIndexedValue()))
                {
                    continue;
                }

                // The entry is upserted first and its result seeds changed, so the journal is
                // marked if either the entry or any compass target was written.
                var changed = TryUpsert(ref journal, projection.Entry);
                foreach (var target in projection.CompassTargets)
                {
                    changed |= TryUpsertCompassTarget(ref journal, target);
                }

                if (changed)
                {
                    journal.MarkChangedFromApi();
                }
            }
        });

        _logger.LogInformation("Applied {Projections} journal projection(s) to {Players} player(s)",
            projections.Count, players);
    }

    private sealed class Projection
    {
        public Audience Scope;
        public QuestEntry Entry;
        public QuestCompassTarget[] CompassTargets = Array.Empty<QuestCompassTarget>();
    }

    private bool BuildProjection(in QuestInstanceComponent instance, out Projection projection)
    {
        projection = new Projection();
        if (!_quests.TryGet(instance.QuestId, out var definition))
        {
            return false;
        }

        // An instance whose current stage has no journal text is skipped entirely, and the error
        // is logged again on every pass. Neither its entry nor its compass targets reach players.
        if (!definition.TryGetStageText(instance.CurrentStage, out var text))
        {
            _logger.LogError("Quest '{Key}' has no journal text for stage {Stage}, skipping projection",
                definition.Key, instance.CurrentStage);
            return false;
        }

        projection.Scope = instance.ToAudience();
        projection.Entry = new QuestEntry
        {
            QuestId = instance.QuestId,
            Name = new NativeString64(definition.Name),
            StageText = new NativeString256(text),
            CurrentStage = instance.CurrentStage,
            Phase = instance.Phase,
            Audience = instance.Audience
        };
        // Targets for every stage in the definition are attached, not only the current stage. Each
        // keeps its own Stage, so they stay separate entries in the journal.
        projection.CompassTargets = BuildCompassTargets(instance.QuestId, definition);
        return true;
    }

    private static QuestCompassTarget[] BuildCompassTargets(uint questId, QuestDefinition definition)
    {
        if (definition.CompassTargets.Count == 0)
        {
            return Array.Empty<QuestCompassTarget>();
        }

        // Sized from Count and filled in enumeration order. Each pair supplies a stage, so targets
        // authored at stages 10 and 20 give two elements with Stage 10 and Stage 20.
        var compassTargets = new QuestCompassTarget[definition.CompassTargets.Count];
        var index = 0;
        foreach (var (stage, target) in definition.CompassTargets)
        {
            compassTargets[index++] = new QuestCompassTarget
            {
                QuestId = questId,
                GateFlag = new NativeString64(target.GateFlag),
                RefId = target.RefId,
                GateAtLeast = target.GateAtLeast,
                Stage = stage
            };
        }

        return compassTargets;
    }

    private static bool TryUpsertCompassTarget(ref JournalComponent journal, in QuestCompassTarget target)
    {
        for (var i = 0; i < journal.CompassTargetsCount; i++)
        {
            var existing = journal.GetCompassTargets(i);
            // A target is identified by quest id plus stage; a different RefId for the same pair
            // replaces the stored target instead of adding a second one.
            if (existing.QuestId != target.QuestId || existing.Stage != target.Stage)
            {
                continue;
            }

            // Only RefId, GateAtLeast and the gate flag text are compared, the flag through
            // ToString because it is a native string.
            if (existing.RefId == target.RefId
                && existing.GateAtLeast.Equals(target.GateAtLeast)
                && existing.GateFlag.ToString() == target.GateFlag.ToString())
            {
                return false;
            }

            journal.SetCompassTargets(i, target);
            return true;
        }

        journal.AddCompassTargets(target);
        return true;
    }

    private static bool TryUpsert(ref JournalComponent journal, in QuestEntry entry)
    {
        for (var i = 0; i < journal.QuestsCount; i++)
        {
            var existing = journal.GetQuests(i);
            if (existing.QuestId != entry.QuestId)
            {
                continue;
            }

            // Only stage and phase decide whether the stored entry is current; a new name, text or
            // audience at the same stage and phase is not written.
            if (existing.CurrentStage == entry.CurrentStage && existing.Phase == entry.Phase)
            {
                return false;
            }

            journal.SetQuests(i, entry);
            return true;
        }

        // No entry for this quest exists yet, so it is appended.
        journal.AddQuests(entry);
        return true;
    }
}
