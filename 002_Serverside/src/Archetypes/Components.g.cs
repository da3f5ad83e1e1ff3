namespace OblivionMp.Quests.Serverside.Archetypes;

using OblivionMp.Quests.Serverside.Archetypes.Mixins;
using BraviLor.SDK.Entities;
using global::BraviLor.Api.Idents;
using global::BraviLor.Native.Container;
using Friflo.Engine.ECS;
using System.Runtime.CompilerServices;

struct CollectObjectiveComponent : IComponent
{
    public uint formId;
    public int @required;
    public int counter;
}
public interface IObjective
{
    byte StageIndex { get; set; }
    OblivionMp.Quests.Serverside.Objectives.ObjectivePhase Phase { get; set; }
}
struct QuestInstanceComponent : IComponent
{
    public uint questId;
    public byte currentStage;
    public BraviLor.Relay.Common.Oblivion.ECS.Values.QuestPhase phase;
    public BraviLor.Relay.Common.Oblivion.ECS.Values.AudienceKind audience;
    public BraviLor.Api.Idents.PlayerId audiencePlayer;
}
struct QuestVarComponent : IComponent
{
    public BraviLor.Native.Container.NativeString64 name;
    public int value;
}
struct ReachObjectiveComponent : IComponent
{
    public BraviLor.Relay.Common.Oblivion.ECS.Values.ParentCellKind kind;
    public bool anyCell;
    public int x;
    public int y;
}
struct TalkObjectiveComponent : IComponent
{
    public uint topicId;
}
