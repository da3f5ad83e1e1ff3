// Stand-in for BraviLor.Api.ECS.Registry.ICellComponentRegistration: a mod's list of cell components.
namespace BraviLor.Api.ECS.Registry;

public interface ICellComponentRegistration
{
    void Register(ICellComponentRegistry registry);
}
