/*
 * Copies quest-authored dialogue into each player's replicated dialogue component. This happens
 * after a player connects, a player joins an area, or quest instances change. Those events only
 * raise a flag. The next update clears it, builds one projection per quest instance whose quest is
 * in the catalog and has at least one topic, and then walks every player that has a scope and a
 * dialogue component. For each projection whose audience includes the player's scope, missing
 * topics and responses are appended and the component is marked changed. Nothing is ever removed,
 * so topics added in earlier passes stay on the player.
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
/// Projects quest state into replicated dialogue topics. Runs after quest state.
/// </summary>
internal class DialogueProjectionSystem : ModSystemBase
{
    private readonly EcsApi _ecs;
    private readonly QuestCatalog _quests;
    private readonly ILogger _logger;
    /// <summary>
    /// Starts true so the first update after construction runs one pass before any event has fired.
    /// </summary>
    private bool _applyRequested = true;

    public DialogueProjectionSystem(EcsApi ecs, QuestCatalog quests,
        QuestInstanceNotifier notifier, ServerEventsApi events, ILogger logger)
    {
        _ecs = ecs;
        _quests = quests;
        _logger = logger;

        // Handlers only set the flag and the work waits for OnUpdate, so a burst of events before
        // one update costs a single pass.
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

        // Cleared before the work, so an event raised during this pass requests another pass on a
        // later update.
        _applyRequested = false;

        // Projections are built once per pass and shared by all players instead of being rebuilt
        // for each player.
        var projections = new List<Projection>();
        _ecs.Query((ref QuestInstanceComponent instance) =>
        {
            if (BuildProjection(instance, out var projection))
            {
                projections.Add(projection);
            }
        });

        var players = 0;
        _ecs.Query((ref PlayerScopeComponent scope, ref DialogueComponent dialogue) =>
        {
            // Counts every player with both components, including those that no projection
            // reaches; the count only feeds the log line.
            players++;
            foreach (var projection in projections)
            {
                if (!projection.Scope.Includes(scope.GetIndexedValue()))
                {
                    continue;
                }

                // Tracked per projection, so a player covered by several projections can be marked
                // changed more than once in one pass.
                var changed = false;
                foreach (var topic in projection.Topics)
                {
                    changed |= TryAddTopic(ref dialogue, topic);
                }

                foreach (var response in projection.Responses)
                {
                    changed |= TryAddResponse(ref dialogue, response);
                }

                if (changed)
                {
                    dialogue.MarkChangedFromApi();
                }
            }
        });

        _logger.LogInformation("Applied {Projections} dialogue projection(s) to {Players} player(s)",
            projections.Count, players);
    }

    private bool BuildProjection(in QuestInstanceComponent instance, out Projection projection)
    {
        // Scope is filled before the catalog lookup, but a false return drops the projection, so
        // this only matters for successful builds.
        projection = new Projection { Scope = instance.ToAudience() };
        if (!_quests.TryGet(instance.QuestId, out var definition))
        {
            return false;
        }

        var topics = new List<DialogueTopic>();
        var responses = new List<DialogueResponse>();
        foreach (var topic in definition.Topics)
        {
            topics.Add(new DialogueTopic
            {
                TopicId = topic.TopicId,
                QuestId = topic.QuestId,
                Name = new NativeString64(topic.Name),
                SpeakerBaseId = topic.SpeakerBaseId,
                StageAtLeast = topic.Window.AtLeast,
                StageBelow = topic.Window.Below
            });
            // Each authored line becomes its own response tied to the topic's id, so a topic with
            // three lines yields three responses in line order.
            foreach (var line in topic.Lines)
            {
                responses.Add(new DialogueResponse
                {
                    TopicId = topic.TopicId,
                    Text = new NativeString256(line)
                });
            }
        }

        projection.Topics = topics.ToArray();
        projection.Responses = responses.ToArray();
        // An instance whose quest defines no topics yields false and is left out; its responses
        // array is empty in that case too.
        return projection.Topics.Length > 0;
    }

    private sealed class Projection
    {
        public Audience Scope;
        public DialogueTopic[] Topics = Array.Empty<DialogueTopic>();
        public DialogueResponse[] Responses = Array.Empty<DialogueResponse>();
    }

    /// <summary>
    /// Deduplicates by TopicId alone: if a topic with the same id is already present, its name,
    /// speaker and stage window are kept as they were.
    /// </summary>
    private static bool TryAddTopic(ref DialogueComponent dialogue, in DialogueTopic topic)
    {
        for (var i = 0; i < dialogue.TopicsCount; i++)
        {
            if (dialogue.GetTopics(i).TopicId == topic.TopicId)
            {
                return false;
            }
        }

        dialogue.AddTopics(topic);
        return true;
    }

    private static bool TryAddResponse(ref DialogueComponent dialogue, in DialogueResponse response)
    {
        for (var i = 0; i < dialogue.ResponsesCount; i++)
        {
            var existing = dialogue.GetResponses(i);
            // Responses carry no id of their own, so a duplicate is one with the same topic and
            // identical text; the native strings are compared through ToString.
            if (existing.TopicId == response.TopicId && existing.Text.ToString() == response.Text.ToString())
            {
                return false;
            }
        }

        dialogue.AddResponses(response);
        return true;
    }
}
