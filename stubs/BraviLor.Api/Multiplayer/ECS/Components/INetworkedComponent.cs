// Stand-in for BraviLor.Api.Multiplayer.ECS.Components.INetworkedComponent: a component replicated field by field,
// with a dirty bit per field.
using BraviLor.Api.Mapping.Tags;

namespace BraviLor.Api.Multiplayer.ECS.Components;

public interface INetworkedComponent : IReadyComponent
{
    void ClearDirty(int field);
}
