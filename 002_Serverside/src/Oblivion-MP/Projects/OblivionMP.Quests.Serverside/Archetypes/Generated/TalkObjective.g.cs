using System.ComponentModel;
using System.Runtime.CompilerServices;
using Friflo.Engine.ECS;
using BraviLor.SDK.Attributes;
using BraviLor.SDK.Chunks;
using BraviLor.SDK.Entities;
using BraviLor.SDK.Server.Entities;
using BraviLor.SDK.Archetypes;
using OblivionMp.Quests.Serverside.Archetypes;
using OblivionMp.Quests.Serverside.Archetypes.Mixins;

namespace OblivionMp.Quests.Serverside.Archetypes;

internal readonly partial struct TalkObjective : IArchetype, IArchetypeQueryable, IEntityShape
{
    private readonly EntityHandle _handle;

    public partial uint TopicId
    {
        get => global::OblivionMp.Quests.Serverside.Archetypes.TalkObjectiveAccessors.GetTopicId(in _handle);
        set => global::OblivionMp.Quests.Serverside.Archetypes.TalkObjectiveAccessors.SetTopicId(in _handle, value);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public TalkObjective(EntityHandle handle) => _handle = handle;

    EntityHandle IArchetypeQueryable.Handle
    {
        get => _handle;
        init => _handle = value;
    }

    EntityHandle IEntityShape.Handle => _handle;
    ComponentSet IArchetypeQueryable.Components => TalkObjectiveAccessors.Components;

    public TalkObjective Keep() => this;

    public byte StageIndex
    {
        get => global::OblivionMp.Quests.Serverside.Archetypes.Mixins.ObjectiveStateAccessors.GetStageIndex(in _handle);
        set => global::OblivionMp.Quests.Serverside.Archetypes.Mixins.ObjectiveStateAccessors.SetStageIndex(in _handle, value);
    }

    public global::OblivionMp.Quests.Serverside.Objectives.ObjectivePhase Phase
    {
        get => global::OblivionMp.Quests.Serverside.Archetypes.Mixins.ObjectiveStateAccessors.GetPhase(in _handle);
        set => global::OblivionMp.Quests.Serverside.Archetypes.Mixins.ObjectiveStateAccessors.SetPhase(in _handle, value);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveCreated(EntityHandler handler) =>
        CreateHandlerRegistry.Observe(TalkObjectiveAccessors.Components, handler);

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveDeleted(EntityHandler handler) =>
        DeleteHandlerRegistry.Observe(TalkObjectiveAccessors.Components, handler);
}
