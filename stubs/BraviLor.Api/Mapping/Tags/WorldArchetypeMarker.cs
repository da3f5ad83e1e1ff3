// Stand-in for BraviLor.Api.Mapping.Tags.WorldArchetypeMarker: the component only the world entity carries.
using Friflo.Engine.ECS;

namespace BraviLor.Api.Mapping.Tags;

public struct WorldArchetypeMarker : IComponent
{
}
