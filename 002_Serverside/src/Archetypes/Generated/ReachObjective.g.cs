namespace OblivionMp.Quests.Serverside.Archetypes;

using OblivionMp.Quests.Serverside.Archetypes.Mixins;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Chunks;
using BraviLor.SDK.Entities;
using BraviLor.SDK.Server.Entities;
using Friflo.Engine.ECS;
using System.ComponentModel;
using System.Runtime.CompilerServices;

readonly ref partial struct ReachObjectiveView : IArchetypeChunkView<ReachObjectiveView>, IEntityShape
{
    readonly ComponentChunk _own;
    readonly ComponentChunk _slot2;
    readonly ref readonly RawEntity _entities;
    readonly EntityHandle _prototype;
    readonly int _index;

    public static int SlotCount => 3;
    public static ComponentSet Components => ReachObjectiveAccessors.Components;

    public ReachObjective Keep() => new(Handle);

    public BraviLor.Relay.Common.Oblivion.ECS.Values.ParentCellKind Kind
    {
        get => ReachObjectiveAccessors.GetKind(in _own, _index);
        set => ReachObjectiveAccessors.SetKind(in _own, _index, in Handle, value);
    }

    public bool AnyCell
    {
        get => ReachObjectiveAccessors.GetAnyCell(in _own, _index);
        set => ReachObjectiveAccessors.SetAnyCell(in _own, _index, in Handle, value);
    }

    public int X
    {
        get => ReachObjectiveAccessors.GetX(in _own, _index);
        set => ReachObjectiveAccessors.SetX(in _own, _index, in Handle, value);
    }

    public int Y
    {
        get => ReachObjectiveAccessors.GetY(in _own, _index);
        set => ReachObjectiveAccessors.SetY(in _own, _index, in Handle, value);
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
static class ReachObjectiveChunkQuery
{
    public static ChunkQuery<ReachObjectiveView>.Enumerator GetEnumerator(this EntityQuery<ReachObjective> query)
        => query.Chunks<ReachObjectiveView>();
}

[EditorBrowsable(EditorBrowsableState.Never)]
static class ReachObjectiveDeclared
{
    [ModuleInitializer]
    public static void Register()
    {
        ArchetypeRegistry.Declare(typeof(ReachObjective));
    }
}

[EditorBrowsable(EditorBrowsableState.Never)]
static class ReachObjectiveAccessors
{
    public static bool Has(in EntityHandle handle)
    {
        return handle.HasComponent<ReachObjectiveComponent>();
    }

#region Kind

    public static BraviLor.Relay.Common.Oblivion.ECS.Values.ParentCellKind GetKind(in EntityHandle handle)
    {
        return handle.GetComponent<ReachObjectiveComponent>().kind;
    }

    public static void SetKind(in EntityHandle handle, BraviLor.Relay.Common.Oblivion.ECS.Values.ParentCellKind value)
    {
        handle.GetComponent<ReachObjectiveComponent>().kind = value;
    }

    public static BraviLor.Relay.Common.Oblivion.ECS.Values.ParentCellKind GetKind(in ComponentChunk chunk, int index)
    {
        return chunk.As<ReachObjectiveComponent>(index).kind;
    }

    public static void SetKind(in ComponentChunk chunk, int index, in EntityHandle handle, BraviLor.Relay.Common.Oblivion.ECS.Values.ParentCellKind value)
    {
        chunk.As<ReachObjectiveComponent>(index).kind = value;
    }
#endregion

#region AnyCell

    public static bool GetAnyCell(in EntityHandle handle)
    {
        return handle.GetComponent<ReachObjectiveComponent>().anyCell;
    }

    public static void SetAnyCell(in EntityHandle handle, bool value)
    {
        handle.GetComponent<ReachObjectiveComponent>().anyCell = value;
    }

    public static bool TryGetAnyCell(in EntityHandle handle, out bool value)
    {
        if (handle.TryGetComponent<ReachObjectiveComponent>(out var component))
        {
            value = component.anyCell;
            return true;
        }

        value = default;
        return false;
    }

    public static bool GetAnyCell(in ComponentChunk chunk, int index)
    {
        return chunk.As<ReachObjectiveComponent>(index).anyCell;
    }

    public static void SetAnyCell(in ComponentChunk chunk, int index, in EntityHandle handle, bool value)
    {
        chunk.As<ReachObjectiveComponent>(index).anyCell = value;
    }
#endregion

#region X

    public static int GetX(in EntityHandle handle)
    {
        return handle.GetComponent<ReachObjectiveComponent>().x;
    }

    public static void SetX(in EntityHandle handle, int value)
    {
        handle.GetComponent<ReachObjectiveComponent>().x = value;
    }

    public static bool TryGetX(in EntityHandle handle, out int value)
    {
        if (handle.TryGetComponent<ReachObjectiveComponent>(out var component))
        {
            value = component.x;
            return true;
        }

        value = default;
        return false;
    }

    public static int GetX(in ComponentChunk chunk, int index)
    {
        return chunk.As<ReachObjectiveComponent>(index).x;
    }

    public static void SetX(in ComponentChunk chunk, int index, in EntityHandle handle, int value)
    {
        chunk.As<ReachObjectiveComponent>(index).x = value;
    }
#endregion

#region Y

    public static int GetY(in EntityHandle handle)
    {
        return handle.GetComponent<ReachObjectiveComponent>().y;
    }

    public static void SetY(in EntityHandle handle, int value)
    {
        handle.GetComponent<ReachObjectiveComponent>().y = value;
    }

    public static bool TryGetY(in EntityHandle handle, out int value)
    {
        if (handle.TryGetComponent<ReachObjectiveComponent>(out var component))
        {
            value = component.y;
            return true;
        }

        value = default;
        return false;
    }

    public static int GetY(in ComponentChunk chunk, int index)
    {
        return chunk.As<ReachObjectiveComponent>(index).y;
    }

    public static void SetY(in ComponentChunk chunk, int index, in EntityHandle handle, int value)
    {
        chunk.As<ReachObjectiveComponent>(index).y = value;
    }
#endregion

    public static ComponentSet Components { get; } = ComponentSet.Archetype(
        isSealed: false,
        SetComponents());

    static ComponentSet[] SetComponents()
    {
        return
        [
            ComponentSet.Of<ReachObjectiveComponent>(),
            ComponentSet.Of<ReachObjectiveArchetypeMarker>(),
            ObjectiveStateAccessors.Components,
        ];
    }
}
