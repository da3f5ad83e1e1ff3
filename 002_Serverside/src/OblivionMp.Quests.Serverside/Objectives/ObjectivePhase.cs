/*
 * Byte-sized objective phases; Active is zero, so a default-initialized component starts Active.
 */
namespace OblivionMp.Quests.Serverside.Objectives;

public enum ObjectivePhase : byte
{
	Active = 0,
	Done = 1,
	Failed = 2,
}
