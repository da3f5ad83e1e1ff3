// Stand-in for BraviLor.Api.Multiplayer.ECS.Tags.AllowOwnershipTransferOnScopeEnterTag: a component-less tag the host
// reads to hand an entity's ownership to the player whose scope it enters.
using Friflo.Engine.ECS;

namespace BraviLor.Api.Multiplayer.ECS.Tags;

public struct AllowOwnershipTransferOnScopeEnterTag : IComponent
{
}
