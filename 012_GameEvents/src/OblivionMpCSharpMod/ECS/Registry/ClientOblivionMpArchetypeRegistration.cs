/*
 * Names the four OblivionMP archetypes the client tells apart, each by an ArchetypeId made from a
 * string, and lists them as name and id pairs for IArchetypeRegistration.
 */
using BraviLor.Api.ECS.Worlds;
using BraviLor.Api.Idents;

namespace OblivionMpCSharpMod.ECS.Registry;

/// <summary>The OblivionMP archetypes the client tells apart, by the ids the relay names them with.</summary>
internal sealed class ClientOblivionMpArchetypeRegistration : IArchetypeRegistration
{
    public ArchetypeId MainCharacterArchetype { get; } = ArchetypeId.Of("MainCharacter");

    public ArchetypeId AlchemyFormEntityArchetype { get; } = ArchetypeId.Of("AlchemyForm");

    public ArchetypeId SpellFormEntityArchetype { get; } = ArchetypeId.Of("SpellForm");

    public ArchetypeId EnchantedItemFormEntityArchetype { get; } = ArchetypeId.Of("EnchantedItemForm");

    /// <summary>
    /// Each pair's name is the string its id was made from. A new archetype needs both its property
    /// and an entry here, and this list is built anew on every read.
    /// </summary>
    public IEnumerable<(string Name, ArchetypeId Id)> All =>
    [
        ("MainCharacter", MainCharacterArchetype),
        ("AlchemyForm", AlchemyFormEntityArchetype),
        ("SpellForm", SpellFormEntityArchetype),
        ("EnchantedItemForm", EnchantedItemFormEntityArchetype),
    ];
}
