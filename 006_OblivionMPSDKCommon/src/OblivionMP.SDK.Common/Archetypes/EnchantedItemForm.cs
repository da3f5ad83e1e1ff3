#nullable enable
using global::BraviLor.SDK.Archetypes;
using global::BraviLor.SDK.Attributes;
using global::BraviLor.SDK.Entities;

namespace OblivionMP.SDK.Common.Archetypes;

[ExplicitComponent(typeof(global::BraviLor.Relay.Common.Oblivion.ECS.Components.EnchantedItemFormComponent))]
[ExplicitCollection(nameof(Effects))]
[Archetype(Replication = Replication.Network)]
public readonly partial struct EnchantedItemForm : IArchetype, IArchetypeQueryable
{
    
}
