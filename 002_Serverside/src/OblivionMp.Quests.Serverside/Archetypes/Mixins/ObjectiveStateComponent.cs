/*
 * ECS component storing an objective's current stage index and its phase for each entity.
 */
using Friflo.Engine.ECS;

using OblivionMp.Quests.Serverside.Objectives;

namespace OblivionMp.Quests.Serverside.Archetypes.Mixins;

internal struct ObjectiveStateComponent : IComponent
{
	public byte stageIndex;
	public ObjectivePhase phase;
}
