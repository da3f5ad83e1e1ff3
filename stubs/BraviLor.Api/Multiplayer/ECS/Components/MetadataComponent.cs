// Stand-in for BraviLor.Api.Multiplayer.ECS.Components.MetadataComponent: the header every networked entity carries,
// naming its logical owner and, on a client, the archetype it was replicated as.
using BraviLor.Api.Idents;
using BraviLor.Api.Multiplayer.ECS.Values;
using Friflo.Engine.ECS;

namespace BraviLor.Api.Multiplayer.ECS.Components;

public struct MetadataComponent : IComponent
{
    public PlayerId Owner;

    /// <summary>The relay-wide number of the entity.</summary>
    public NetworkId NetId;

    public ArchetypeId Archetype;
}
