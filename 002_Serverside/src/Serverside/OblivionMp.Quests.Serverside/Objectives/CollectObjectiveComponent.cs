using Friflo.Engine.ECS;

namespace OblivionMp.Quests.Serverside.Objectives;

/// Holding a number of items of a given form, for the audience of its quest instance
public struct CollectObjectiveComponent : IComponent
{
    /// The form id of the item to collect
    public uint FormId;

    /// How many items complete the objective
    public int Required;

    /// How many items the audience holds, recounted every pass
    public int Counter;
}
