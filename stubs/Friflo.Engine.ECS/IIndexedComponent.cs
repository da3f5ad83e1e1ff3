// Stand-in for Friflo.Engine.ECS.IIndexedComponent<TValue>: a component whose value is indexed for lookups.
namespace Friflo.Engine.ECS;

public interface IIndexedComponent<out TValue> : IComponent
{
    TValue GetIndexedValue();
}
