using System.ComponentModel;
using System.Runtime.CompilerServices;
using Friflo.Engine.ECS;
using BraviLor.Relay.Common.Oblivion.ECS.Values;
using BraviLor.SDK.Attributes;
using BraviLor.SDK.Chunks;
using BraviLor.SDK.Entities;
using BraviLor.SDK.Server.Entities;
using BraviLor.SDK.Archetypes;
using OblivionMp.Quests.Serverside.Archetypes;
using OblivionMp.Quests.Serverside.Archetypes.Mixins;

namespace OblivionMp.Quests.Serverside.Archetypes;

internal readonly partial struct ReachObjective : IArchetype, IArchetypeQueryable, IEntityShape
{
    private readonly EntityHandle _handle;

    public partial ParentCellKind Kind
    {
        get => global::OblivionMp.Quests.Serverside.Archetypes.ReachObjectiveAccessors.GetKind(in _handle);
        set => global::OblivionMp.Quests.Serverside.Archetypes.ReachObjectiveAccessors.SetKind(in _handle, value);
    }

    public partial bool AnyCell
    {
        get => global::OblivionMp.Quests.Serverside.Archetypes.ReachObjectiveAccessors.GetAnyCell(in _handle);
        set => global::OblivionMp.Quests.Serverside.Archetypes.ReachObjectiveAccessors.SetAnyCell(in _handle, value);
    }

    public partial int X
    {
        get => global::OblivionMp.Quests.Serverside.Archetypes.ReachObjectiveAccessors.GetX(in _handle);
        set => global::OblivionMp.Quests.Serverside.Archetypes.ReachObjectiveAccessors.SetX(in _handle, value);
    }

    public partial int Y
    {
        get => global::OblivionMp.Quests.Serverside.Archetypes.ReachObjectiveAccessors.GetY(in _handle);
        set => global::OblivionMp.Quests.Serverside.Archetypes.ReachObjectiveAccessors.SetY(in _handle, value);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public ReachObjective(EntityHandle handle) => _handle = handle;

    EntityHandle IArchetypeQueryable.Handle
    {
        get => _handle;
        init => _handle = value;
    }

    EntityHandle IEntityShape.Handle => _handle;
    ComponentSet IArchetypeQueryable.Components => ReachObjectiveAccessors.Components;

    public ReachObjective Keep() => this;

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
        CreateHandlerRegistry.Observe(ReachObjectiveAccessors.Components, handler);

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveDeleted(EntityHandler handler) =>
        DeleteHandlerRegistry.Observe(ReachObjectiveAccessors.Components, handler);
}
