// Stand-in for BraviLor.Api.ECS.Worlds.IArchetypeRegistration: a step the archetype registry runs on the archetypes it
// registers.
namespace BraviLor.Api.ECS.Worlds;

public interface IArchetypeRegistration
{
}
