// Stand-in for BraviLor.Api.ECS.Registry.INativeComponentRegistration: a mod's list of native components.
namespace BraviLor.Api.ECS.Registry;

public interface INativeComponentRegistration
{
    void Register(INativeComponentRegistry registry);
}
