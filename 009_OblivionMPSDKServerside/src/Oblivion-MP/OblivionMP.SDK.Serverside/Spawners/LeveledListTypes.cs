using System.Collections.Generic;
using JetBrains.Annotations;
using OblivionMP.SDK.Common.Archetypes;
using BraviLor.Relay.Common.Oblivion;

namespace OblivionMP.SDK.Serverside.Spawners;

/// <summary>
///     The rule flags of a leveled list.
/// </summary>
internal readonly record struct LeveledListRules(byte ChanceNone, bool CalcAllLevels, bool CalcEachCount);

/// <summary>
///     One creature a leveled-list roll produced, with its count.
/// </summary>
[PublicAPI]
public readonly record struct RolledCreature(FormId Form, int Count);

/// <summary>
///     One item a leveled-list roll produced, with its count.
/// </summary>
[PublicAPI]
public readonly record struct RolledItem(FormId Form, int Count);

/// <summary>
///     The expanded members of a roll over one leveled list, with the lists it reached but has
///     no template for.
/// </summary>
[PublicAPI]
public sealed class LeveledListRollResult
{
    public List<RolledCreature> Creatures { get; } = [];

    public List<RolledItem> Items { get; } = [];

    public List<FormId> MissingLists { get; } = [];
}
