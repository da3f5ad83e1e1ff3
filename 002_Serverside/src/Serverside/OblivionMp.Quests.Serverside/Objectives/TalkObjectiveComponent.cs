using Friflo.Engine.ECS;

namespace OblivionMp.Quests.Serverside.Objectives;

/// Speaking a given topic, for the audience of its quest instance
public struct TalkObjectiveComponent : IComponent
{
    public uint TopicId;
}
