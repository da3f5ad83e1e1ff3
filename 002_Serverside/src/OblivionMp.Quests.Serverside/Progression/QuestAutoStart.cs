using System;
using System.Collections.Generic;
using OblivionMp.Quests.Serverside.Archetypes;
using OblivionMp.Quests.Serverside.Authoring;
using OblivionMp.Quests.Serverside.State;
using OblivionMp.Quests.Serverside.World;
using BraviLor.Api.Idents;
using BraviLor.Relay.Common.Oblivion.ECS.Values;
using BraviLor.SDK.Archetypes.Core;
using BraviLor.SDK.Attributes;
using BraviLor.SDK.Server.Entities;
using BraviLor.SDK.Server.Events;
using BraviLor.SDK.Services;
using Microsoft.Extensions.Logging;

namespace OblivionMp.Quests.Serverside.Progression;

/// <summary>
/// Starts the quests whose eligibility came true without anyone starting them — any quest that
/// declared an <see cref="QuestDefinition.AutoStart"/> condition.
///
/// Evaluation is driven by the signals those conditions read — a player connecting, a world flag
/// changing, a quest instance changing — rather than by polling.
///
/// Every player whose quest has not started gets evaluated, not just the one that caused the
/// signal.
/// </summary>
[Service]
internal sealed partial class QuestAutoStart(
    IEntities entities,
    IServerEvents events,
    QuestCatalog quests,
    QuestState state,
    QuestInstanceNotifier notifier,
    WorldFlags worldFlags,
    ILogger logger)
{
    private void OnEnabled()
    {
        events.OnPlayerConnected += OnPlayerConnectedHandler;

        // A flag change or a quest instance change may have made a start condition true.
        worldFlags.OnChanged += Evaluate;
        notifier.OnChanged += Evaluate;
    }

    private void OnDisabled()
    {
        events.OnPlayerConnected -= OnPlayerConnectedHandler;
        worldFlags.OnChanged -= Evaluate;
        notifier.OnChanged -= Evaluate;
    }

    private void OnPlayerConnectedHandler(Player player, Guid braviLorId) => Evaluate();

    /// <summary>
    /// Loops until no rule still has work to do. Starting one quest can make another one's
    /// condition true.
    /// </summary>
    private void Evaluate()
    {
        while (StartEligibleQuests())
        {
        }
    }

    private bool StartEligibleQuests()
    {
        var players = new List<PlayerId>();
        foreach (var player in entities.Query<Player>())
            players.Add(player.PlayerId);

        // What has already been started, gathered once per pass rather than per candidate:
        // these are the same questions for every quest in the loop.
        var startedWorld = new HashSet<uint>();
        var startedPlayers = new HashSet<(PlayerId, uint)>();

        // Every player quest that has reached completed.
        var completed = new HashSet<(PlayerId, uint)>();

        foreach (var instance in entities.Query<Archetypes.QuestInstance>())
        {
            if (instance.Audience == AudienceKind.World)
            {
                startedWorld.Add(instance.QuestId);
                continue;
            }

            startedPlayers.Add((instance.AudiencePlayer, instance.QuestId));

            if (instance.Phase == QuestPhase.Completed)
                completed.Add((instance.AudiencePlayer, instance.QuestId));
        }

        var started = false;
        foreach (var definition in quests.All)
        {
            var rule = definition.AutoStartRule;
            if (rule is null)
                continue;

            started |= rule.Audience switch
            {
                AudienceKind.World => TryStartForWorld(definition, rule, startedWorld),
                AudienceKind.Player => TryStartForPlayers(definition, rule, players, startedPlayers, completed),

                // An unhandled audience should be loud rather than silently skipped.
                _ => throw new ArgumentOutOfRangeException(nameof(rule), rule.Audience, "Unhandled quest audience")
            };
        }

        return started;
    }

    private bool TryStartForWorld(QuestDefinition definition, QuestDefinition.AutoStart rule, HashSet<uint> startedWorld)
    {
        if (startedWorld.Contains(definition.QuestId))
            return false;

        if (!rule.WorldWhen(new QuestWorldContext(worldFlags)))
            return false;

        var instance = state.StartForWorld(definition.QuestId, rule.Stage);
        logger.LogInformation("Auto-started world quest '{Key}' as {Instance} at stage {Stage}",
            definition.Key, instance, rule.Stage);
        return true;
    }

    private bool TryStartForPlayers(QuestDefinition definition, QuestDefinition.AutoStart rule,
        List<PlayerId> players, HashSet<(PlayerId, uint)> startedPlayers,
        HashSet<(PlayerId, uint)> completed)
    {
        var started = false;

        foreach (var player in players)
        {
            if (startedPlayers.Contains((player, definition.QuestId)))
                continue;

            if (!rule.PlayerWhen(new QuestPlayerContext(player, completed, worldFlags)))
                continue;

            var instance = state.StartForPlayer(definition.QuestId, rule.Stage, player);
            logger.LogInformation("Auto-started quest '{Key}' as {Instance} at stage {Stage} for player {Player}",
                definition.Key, instance, rule.Stage, player);
            started = true;
        }

        return started;
    }
}
