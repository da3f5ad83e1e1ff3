// Stand-in for BraviLor.Api.Multiplayer.ECS.Tags.AllowOwnershipTransferOnScopeLeaveTag: a component-less tag the host
// reads to hand an entity's ownership to the player whose scope it leaves.
using Friflo.Engine.ECS;

namespace BraviLor.Api.Multiplayer.ECS.Tags;

public struct AllowOwnershipTransferOnScopeLeaveTag : IComponent
{
}
