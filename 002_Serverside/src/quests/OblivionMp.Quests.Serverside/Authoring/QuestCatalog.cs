using System;
using System.Collections.Generic;

namespace OblivionMp.Quests.Serverside.Authoring;

/// <summary>
/// The set of quests this server plugin knows how to run.
/// </summary>
public sealed class QuestCatalog
{
    private readonly Dictionary<uint, QuestDefinition> _byId = new();

    /// <summary>
    /// Declares one quest, by key. The id is computed rather than assigned, so
    /// two plugins which agree on a key agree on the id.
    /// </summary>
    /// <param name="key">The stable authoring key, unique across all plugins.</param>
    /// <param name="name">The human name the client shows, at most 63 UTF8 bytes.</param>
    /// <returns>The builder for this quest.</returns>
    /// <exception cref="ArgumentException"><paramref name="name"/> is over the wire budget.</exception>
    /// <exception cref="InvalidOperationException">A quest with this key was already defined.</exception>
    public QuestBuilder Define(string key, string name)
    {
        // 63 UTF8 bytes: the size of the name field on the wire.
        if (System.Text.Encoding.UTF8.GetByteCount(name) > 63)
            throw new ArgumentException($"Quest '{key}' display name exceeds 63 UTF8 bytes.", nameof(name));

        var id = StableId(key);
        if (_byId.TryGetValue(id, out var existing))
            throw new InvalidOperationException($"Quest key '{key}' collides with '{existing.Key}' (both hash to 0x{id:X8}).");

        var definition = new QuestDefinition(id, key, name);
        _byId[id] = definition;
        return new QuestBuilder(definition);
    }

    /// <summary>Every registered quest.</summary>
    internal IEnumerable<QuestDefinition> All => _byId.Values;

    internal QuestDefinition Get(uint questId)
    {
        if (!_byId.TryGetValue(questId, out var definition))
            throw new KeyNotFoundException($"No quest definition registered for 0x{questId:X8}.");
        return definition;
    }

    internal bool TryGet(uint questId, out QuestDefinition definition)
        => _byId.TryGetValue(questId, out definition!);

    /// <summary>
    /// Stable 32-bit FNV-1a of the authoring key, so a key never changes meaning.
    /// </summary>
    internal static uint StableId(string key)
    {
        uint hash = 0x811C9DC5u;
        foreach (char c in key)
        {
            hash ^= c;
            hash *= 0x01000193u;
        }
        return hash;
    }
}
