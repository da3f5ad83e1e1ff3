// Stand-in for BraviLor.Api.ECS.Registry.IAreaComponentRegistration: a mod's list of area components.
namespace BraviLor.Api.ECS.Registry;

public interface IAreaComponentRegistration
{
    void Register(IAreaComponentRegistry registry);
}
