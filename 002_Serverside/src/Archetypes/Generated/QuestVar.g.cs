namespace OblivionMp.Quests.Serverside.Archetypes;

using OblivionMp.Quests.Serverside.Archetypes.Mixins;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Chunks;
using BraviLor.SDK.Entities;
using BraviLor.SDK.Server.Entities;
using Friflo.Engine.ECS;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using global::BraviLor.Native.Container;

readonly ref partial struct QuestVarView : IArchetypeChunkView<QuestVarView>, IEntityShape
{
    readonly ComponentChunk _own;
    readonly ref readonly RawEntity _entities;
    readonly EntityHandle _prototype;
    readonly int _index;

    public static int SlotCount => 2;
    public static ComponentSet Components => QuestVarAccessors.Components;

    public QuestVar Keep() => new(Handle);

    public NativeString64 Name
    {
        get => QuestVarAccessors.GetName(in _own, _index);
        set => QuestVarAccessors.SetName(in _own, _index, in Handle, value);
    }

    public int Value
    {
        get => QuestVarAccessors.GetValue(in _own, _index);
        set => QuestVarAccessors.SetValue(in _own, _index, in Handle, value);
    }
}

[EditorBrowsable(EditorBrowsableState.Never)]
static class QuestVarChunkQuery
{
    public static ChunkQuery<QuestVarView>.Enumerator GetEnumerator(this EntityQuery<QuestVar> query)
        => query.Chunks<QuestVarView>();
}

[EditorBrowsable(EditorBrowsableState.Never)]
static class QuestVarDeclared
{
    [ModuleInitializer]
    public static void Register()
    {
        ArchetypeRegistry.Declare(typeof(QuestVar));
    }
}

[EditorBrowsable(EditorBrowsableState.Never)]
static class QuestVarAccessors
{
    public static bool Has(in EntityHandle handle)
    {
        return handle.HasComponent<QuestVarComponent>();
    }

#region Name

    public static BraviLor.Native.Container.NativeString64 GetName(in EntityHandle handle)
    {
        return handle.GetComponent<QuestVarComponent>().name;
    }

    public static void SetName(in EntityHandle handle, BraviLor.Native.Container.NativeString64 value)
    {
        handle.GetComponent<QuestVarComponent>().name = value;
    }

    public static bool TryGetName(in EntityHandle handle, out BraviLor.Native.Container.NativeString64 value)
    {
        if (handle.TryGetComponent<QuestVarComponent>(out var component))
        {
            value = component.name;
            return true;
        }

        value = default;
        return false;
    }

    public static BraviLor.Native.Container.NativeString64 GetName(in ComponentChunk chunk, int index)
    {
        return chunk.As<QuestVarComponent>(index).name;
    }

    public static void SetName(in ComponentChunk chunk, int index, in EntityHandle handle, BraviLor.Native.Container.NativeString64 value)
    {
        chunk.As<QuestVarComponent>(index).name = value;
    }
#endregion

#region Value

    public static int GetValue(in EntityHandle handle)
    {
        return handle.GetComponent<QuestVarComponent>().value;
    }

    public static void SetValue(in EntityHandle handle, int value)
    {
        handle.GetComponent<QuestVarComponent>().value = value;
    }

    public static bool TryGetValue(in EntityHandle handle, out int value)
    {
        if (handle.TryGetComponent<QuestVarComponent>(out var component))
        {
            value = component.value;
            return true;
        }

        value = default;
        return false;
    }

    public static int GetValue(in ComponentChunk chunk, int index)
    {
        return chunk.As<QuestVarComponent>(index).value;
    }

    public static void SetValue(in ComponentChunk chunk, int index, in EntityHandle handle, int value)
    {
        chunk.As<QuestVarComponent>(index).value = value;
    }
#endregion

    public static ComponentSet Components { get; } = ComponentSet.Archetype(
        isSealed: false,
        SetComponents());

    static ComponentSet[] SetComponents()
    {
        return
        [
            ComponentSet.Of<QuestVarComponent>(),
            ComponentSet.Of<QuestVarArchetypeMarker>(),
        ];
    }
}
