using Friflo.Engine.ECS;

namespace OblivionMp.Quests.Serverside.Objectives;

/// The stage and phase of every objective entity, whatever its kind
public struct ObjectiveComponent : IComponent
{
    /// The index of the stage this objective belongs to, within its quest
    public byte StageIndex;

    /// Where the objective currently stands
    public ObjectivePhase Phase;
}
