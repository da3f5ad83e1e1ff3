// Stand-in for BraviLor.Relay.Server.Sdk.ConflictResolution.ChangeTrackingStore: keeps each entity's change components
// as components on the native entity, added zeroed on first use.
using BraviLor.Api.Multiplayer.ConflictResolution;
using BraviLor.Relay.Server.Sdk.Ecs;
using Friflo.Engine.ECS;

namespace BraviLor.Relay.Server.Sdk.ConflictResolution;

public sealed class ChangeTrackingStore(EcsApi ecs) : IChangeTrackingStore
{
    public ref T GetChangeComponent<T>(int entityId) where T : struct, IComponent => ref ecs.GetOrAddComponent<T>(entityId);
}
