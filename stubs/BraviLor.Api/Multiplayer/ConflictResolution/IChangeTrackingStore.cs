// Stand-in for BraviLor.Api.Multiplayer.ConflictResolution.IChangeTrackingStore: keeps, per entity, the change
// component in which a networked component stamps when each of its fields last changed.
using Friflo.Engine.ECS;

namespace BraviLor.Api.Multiplayer.ConflictResolution;

public interface IChangeTrackingStore
{
    ref T GetChangeComponent<T>(int entityId) where T : struct, IComponent;
}
