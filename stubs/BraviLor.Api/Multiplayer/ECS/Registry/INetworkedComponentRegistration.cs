// Stand-in for BraviLor.Api.Multiplayer.ECS.Registry.INetworkedComponentRegistration: a mod's list of networked
// components.
namespace BraviLor.Api.Multiplayer.ECS.Registry;

public interface INetworkedComponentRegistration
{
    void Register(INetworkedComponentRegistry registry);
}
