namespace OblivionMp.Quests.Serverside.Archetypes;

using OblivionMp.Quests.Serverside.Archetypes.Mixins;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Chunks;
using BraviLor.SDK.Entities;
using BraviLor.SDK.Server.Entities;
using Friflo.Engine.ECS;
using System.ComponentModel;
using System.Runtime.CompilerServices;

readonly ref partial struct TalkObjectiveView : IArchetypeChunkView<TalkObjectiveView>, IEntityShape
{
    readonly ComponentChunk _own;
    readonly ComponentChunk _slot2;
    readonly ref readonly RawEntity _entities;
    readonly EntityHandle _prototype;
    readonly int _index;

    public static int SlotCount => 3;
    public static ComponentSet Components => TalkObjectiveAccessors.Components;

    public TalkObjective Keep() => new(Handle);

    public uint TopicId
    {
        get => TalkObjectiveAccessors.GetTopicId(in _own, _index);
        set => TalkObjectiveAccessors.SetTopicId(in _own, _index, in Handle, value);
    }

    public byte StageIndex
    {
        get => ObjectiveStateAccessors.GetStageIndex(in _slot2, _index);
        set => ObjectiveStateAccessors.SetStageIndex(in _slot2, _index, in Handle, value);
    }

    public OblivionMp.Quests.Serverside.Objectives.ObjectivePhase Phase
    {
        get => ObjectiveStateAccessors.GetPhase(in _slot2, _index);
        set => ObjectiveStateAccessors.SetPhase(in _slot2, _index, in Handle, value);
    }
}

[EditorBrowsable(EditorBrowsableState.Never)]
static class TalkObjectiveChunkQuery
{
    public static ChunkQuery<TalkObjectiveView>.Enumerator GetEnumerator(this EntityQuery<TalkObjective> query)
        => query.Chunks<TalkObjectiveView>();
}

[EditorBrowsable(EditorBrowsableState.Never)]
static class TalkObjectiveDeclared
{
    [ModuleInitializer]
    public static void Register()
    {
        ArchetypeRegistry.Declare(typeof(TalkObjective));
    }
}

[EditorBrowsable(EditorBrowsableState.Never)]
static class TalkObjectiveAccessors
{
    public static bool Has(in EntityHandle handle)
    {
        return handle.HasComponent<TalkObjectiveComponent>();
    }

#region TopicId

    public static uint GetTopicId(in EntityHandle handle)
    {
        return handle.GetComponent<TalkObjectiveComponent>().topicId;
    }

    public static void SetTopicId(in EntityHandle handle, uint value)
    {
        handle.GetComponent<TalkObjectiveComponent>().topicId = value;
    }

    public static bool TryGetTopicId(in EntityHandle handle, out uint value)
    {
        if (handle.TryGetComponent<TalkObjectiveComponent>(out var component))
        {
            value = component.topicId;
            return true;
        }

        value = default;
        return false;
    }

    public static uint GetTopicId(in ComponentChunk chunk, int index)
    {
        return chunk.As<TalkObjectiveComponent>(index).topicId;
    }

    public static void SetTopicId(in ComponentChunk chunk, int index, in EntityHandle handle, uint value)
    {
        chunk.As<TalkObjectiveComponent>(index).topicId = value;
    }
#endregion

    public static ComponentSet Components { get; } = ComponentSet.Archetype(
        isSealed: false,
        SetComponents());

    static ComponentSet[] SetComponents()
    {
        return
        [
            ComponentSet.Of<TalkObjectiveComponent>(),
            ComponentSet.Of<TalkObjectiveArchetypeMarker>(),
            ObjectiveStateAccessors.Components,
        ];
    }
}
