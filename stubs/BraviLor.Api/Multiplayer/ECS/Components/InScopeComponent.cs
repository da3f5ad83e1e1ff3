// Stand-in for BraviLor.Api.Multiplayer.ECS.Components.InScopeComponent: the scope entity (area or cell) a networked
// entity is in, on a client.
using Friflo.Engine.ECS;

namespace BraviLor.Api.Multiplayer.ECS.Components;

public struct InScopeComponent : IComponent
{
    public Entity ScopeEntity;
}
