using OblivionMpCSharpMod.ECS.Managers;
using OblivionMpCSharpMod.ECS.Registry;
using OblivionMpCSharpMod.State;

namespace OblivionMpCSharpMod.ECS.Systems;

// The other half of CellActorSyncSystem: what its constructor keeps of the game world's refs, the actors behind the
// entities and the cells discovered.
internal partial class CellActorSyncSystem
{
    readonly TesUeRegistry _tesUeRegistry;
    readonly OblivionMpEntityActorState _entityActorState;
    readonly CellDiscoveryManager _cellDiscovery;
}
