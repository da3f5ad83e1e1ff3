using System.Collections.Generic;
using Microsoft.Extensions.Logging;
using OblivionMp.Quests.Serverside.Archetypes;
using BraviLor.Api.Idents;
using BraviLor.Native.Container;
using BraviLor.Relay.Common.Oblivion.ECS.Values;
using BraviLor.SDK.Server.Entities;

namespace OblivionMp.Quests.Serverside.State;

internal sealed partial class QuestState
{
    private IEntities _entities;ILogger _logger;

    public QuestState(IEntities entities, ILogger logger)
    {
        _entities = entities;
        _logger = logger;
    }


    /// <summary>
    /// A world quest stores the default PlayerId as its AudiencePlayer.
    /// </summary>
    public QuestInstance StartForWorld(uint questId, byte stage) => Start(questId, stage, AudienceKind.World, default);

    public QuestInstance StartForPlayer(uint questId, byte stage, PlayerId player) => Start(questId, stage, AudienceKind.Player, player);

    /// <summary>
    /// A quest-local variable, read off the instance's own scoped store.
    /// An unset variable reads as 0.
    /// </summary>
    public int GetVar(QuestInstance instance, string name)
    {
        // An unset variable and one set to 0 read the same.
        if (!TryFindVar(instance, name, out var found))
            return 0;


        return found.Value;
    }

    /// <summary>
    /// Sets a quest-local variable on the instance, creating it when it
    /// does not exist yet.
    /// </summary>
    public void SetVar(QuestInstance instance, string name, int value)
    {
        if (TryFindVar(instance, name, out var found))
        {
            found.Value = value;
            return;
        }


        // The variable is created in the instance's scope, which is what lets the InScope queries
        // here find it.
        var created = _entities.Create<QuestVar>(instance);

        created.Name  = new NativeString64(name);
        created.Value = value;
    }

    /// <summary>
    /// Snapshot of the instance's variables, keyed by name.
    /// </summary>
    public IReadOnlyDictionary<string, int> GetAllVars(QuestInstance instance)
    {
        var vars = new Dictionary<string, int>();


        // If two variables share a name, the one enumerated last wins.
        foreach (var questVar in _entities.Query<QuestVar>().InScope(instance))
            vars[questVar.Name.ToString()] = questVar.Value;


        return vars;
    }

    /// <summary>
    /// Deletes all of the instance's variables, so a restarted quest begins
    /// from nothing.
    /// </summary>
    public void ClearVars(QuestInstance instance)
    {
        // Variables are collected first so the scoped query is not enumerated while its entities
        // are being deleted.
        var vars = new List<QuestVar>();


        foreach (var questVar in _entities.Query<QuestVar>().InScope(instance))
            vars.Add(questVar);


        foreach (var questVar in vars)
        {
            var entity = questVar;

            // A failed delete is logged and the remaining variables are still deleted.
            if (!_entities.Delete(ref entity))
                _logger.LogError("Failed to delete a var of quest instance {Instance}", instance);
        }
    }

    public void Delete(QuestInstance instance)
    {
        if (!_entities.Delete(ref instance))
            _logger.LogError("Failed to delete quest instance {Instance}", instance);
    }


    private QuestInstance Start(uint questId, byte stage, AudienceKind audience, PlayerId player)
    {
        // Every new instance starts in the Active phase at the given stage.
        var instance = _entities.Create<QuestInstance>();

        instance.QuestId = questId;
        instance.CurrentStage = stage;
        instance.Phase = QuestPhase.Active;
        instance.Audience = audience;
        instance.AudiencePlayer = player;

        return instance;
    }
}
