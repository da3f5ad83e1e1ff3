using Microsoft.Extensions.Logging;
using OblivionMP.SDK.Serverside.Archetypes;
using BraviLor.Relay.Common.Oblivion;
using BraviLor.Relay.Common.Oblivion.ECS.Values;
using BraviLor.SDK.Archetypes.Core;
using BraviLor.SDK.Server.Entities;

namespace OblivionMp.SnapshotLoader.Serverside;

/// <summary>
/// Creates the server's template of a seeded leveled item list, and of the lists nested in its entries, once each.
/// </summary>
internal static class LeveledListSeeding
{
    /// <summary>
    /// Creates the list with <paramref name="listId" /> unless it exists, then the lists nested in it.
    /// </summary>
    public static void Ensure(
        WorldSnapshot snapshot,
        IEntities entities,
        ILogger logger,
        uint listId
    )
    {
        foreach (LeveledListTemplate template in entities.Query<LeveledListTemplate>())
        {
            if ((uint)template.Id == listId)
            {
                return;
            }
        }

        if (!snapshot.TryGetLeveledItemList(listId, out LeveledItemRecord record))
        {
            logger.LogError(
                "Leveled item list {ListId:X8} is not in the seed, containers rolling it get nothing from it",
                listId
            );
            return;
        }

        LeveledListTemplate list = entities.Create<LeveledListTemplate>();
        list.Id = new FormId(record.Id);
        list.ChanceNone = record.ChanceNone;
        list.CalcAllLevels = record.CalcAllLevels;
        list.CalcEachCount = record.CalcEachCount;
        foreach (LeveledItemEntryRecord entry in record.Entries)
        {
            if (entry.Kind is not { } kind)
            {
                logger.LogError(
                    "Leveled item list {ListId:X8}: entry {ItemId:X8} has no kind in the seed, it is left out",
                    listId,
                    entry.ItemId
                );
                continue;
            }

            var item = new LeveledListItem(entry.Level, entry.Count, new FormId(entry.ItemId), kind);
            list.AddEntries(ref item);
        }

        // The nested lists follow once the whole list is created.
        foreach (LeveledItemEntryRecord entry in record.Entries)
        {
            if (entry.Kind is FormType.LeveledItem)
            {
                Ensure(snapshot, entities, logger, entry.ItemId);
            }
        }
    }
}
