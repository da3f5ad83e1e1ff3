// Stand-in for Friflo.Engine.ECS.IComponent: the marker every ECS component struct carries.
namespace Friflo.Engine.ECS;

public interface IComponent
{
}
