using OblivionMpCSharpMod.State;

namespace OblivionMpCSharpMod.ECS.Systems
{
    // The other half of ActiveCellTrackingSystem: the actors behind the entities it spawns and despawns.
    internal partial class ActiveCellTrackingSystem
    {
        private OblivionMpEntityActorState _entityActorState = null!;
    }
}
