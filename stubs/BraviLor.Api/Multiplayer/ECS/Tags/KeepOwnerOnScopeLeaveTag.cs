// Stand-in for BraviLor.Api.Multiplayer.ECS.Tags.KeepOwnerOnScopeLeaveTag: a component-less tag the host reads to keep
// an entity's owner when the entity leaves that owner's scope.
using Friflo.Engine.ECS;

namespace BraviLor.Api.Multiplayer.ECS.Tags;

public struct KeepOwnerOnScopeLeaveTag : IComponent
{
}
