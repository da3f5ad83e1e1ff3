/*
 * Keeps each player's dialogue in step with the quest instances whose audience includes them.
 * Quest changes, player connections and area joins only raise a flag. The next enabled update
 * clears it and does all the work in one pass. That pass builds one projection per instance from
 * its catalog quest, then visits every player and adds the topics and responses of each projection
 * whose scope includes them. Entries the player's dialogue already holds are skipped, so repeated
 * passes add nothing twice.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Microsoft.Extensions.Logging;
using OblivionMp.Quests.Serverside.Archetypes;
using OblivionMp.Quests.Serverside.Authoring;
using OblivionMp.Quests.Serverside.State;
using OblivionMP.SDK.Common.Archetypes;
using OblivionMP.SDK.Common.Archetypes.Mixins;
using OblivionMP.SDK.Serverside;
using BraviLor.Api.Idents;
using BraviLor.Native.Container;
using BraviLor.Relay.Common.Oblivion.ECS.Values;
using BraviLor.SDK.Attributes;
using BraviLor.SDK.Server.Entities;
using BraviLor.SDK.Server.Events;
using BraviLor.SDK.Services;
using Player = BraviLor.SDK.Archetypes.Core.Player;

namespace OblivionMp.Quests.Serverside.Projection;

/// <summary>
/// Projects the dialogue topics and responses of every quest instance onto
/// the dialogue of each player inside that instance's audience. Topics and
/// responses a player already has are not added again.
/// </summary>
[Service]
internal sealed class DialogueProjection : IUpdatingService, IService, IStartedService
{
    private IEntities
        _entities;

    private IServerEvents
        _events;

    private QuestCatalog
        _quests;

    private QuestInstanceNotifier
        _notifier;

    private ILogger
        _logger;

    /// <summary>
    /// Set when a quest instance changes, a player connects or a player
    /// joins an area. It starts true so the first update applies every
    /// instance that already exists.
    /// </summary>
    private bool
        _applyRequested;

    /// <summary>
    /// Holds the enabled state. Enabled reads it, and the host drives changes to it through
    /// Switched.
    /// </summary>
    private readonly ServiceSwitch
        _switch;

    /// <summary>
    /// Stops a second Start call from subscribing the handlers again.
    /// </summary>
    private bool
        _started;


    public DialogueProjection(IEntities entities, IServerEvents events, QuestCatalog quests, QuestInstanceNotifier notifier,
        ILogger logger)
    {
        _entities = entities;
        _events = events;
        _quests = quests;
        _notifier = notifier;
        _logger = logger;

        _applyRequested = true;
        _switch = new ServiceSwitch();
    }


    public bool Enabled => _switch.On;

    ServiceSwitch IService.Switch => _switch;

    private UpdateTime Time { get; set; }


    /// <summary>
    /// Subscribes when switched on and unsubscribes when switched off, so no apply is requested
    /// while disabled.
    /// </summary>
    void IService.Switched(bool enabled)
    {
        if (enabled)
        {
            OnEnabled();
            return;
        }

        OnDisabled();
    }

    /// <summary>
    /// The time is stored before Update runs, but Update never reads it.
    /// </summary>
    void IUpdatingService.Update(in UpdateTime time)
    {
        if (!Enabled)
            return;


        Time = time;
        Update();
    }

    /// <summary>
    /// Handlers are subscribed here only if the service is already enabled when started.
    /// </summary>
    void IStartedService.Start()
    {
        if (_started)
            return;


        _started = true;

        if (Enabled)
            OnEnabled();
    }


    /// <summary>
    /// Each handler only sets the flag, so a burst of events before one update costs a single pass.
    /// </summary>
    private void OnEnabled()
    {
        _events.OnPlayerConnected += OnPlayerConnectedHandler;
        _events.OnPlayerJoinedArea += OnPlayerJoinedAreaHandler;
        _notifier.OnChanged += RequestApply;
    }

    private void OnDisabled()
    {
        _events.OnPlayerConnected -= OnPlayerConnectedHandler;
        _events.OnPlayerJoinedArea -= OnPlayerJoinedAreaHandler;
        _notifier.OnChanged -= RequestApply;
    }


    private void OnPlayerConnectedHandler(Player player, Guid braviLorId)
    {
        RequestApply();
    }

    private void OnPlayerJoinedAreaHandler(PlayerId player, AreaId area)
    {
        RequestApply();
    }


    private void RequestApply()
    {
        _applyRequested = true;
    }


    /// <summary>
    /// The flag is cleared before the work, so a request raised during the pass is kept for the
    /// next update.
    /// </summary>
    private void Update()
    {
        if (!_applyRequested)
            return;


        _applyRequested = false;


        // One projection per quest instance; the same dialog is pushed
        // to every player whose identity falls inside each scope.
        var projections = new List<Projection>();


        using (var instances = QuestInstanceChunkQuery.GetEnumerator(_entities.Query<QuestInstance>()))
        {
            while (instances.MoveNext())
            {
                if (BuildProjection(instances.Current.Keep(), out var projection))
                    projections.Add(projection);
            }
        }


        int playerCount = 0;


        // Every player is visited even if no projection matches them, so the logged count is all
        // players.
        foreach (Player player in _entities.Query<Player>())
        {
            playerCount++;


            Dialogue dialogue = player.As<Dialogue>();


            foreach (var projection in projections)
            {
                // A player outside an instance's audience gets nothing from that instance.
                if (!projection.Scope.Includes(player.PlayerId))
                    continue;


                foreach (var topic in projection.Topics)
                    TryAddTopic(dialogue, in topic);


                foreach (var response in projection.Responses)
                    TryAddResponse(dialogue, in response);
            }
        }


        _logger.LogInformation("Applied {Projections} dialogue projection(s) to {Players} player(s)", projections.Count, playerCount);
    }

    /// <summary>
    /// Scope is set before the catalog lookup. An unknown QuestId returns false, and the caller
    /// drops the projection.
    /// </summary>
    private bool BuildProjection(QuestInstance instance, out Projection projection)
    {
        projection = new Projection
        {
            Scope = instance.ToAudience()
        };


        if (!_quests.TryGet(instance.QuestId, out var quest))
            return false;


        var topics = new List<DialogueTopic>();
        var responses = new List<DialogueResponse>();


        // Each response keeps its topic's TopicId, which ties it to the topic in the player's
        // dialogue.
        foreach (var topic in quest.Topics)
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


            foreach (var line in topic.Lines)
                responses.Add(new DialogueResponse { TopicId = topic.TopicId, Text = new NativeString256(line) });
        }


        projection.Topics = topics.ToArray();
        projection.Responses = responses.ToArray();


        // Responses come only from topic lines, so no topics means nothing to project. For
        // example, with instances of 3 and 0 topics, only one projection is kept.
        return projection.Topics.Length > 0;
    }


    /// <summary>
    /// Matching is on TopicId alone by a linear scan. A topic already present keeps its old name,
    /// speaker and stage window.
    /// </summary>
    private static void TryAddTopic(Dialogue dialogue, in DialogueTopic topic)
    {
        for (int i = 0; i < dialogue.TopicsCount; i++)
        {
            if (dialogue.GetTopics(i).TopicId == topic.TopicId)
                return;
        }


        dialogue.AddTopics(in topic);
    }

    /// <summary>
    /// A response counts as a duplicate only when both its TopicId and its text match. The same
    /// line under two topics is added twice.
    /// </summary>
    private static void TryAddResponse(Dialogue dialogue, in DialogueResponse response)
    {
        for (int i = 0; i < dialogue.ResponsesCount; i++)
        {
            var existing = dialogue.GetResponses(i);

            if (existing.TopicId == response.TopicId && existing.Text.ToString() == response.Text.ToString())
                return;
        }


        dialogue.AddResponses(in response);
    }



    /// <summary>
    /// Holds what one pass pushes for one instance. The arrays start empty rather than null.
    /// </summary>
    private sealed class Projection
    {
        public Audience Scope;
        public DialogueTopic[] Topics = Array.Empty<DialogueTopic>();
        public DialogueResponse[] Responses = Array.Empty<DialogueResponse>();
    }


    [EditorBrowsable(EditorBrowsableState.Never)]
    internal static class Registration
    {
        private static bool _registered;


        /// <summary>
        /// Runs when the module loads. The flag makes repeated calls register only once.
        /// </summary>
        [ModuleInitializer]
        public static void Register()
        {
            if (_registered)
                return;


            _registered = true;

            ServiceRegistry.Register<DialogueProjection>(100, null, null);
        }
    }
}
