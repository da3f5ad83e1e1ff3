/*
 * Spawns and clears the creatures of placed spawners. Spawn rolls the spawner's leveled list once,
 * at the session level shifted by the spawner's level offset. It creates one Npc for each unit of
 * each rolled creature at the spawner's position and rotation, then marks the spawner Spawned and
 * records the level used. Each Npc gets a fresh server ref id and carries its spawner's RefId,
 * which is how Reset finds it. Reset deletes every Npc tied to the given spawners and sets those
 * spawners back to Unspawned.
 */
using System.Numerics;
using Microsoft.Extensions.Logging;
using OblivionMP.SDK.Common.Archetypes;
using OblivionMP.SDK.Common.Archetypes.Mixins;
using OblivionMP.SDK.Serverside.Archetypes;
using OblivionMP.SDK.Serverside.Items;
using BraviLor.Api.Idents;
using BraviLor.Relay.Common.Oblivion;
using BraviLor.Relay.Common.Oblivion.ECS.Values;
using BraviLor.SDK.Archetypes.Core;
using BraviLor.SDK.Server.Entities;

namespace OblivionMP.SDK.Serverside.Spawners;

/// <summary>Removes the old creatures and spawns a placed spawner's leveled list rolled at the session level.</summary>
internal sealed class SpawnerRoll(IEntities entities, ServerRefIds serverRefIds, LeveledListRoll roll, NpcInventoryRoll npcInventoryRoll, ILogger logger)
{
    /// <summary>One list is rolled per spawner.</summary>
    private const int SpawnedListCount = 1;

    public void Spawn(Spawner spawner, Cell cell, PlayerId master, ushort sessionLevel)
    {
        FormId listId = spawner.BaseId.FormId;

        // The engine levels each spawned creature from the session's character level and its own level offset.
        ushort level = (ushort)int.Max(1, sessionLevel + spawner.LevelOffset);

        // The level passed here is at least 1: session level 3 with offset -5 gives 1 rather than
        // -2.
        LeveledListRollResult rolled = roll.Roll(listId, level, SpawnedListCount);

        foreach (FormId missing in rolled.MissingLists)
        {
            logger.LogError("Spawner {SpawnerId} in {Cell}: leveled list {ListId:X8} is unknown, its creatures are not spawned until the next reset.", spawner.RefId, cell.FullCellId, missing.Value);
        }

        int spawned = 0;
        // Only creatures are spawned; items in the roll result are not used here.
        foreach (RolledCreature creature in rolled.Creatures)
        {
            for (int n = 0; n < creature.Count; n++)
            {
                CreateCreature(cell, master, spawner.RefId, creature.Form, spawner.Position, spawner.Rotation, level);
                spawned++;
            }
        }

        spawner.State = SpawnState.Spawned;
        spawner.Level = level;

        logger.LogDebug("Spawner {SpawnerId} in {Cell} spawned {Count} creatures from list {ListId:X8} rolled at level {RolledLevel} (session {SessionLevel}) for {Master}", spawner.RefId, cell.FullCellId, spawned, listId.Value, level, sessionLevel, master);
    }

    public void Reset(IReadOnlyList<Spawner> spawners)
    {
        // A set of the spawners' RefIds gives one lookup per queried Npc.
        HashSet<uint> spawnerRefIds = [];
        foreach (Spawner spawner in spawners) spawnerRefIds.Add(spawner.RefId);

        List<Npc> previouslySpawned = [];
        // Matches are collected first and deleted in a separate loop, so no entity is deleted
        // while the query is being enumerated.
        foreach (Npc npc in entities.Query<Npc>())
        {
            if (spawnerRefIds.Contains(npc.SpawnerRefId))
                previouslySpawned.Add(npc.Keep());
        }

        foreach (Npc npc in previouslySpawned)
        {
            Npc current = npc;
            // Delete takes its argument by ref, and a foreach variable can't be passed by ref,
            // hence the local copy.
            entities.Delete(ref current);
        }

        foreach (Spawner spawner in spawners)
        {
            Spawner current = spawner;
            current.State = SpawnState.Unspawned;
        }
    }

    private void CreateCreature(Cell scope, PlayerId owner, uint spawnerRefId, FormId baseId, Vector3 position, float rotation, ushort level)
    {
        Npc npc = entities.Create<Npc>(scope, owner);

        npc.RefId = serverRefIds.Next();
        // This link to the spawner is what Reset matches on when it clears old creatures.
        npc.SpawnerRefId = spawnerRefId;
        npc.BaseId = baseId;
        npc.Position = position;
        npc.Rotation = rotation;
        npc.Level = level;

        // The creature rolls its own gear at the level it spawns at.
        npcInventoryRoll.Roll(baseId, level, npc.As<Equipment>());
    }
}
