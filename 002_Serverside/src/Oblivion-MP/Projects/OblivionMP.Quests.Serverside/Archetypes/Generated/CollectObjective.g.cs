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

internal readonly partial struct CollectObjective : IArchetype, IArchetypeQueryable, IEntityShape
{
    private readonly EntityHandle _handle;

    public partial uint FormId
    {
        get => global::OblivionMp.Quests.Serverside.Archetypes.CollectObjectiveAccessors.GetFormId(in _handle);
        set => global::OblivionMp.Quests.Serverside.Archetypes.CollectObjectiveAccessors.SetFormId(in _handle, value);
    }

    public partial int Required
    {
        get => global::OblivionMp.Quests.Serverside.Archetypes.CollectObjectiveAccessors.GetRequired(in _handle);
        set => global::OblivionMp.Quests.Serverside.Archetypes.CollectObjectiveAccessors.SetRequired(in _handle, value);
    }

    public partial int Counter
    {
        get => global::OblivionMp.Quests.Serverside.Archetypes.CollectObjectiveAccessors.GetCounter(in _handle);
        set => global::OblivionMp.Quests.Serverside.Archetypes.CollectObjectiveAccessors.SetCounter(in _handle, value);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public CollectObjective(EntityHandle handle) => _handle = handle;

    EntityHandle IArchetypeQueryable.Handle
    {
        get => _handle;
        init => _handle = value;
    }

    EntityHandle IEntityShape.Handle => _handle;
    ComponentSet IArchetypeQueryable.Components => CollectObjectiveAccessors.Components;

    public CollectObjective Keep() => this;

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
        CreateHandlerRegistry.Observe(CollectObjectiveAccessors.Components, handler);

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveDeleted(EntityHandler handler) =>
        DeleteHandlerRegistry.Observe(CollectObjectiveAccessors.Components, handler);
}

[EditorBrowsable(EditorBrowsableState.Never)]
internal static class CollectObjectiveChunkQuery
{
    public static ChunkQuery<CollectObjectiveView>.Enumerator GetEnumerator(this EntityQuery<CollectObjective> query) =>
        query.Chunks<CollectObjectiveView>();
}

[EditorBrowsable(EditorBrowsableState.Never)]
internal static class CollectObjectiveAccessors
{
    public static bool Has(in EntityHandle handle)
        => handle.HasComponent<CollectObjectiveComponent>();

    public static uint GetFormId(in EntityHandle handle)
        => handle.GetComponent<CollectObjectiveComponent>().formId;

    public static void SetFormId(in EntityHandle handle, uint value)
        => handle.GetComponent<CollectObjectiveComponent>().formId = value;

    public static bool TryGetFormId(in EntityHandle handle, out uint value)
    {
        if (handle.TryGetComponent<CollectObjectiveComponent>(out var s))
        {
            value = s.formId;
            return true;
        }
        value = default!;
        return false;
    }

    public static int GetRequired(in EntityHandle handle)
        => handle.GetComponent<CollectObjectiveComponent>().required;

    public static void SetRequired(in EntityHandle handle, int value)
        => handle.GetComponent<CollectObjectiveComponent>().required = value;

    public static bool TryGetRequired(in EntityHandle handle, out int value)
    {
        if (handle.TryGetComponent<CollectObjectiveComponent>(out var s))
        {
            value = s.required;
            return true;
        }
        value = default!;
        return false;
    }

    public static int GetCounter(in EntityHandle handle)
        => handle.GetComponent<CollectObjectiveComponent>().counter;

    public static void SetCounter(in EntityHandle handle, int value)
        => handle.GetComponent<CollectObjectiveComponent>().counter = value;

    public static bool TryGetCounter(in EntityHandle handle, out int value)
    {
        if (handle.TryGetComponent<CollectObjectiveComponent>(out var s))
        {
            value = s.counter;
            return true;
        }
        value = default!;
        return false;
    }

    public static uint GetFormId(in ComponentChunk chunk, int index)
        => chunk.As<CollectObjectiveComponent>(index).formId;

    public static void SetFormId(in ComponentChunk chunk, int index, in EntityHandle handle, uint value)
        => chunk.As<CollectObjectiveComponent>(index).formId = value;

    public static int GetRequired(in ComponentChunk chunk, int index)
        => chunk.As<CollectObjectiveComponent>(index).required;

    public static void SetRequired(in ComponentChunk chunk, int index, in EntityHandle handle, int value)
        => chunk.As<CollectObjectiveComponent>(index).required = value;

    public static int GetCounter(in ComponentChunk chunk, int index)
        => chunk.As<CollectObjectiveComponent>(index).counter;

    public static void SetCounter(in ComponentChunk chunk, int index, in EntityHandle handle, int value)
        => chunk.As<CollectObjectiveComponent>(index).counter = value;

    public static ComponentSet Components { get; } = ComponentSet.Archetype(networked: false,
        ComponentSet.Of<CollectObjectiveComponent>(),
        ComponentSet.Of<CollectObjectiveArchetypeMarker>(),
        global::OblivionMp.Quests.Serverside.Archetypes.Mixins.ObjectiveStateAccessors.Components);

}

internal readonly ref partial struct CollectObjectiveView : IArchetypeChunkView<CollectObjectiveView>, IEntityShape
{
    private readonly ComponentChunk _own;
    private readonly ComponentChunk _slot2;
    private readonly ref readonly RawEntity _entities;
    private readonly EntityHandle _prototype;
    private readonly int _index;

    public CollectObjective Keep() => new(Handle);

    public static int SlotCount => 3;

    public static ComponentSet Components => CollectObjectiveAccessors.Components;

    public uint FormId
    {
        get => CollectObjectiveAccessors.GetFormId(in _own, _index);
        set => CollectObjectiveAccessors.SetFormId(in _own, _index, Handle, value);
    }

    public int Required
    {
        get => CollectObjectiveAccessors.GetRequired(in _own, _index);
        set => CollectObjectiveAccessors.SetRequired(in _own, _index, Handle, value);
    }

    public int Counter
    {
        get => CollectObjectiveAccessors.GetCounter(in _own, _index);
        set => CollectObjectiveAccessors.SetCounter(in _own, _index, Handle, value);
    }

    public byte StageIndex
    {
        get => global::OblivionMp.Quests.Serverside.Archetypes.Mixins.ObjectiveStateAccessors.GetStageIndex(in _slot2, _index);
        set => global::OblivionMp.Quests.Serverside.Archetypes.Mixins.ObjectiveStateAccessors.SetStageIndex(in _slot2, _index, Handle, value);
    }

    public global::OblivionMp.Quests.Serverside.Objectives.ObjectivePhase Phase
    {
        get => global::OblivionMp.Quests.Serverside.Archetypes.Mixins.ObjectiveStateAccessors.GetPhase(in _slot2, _index);
        set => global::OblivionMp.Quests.Serverside.Archetypes.Mixins.ObjectiveStateAccessors.SetPhase(in _slot2, _index, Handle, value);
    }
}

[EditorBrowsable(EditorBrowsableState.Never)]
internal static class CollectObjectiveDeclared
{
    [ModuleInitializer]
    public static void Register() => ArchetypeRegistry.Declare(typeof(CollectObjective));
}
