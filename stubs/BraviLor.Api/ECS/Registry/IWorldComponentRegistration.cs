// Stand-in for BraviLor.Api.ECS.Registry.IWorldComponentRegistration: a mod's list of world components.
namespace BraviLor.Api.ECS.Registry;

public interface IWorldComponentRegistration
{
    void Register(IWorldComponentRegistry registry);
}
