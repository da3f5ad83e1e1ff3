// Stand-in for BraviLor.Api.ECS.Registry.IPlayerComponentRegistration: a mod's list of player components.
namespace BraviLor.Api.ECS.Registry;

public interface IPlayerComponentRegistration
{
    void Register(IPlayerComponentRegistry registry);
}
