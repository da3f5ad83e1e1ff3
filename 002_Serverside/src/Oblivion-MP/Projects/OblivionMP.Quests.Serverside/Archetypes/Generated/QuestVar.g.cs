using System.ComponentModel;
using System.Runtime.CompilerServices;
using Friflo.Engine.ECS;
using BraviLor.Native.Container;
using BraviLor.SDK.Attributes;
using BraviLor.SDK.Chunks;
using BraviLor.SDK.Entities;
using BraviLor.SDK.Server.Entities;
using BraviLor.SDK.Archetypes;
using OblivionMp.Quests.Serverside.Archetypes;

namespace OblivionMp.Quests.Serverside.Archetypes;

internal readonly partial struct QuestVar : IArchetype, IArchetypeQueryable, IEntityShape
{
    private readonly EntityHandle _handle;

    public partial NativeString64 Name
    {
        get => global::OblivionMp.Quests.Serverside.Archetypes.QuestVarAccessors.GetName(in _handle);
        set => global::OblivionMp.Quests.Serverside.Archetypes.QuestVarAccessors.SetName(in _handle, value);
    }

    public partial int Value
    {
        get => global::OblivionMp.Quests.Serverside.Archetypes.QuestVarAccessors.GetValue(in _handle);
        set => global::OblivionMp.Quests.Serverside.Archetypes.QuestVarAccessors.SetValue(in _handle, value);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public QuestVar(EntityHandle handle) => _handle = handle;

    EntityHandle IArchetypeQueryable.Handle
    {
        get => _handle;
        init => _handle = value;
    }

    EntityHandle IEntityShape.Handle => _handle;
    ComponentSet IArchetypeQueryable.Components => QuestVarAccessors.Components;

    public QuestVar Keep() => this;

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveCreated(EntityHandler handler) =>
        CreateHandlerRegistry.Observe(QuestVarAccessors.Components, handler);

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveDeleted(EntityHandler handler) =>
        DeleteHandlerRegistry.Observe(QuestVarAccessors.Components, handler);
}
