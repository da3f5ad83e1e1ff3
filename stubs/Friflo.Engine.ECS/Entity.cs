// Stand-in for Friflo.Engine.ECS.Entity: a handle naming one entity of a store by its id.
namespace Friflo.Engine.ECS;

public readonly struct Entity
{
    public Entity(int id) { Id = id; }

    public int Id { get; }
}
