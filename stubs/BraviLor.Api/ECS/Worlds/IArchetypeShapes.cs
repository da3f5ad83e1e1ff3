// Stand-in for BraviLor.Api.ECS.Worlds.IArchetypeShapes: the components an entity of an archetype carries, by the id
// the relay names the archetype with.
using BraviLor.Api.Idents;

namespace BraviLor.Api.ECS.Worlds;

public interface IArchetypeShapes
{
    bool TryGetComponents(ArchetypeId archetype, out IReadOnlyCollection<Type> components);
}
