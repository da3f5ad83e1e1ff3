namespace OblivionMp.Quests.Serverside.Archetypes;

using Friflo.Engine.ECS;

// Written by hand in the generator's place: the component that marks an entity as its archetype (see Components.g.cs).
struct CollectObjectiveArchetypeMarker : IComponent
{
}
struct QuestInstanceArchetypeMarker : IComponent
{
}
struct QuestVarArchetypeMarker : IComponent
{
}
struct ReachObjectiveArchetypeMarker : IComponent
{
}
struct TalkObjectiveArchetypeMarker : IComponent
{
}
