// Stand-in for BraviLor.Api.ECS.Worlds.IArchetypeRegistry: the archetypes mods register with the host.
namespace BraviLor.Api.ECS.Worlds;

public interface IArchetypeRegistry
{
}
