// Stand-in for Friflo.Engine.ECS.RawEntity: an entity of the native store named by its id alone.
namespace Friflo.Engine.ECS;

public readonly record struct RawEntity(int Id);
