namespace OblivionMp.Quests.Serverside.Archetypes.Mixins;

using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Attributes;
using BraviLor.SDK.Chunks;
using BraviLor.SDK.Entities;
using BraviLor.SDK.Server.Entities;
using Friflo.Engine.ECS;
using System.ComponentModel;
using System.Runtime.CompilerServices;

[ArchetypeMixin]
public readonly struct ObjectiveState : IArchetypeMixin
{
    private readonly EntityHandle _handle;

    [EditorBrowsable(EditorBrowsableState.Never)]
    public ObjectiveState(EntityHandle handle)
    {
        _handle = handle;
    }

    EntityHandle IArchetypeQueryable.Handle
    {
        get => _handle;
        init => _handle = value;
    }

    EntityHandle IEntityShape.Handle => _handle;

    ComponentSet IArchetypeQueryable.Components => ObjectiveStateAccessors.Components;

    public byte StageIndex
    {
        get => ObjectiveStateAccessors.GetStageIndex(in _handle);
        set => ObjectiveStateAccessors.SetStageIndex(in _handle, value);
    }

    public OblivionMp.Quests.Serverside.Objectives.ObjectivePhase Phase
    {
        get => ObjectiveStateAccessors.GetPhase(in _handle);
        set => ObjectiveStateAccessors.SetPhase(in _handle, value);
    }

    public ObjectiveState Keep() => this;

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveCreated(EntityHandler handler)
    {
        CreateHandlerRegistry.Observe(ObjectiveStateAccessors.Components, handler);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveDeleted(EntityHandler handler)
    {
        DeleteHandlerRegistry.Observe(ObjectiveStateAccessors.Components, handler);
    }
}

[EditorBrowsable(EditorBrowsableState.Never)]
public static class ObjectiveStateAccessors
{
    public static bool Has(in EntityHandle handle)
    {
        return handle.HasComponent<ObjectiveStateComponent>();
    }

#region StageIndex

    public static byte GetStageIndex(in EntityHandle handle)
    {
        return handle.GetComponent<ObjectiveStateComponent>().stageIndex;
    }

    public static void SetStageIndex(in EntityHandle handle, byte value)
    {
        handle.GetComponent<ObjectiveStateComponent>().stageIndex = value;
    }

    public static bool TryGetStageIndex(in EntityHandle handle, out byte value)
    {
        if (handle.TryGetComponent<ObjectiveStateComponent>(out var component))
        {
            value = component.stageIndex;
            return true;
        }

        value = default;
        return false;
    }

    public static byte GetStageIndex(in ComponentChunk chunk, int index)
    {
        return chunk.As<ObjectiveStateComponent>(index).stageIndex;
    }

    public static void SetStageIndex(in ComponentChunk chunk, int index, in EntityHandle handle, byte value)
    {
        chunk.As<ObjectiveStateComponent>(index).stageIndex = value;
    }
#endregion

#region Phase

    public static OblivionMp.Quests.Serverside.Objectives.ObjectivePhase GetPhase(in EntityHandle handle)
    {
        return handle.GetComponent<ObjectiveStateComponent>().phase;
    }

    public static void SetPhase(in EntityHandle handle, OblivionMp.Quests.Serverside.Objectives.ObjectivePhase value)
    {
        handle.GetComponent<ObjectiveStateComponent>().phase = value;
    }

    public static bool TryGetPhase(in EntityHandle handle, out OblivionMp.Quests.Serverside.Objectives.ObjectivePhase value)
    {
        if (handle.TryGetComponent<ObjectiveStateComponent>(out var component))
        {
            value = component.phase;
            return true;
        }

        value = default;
        return false;
    }

    public static OblivionMp.Quests.Serverside.Objectives.ObjectivePhase GetPhase(in ComponentChunk chunk, int index)
    {
        return chunk.As<ObjectiveStateComponent>(index).phase;
    }

    public static void SetPhase(in ComponentChunk chunk, int index, in EntityHandle handle, OblivionMp.Quests.Serverside.Objectives.ObjectivePhase value)
    {
        chunk.As<ObjectiveStateComponent>(index).phase = value;
    }
#endregion

    public static ComponentSet Components { get; } = ComponentSet.Of<ObjectiveStateComponent>();
}

public readonly ref partial struct ObjectiveStateView : IArchetypeChunkView<ObjectiveStateView>, IEntityShape
{
    readonly ComponentChunk _own;
    readonly ref readonly RawEntity _entities;
    readonly EntityHandle _prototype;
    readonly int _index;

    public static int SlotCount => 1;
    public static ComponentSet Components => ObjectiveStateAccessors.Components;

    public ObjectiveState Keep() => new(Handle);

    public byte StageIndex
    {
        get => ObjectiveStateAccessors.GetStageIndex(in _own, _index);
        set => ObjectiveStateAccessors.SetStageIndex(in _own, _index, in Handle, value);
    }

    public OblivionMp.Quests.Serverside.Objectives.ObjectivePhase Phase
    {
        get => ObjectiveStateAccessors.GetPhase(in _own, _index);
        set => ObjectiveStateAccessors.SetPhase(in _own, _index, in Handle, value);
    }
}

[EditorBrowsable(EditorBrowsableState.Never)]
public static class ObjectiveStateChunkQuery
{
    public static ChunkQuery<ObjectiveStateView>.Enumerator GetEnumerator(this EntityQuery<ObjectiveState> query)
        => query.Chunks<ObjectiveStateView>();
}
