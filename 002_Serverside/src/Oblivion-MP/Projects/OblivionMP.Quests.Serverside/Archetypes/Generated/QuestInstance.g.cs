using System.ComponentModel;
using System.Runtime.CompilerServices;
using Friflo.Engine.ECS;
using BraviLor.Api.Idents;
using BraviLor.Relay.Common.Oblivion.ECS.Values;
using BraviLor.SDK.Attributes;
using BraviLor.SDK.Chunks;
using BraviLor.SDK.Entities;
using BraviLor.SDK.Server.Entities;
using BraviLor.SDK.Archetypes;
using OblivionMp.Quests.Serverside.Archetypes;

namespace OblivionMp.Quests.Serverside.Archetypes;

public readonly partial struct QuestInstance : IArchetype, IArchetypeQueryable, IEntityShape
{
    private readonly EntityHandle _handle;

    public partial uint QuestId
    {
        get => global::OblivionMp.Quests.Serverside.Archetypes.QuestInstanceAccessors.GetQuestId(in _handle);
        set => global::OblivionMp.Quests.Serverside.Archetypes.QuestInstanceAccessors.SetQuestId(in _handle, value);
    }

    public partial byte CurrentStage
    {
        get => global::OblivionMp.Quests.Serverside.Archetypes.QuestInstanceAccessors.GetCurrentStage(in _handle);
        set => global::OblivionMp.Quests.Serverside.Archetypes.QuestInstanceAccessors.SetCurrentStage(in _handle, value);
    }

    public partial QuestPhase Phase
    {
        get => global::OblivionMp.Quests.Serverside.Archetypes.QuestInstanceAccessors.GetPhase(in _handle);
        set => global::OblivionMp.Quests.Serverside.Archetypes.QuestInstanceAccessors.SetPhase(in _handle, value);
    }

    public partial AudienceKind Audience
    {
        get => global::OblivionMp.Quests.Serverside.Archetypes.QuestInstanceAccessors.GetAudience(in _handle);
        set => global::OblivionMp.Quests.Serverside.Archetypes.QuestInstanceAccessors.SetAudience(in _handle, value);
    }

    public partial PlayerId AudiencePlayer
    {
        get => global::OblivionMp.Quests.Serverside.Archetypes.QuestInstanceAccessors.GetAudiencePlayer(in _handle);
        set => global::OblivionMp.Quests.Serverside.Archetypes.QuestInstanceAccessors.SetAudiencePlayer(in _handle, value);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public QuestInstance(EntityHandle handle) => _handle = handle;

    EntityHandle IArchetypeQueryable.Handle
    {
        get => _handle;
        init => _handle = value;
    }

    EntityHandle IEntityShape.Handle => _handle;
    ComponentSet IArchetypeQueryable.Components => QuestInstanceAccessors.Components;

    public QuestInstance Keep() => this;

    public static implicit operator Scope(QuestInstance value) => Scope.Of(ref value);

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveCreated(EntityHandler handler) =>
        CreateHandlerRegistry.Observe(QuestInstanceAccessors.Components, handler);

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveDeleted(EntityHandler handler) =>
        DeleteHandlerRegistry.Observe(QuestInstanceAccessors.Components, handler);
}

[EditorBrowsable(EditorBrowsableState.Never)]
public static class QuestInstanceAccessors
{
    public static bool Has(in EntityHandle handle)
        => handle.HasComponent<QuestInstanceComponent>();

    public static uint GetQuestId(in EntityHandle handle)
        => handle.GetComponent<QuestInstanceComponent>().questId;

    public static void SetQuestId(in EntityHandle handle, uint value)
        => handle.GetComponent<QuestInstanceComponent>().questId = value;

    public static bool TryGetQuestId(in EntityHandle handle, out uint value)
    {
        if (handle.TryGetComponent<QuestInstanceComponent>(out var s))
        {
            value = s.questId;
            return true;
        }
        value = default!;
        return false;
    }

    public static byte GetCurrentStage(in EntityHandle handle)
        => handle.GetComponent<QuestInstanceComponent>().currentStage;

    public static void SetCurrentStage(in EntityHandle handle, byte value)
        => handle.GetComponent<QuestInstanceComponent>().currentStage = value;

    public static bool TryGetCurrentStage(in EntityHandle handle, out byte value)
    {
        if (handle.TryGetComponent<QuestInstanceComponent>(out var s))
        {
            value = s.currentStage;
            return true;
        }
        value = default!;
        return false;
    }

    public static QuestPhase GetPhase(in EntityHandle handle)
        => handle.GetComponent<QuestInstanceComponent>().phase;

    public static void SetPhase(in EntityHandle handle, QuestPhase value)
        => handle.GetComponent<QuestInstanceComponent>().phase = value;

    public static AudienceKind GetAudience(in EntityHandle handle)
        => handle.GetComponent<QuestInstanceComponent>().audience;

    public static void SetAudience(in EntityHandle handle, AudienceKind value)
        => handle.GetComponent<QuestInstanceComponent>().audience = value;

    public static PlayerId GetAudiencePlayer(in EntityHandle handle)
        => handle.GetComponent<QuestInstanceComponent>().audiencePlayer;

    public static void SetAudiencePlayer(in EntityHandle handle, PlayerId value)
        => handle.GetComponent<QuestInstanceComponent>().audiencePlayer = value;

    public static bool TryGetAudiencePlayer(in EntityHandle handle, out PlayerId value)
    {
        if (handle.TryGetComponent<QuestInstanceComponent>(out var s))
        {
            value = s.audiencePlayer;
            return true;
        }
        value = default!;
        return false;
    }

    public static uint GetQuestId(in ComponentChunk chunk, int index)
        => chunk.As<QuestInstanceComponent>(index).questId;

    public static void SetQuestId(in ComponentChunk chunk, int index, in EntityHandle handle, uint value)
        => chunk.As<QuestInstanceComponent>(index).questId = value;

    public static byte GetCurrentStage(in ComponentChunk chunk, int index)
        => chunk.As<QuestInstanceComponent>(index).currentStage;

    public static void SetCurrentStage(in ComponentChunk chunk, int index, in EntityHandle handle, byte value)
        => chunk.As<QuestInstanceComponent>(index).currentStage = value;

    public static QuestPhase GetPhase(in ComponentChunk chunk, int index)
        => chunk.As<QuestInstanceComponent>(index).phase;

    public static void SetPhase(in ComponentChunk chunk, int index, in EntityHandle handle, QuestPhase value)
        => chunk.As<QuestInstanceComponent>(index).phase = value;

    public static AudienceKind GetAudience(in ComponentChunk chunk, int index)
        => chunk.As<QuestInstanceComponent>(index).audience;

    public static void SetAudience(in ComponentChunk chunk, int index, in EntityHandle handle, AudienceKind value)
        => chunk.As<QuestInstanceComponent>(index).audience = value;

    public static PlayerId GetAudiencePlayer(in ComponentChunk chunk, int index)
        => chunk.As<QuestInstanceComponent>(index).audiencePlayer;

    public static void SetAudiencePlayer(in ComponentChunk chunk, int index, in EntityHandle handle, PlayerId value)
        => chunk.As<QuestInstanceComponent>(index).audiencePlayer = value;

    public static ComponentSet Components { get; } = ComponentSet.Archetype(networked: false,
        ComponentSet.Of<QuestInstanceComponent>(),
        ComponentSet.Of<QuestInstanceArchetypeMarker>());

}
