/*
 * Spawn rolls a spawner's leveled list once and creates an Npc in the cell for each creature it
 * yields, owned by the master player. Each Npc is tagged with the spawner's RefId and gets its
 * inventory rolled. Spawn then records the rolled level and marks the spawner Spawned. Reset later
 * finds Npcs by that tag, deletes them and marks the spawner Empty, so the two calls alternate on
 * the spawner's State.
 */
using System.Numerics;
using Microsoft.Extensions.Logging;
using OblivionMp.Sdk.Common.Archetypes;
using OblivionMp.Sdk.Common.Archetypes.Mixins;
using OblivionMp.Sdk.Serverside.Archetypes;
using OblivionMp.Sdk.Serverside.Items;
using BraviLor.Api.Idents;
using BraviLor.Relay.Common.Oblivion;
using BraviLor.Relay.Common.Oblivion.ECS.Values;
using BraviLor.SDK.Archetypes.Core;
using BraviLor.SDK.Entities;
using BraviLor.SDK.Server.Entities;

namespace OblivionMp.Sdk.Serverside.Spawners;

// Spawns a spawner's creatures from its leveled list, and puts them away on a reset.
internal sealed class SpawnerRoll
{
    /// <summary>
    /// The list is rolled once per spawn, but a rolled creature whose Count is above one still
    /// makes that many Npcs.
    /// </summary>
    private const int SpawnedListCount = 1;

    private readonly IEntities _entities;
    private readonly ServerRefIds _serverRefIds;
    private readonly LeveledListRoll _roll;
    private readonly NpcInventoryRoll _npcInventoryRoll;
    private readonly ILogger _logger;

    public SpawnerRoll(IEntities entities, ServerRefIds serverRefIds, LeveledListRoll roll,
        NpcInventoryRoll npcInventoryRoll, ILogger logger)
    {
        _entities = entities;
        _serverRefIds = serverRefIds;
        _roll = roll;
        _npcInventoryRoll = npcInventoryRoll;
        _logger = logger;
    }

    // Rolls the spawner's list at the spawner's own level offset and creates the creatures it rolls.
    public void Spawn(Spawner spawner, Cell cell, PlayerId master, ushort sessionLevel)
    {
        var listId = spawner.BaseId.FormId;
        // The sum is taken as int before the cast, so a session level of 3 and an offset of -5
        // give Math.Max(1, -2) = 1.
        var rolledLevel = (ushort)Math.Max(1, sessionLevel + spawner.LevelOffset);
        var result = _roll.Roll(listId, rolledLevel, SpawnedListCount);

        // An unknown list is only logged, and the spawn still ends as Spawned, possibly with no
        // creatures.
        foreach (var missingList in result.MissingLists)
            _logger.LogError("Spawner {SpawnerId} in {Cell}: leveled list {ListId:X8} is unknown, its creatures are not spawned until the next reset.",
                spawner.RefId, cell.FullCellId, missingList.Value);

        var count = 0;
        foreach (var creature in result.Creatures)
        {
            for (var i = 0; i < creature.Count; i++)
            {
                CreateCreature(cell, master, spawner.RefId, creature.Form, spawner.Position,
                    spawner.Rotation, rolledLevel);
                count++;
            }
        }

        // This is set even when no creature was created.
        spawner.State = SpawnState.Spawned;
        spawner.Level = rolledLevel;

        _logger.LogDebug("Spawner {SpawnerId} in {Cell} spawned {Count} creatures from list {ListId:X8} rolled at level {RolledLevel} (session {SessionLevel}) for {Master}",
            spawner.RefId, cell.FullCellId, count, listId.Value, rolledLevel, sessionLevel, master);
    }

    // Puts away the spawner's creatures so it can roll a fresh set.
    public void Reset(Spawner spawner)
    {
        // Matches are gathered before any deletion, so nothing is deleted while the query is being
        // walked.
        var created = new List<Npc>();
        foreach (var npc in _entities.Query<Npc>())
            if (npc.SpawnerRefId == spawner.RefId)
                created.Add(npc.Keep());

        foreach (var npc in created)
        {
            // A foreach variable is read-only in C#, so it is copied to a local that can be passed
            // by ref.
            var toDelete = npc;
            _entities.Delete(ref toDelete);
        }

        spawner.State = SpawnState.Empty;
    }

    // Creates one spawned creature and rolls its inventory.
    private void CreateCreature(Cell scope, PlayerId owner, uint spawnerRefId, FormId baseId,
        Vector3 position, float rotation, ushort level)
    {
        var npc = _entities.Create<Npc>(scope, owner);
        npc.RefId = _serverRefIds.Next();
        // This tag is how Reset finds this creature again.
        npc.SpawnerRefId = spawnerRefId;
        npc.BaseId = baseId;
        npc.Position = position;
        npc.Rotation = rotation;
        npc.Level = level;
        // The inventory rolls at the same level as the creature, into the Npc's Equipment view.
        _npcInventoryRoll.Roll(baseId, level, EntityHandle.Of(ref npc).As<Equipment>());
    }
}
