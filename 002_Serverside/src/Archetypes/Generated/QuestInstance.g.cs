namespace OblivionMp.Quests.Serverside.Archetypes;

using OblivionMp.Quests.Serverside.Archetypes.Mixins;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Chunks;
using BraviLor.SDK.Entities;
using BraviLor.SDK.Server.Entities;
using Friflo.Engine.ECS;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using global::BraviLor.Api.Idents;
using global::BraviLor.Native.Container;

public readonly ref partial struct QuestInstanceView : IArchetypeChunkView<QuestInstanceView>, IEntityShape
{
    readonly ComponentChunk _own;
    readonly ref readonly RawEntity _entities;
    readonly EntityHandle _prototype;
    readonly int _index;

    public static int SlotCount => 2;
    public static ComponentSet Components => QuestInstanceAccessors.Components;

    public QuestInstance Keep() => new(Handle);

    public uint QuestId
    {
        get => QuestInstanceAccessors.GetQuestId(in _own, _index);
        set => QuestInstanceAccessors.SetQuestId(in _own, _index, in Handle, value);
    }

    public byte CurrentStage
    {
        get => QuestInstanceAccessors.GetCurrentStage(in _own, _index);
        set => QuestInstanceAccessors.SetCurrentStage(in _own, _index, in Handle, value);
    }

    public BraviLor.Relay.Common.Oblivion.ECS.Values.QuestPhase Phase
    {
        get => QuestInstanceAccessors.GetPhase(in _own, _index);
        set => QuestInstanceAccessors.SetPhase(in _own, _index, in Handle, value);
    }

    public BraviLor.Relay.Common.Oblivion.ECS.Values.AudienceKind Audience
    {
        get => QuestInstanceAccessors.GetAudience(in _own, _index);
        set => QuestInstanceAccessors.SetAudience(in _own, _index, in Handle, value);
    }

    public BraviLor.Api.Idents.PlayerId AudiencePlayer
    {
        get => QuestInstanceAccessors.GetAudiencePlayer(in _own, _index);
        set => QuestInstanceAccessors.SetAudiencePlayer(in _own, _index, in Handle, value);
    }
}

[EditorBrowsable(EditorBrowsableState.Never)]
public static class QuestInstanceChunkQuery
{
    public static ChunkQuery<QuestInstanceView>.Enumerator GetEnumerator(this EntityQuery<QuestInstance> query)
        => query.Chunks<QuestInstanceView>();
}

[EditorBrowsable(EditorBrowsableState.Never)]
static class QuestInstanceDeclared
{
    [ModuleInitializer]
    public static void Register()
    {
        ArchetypeRegistry.Declare(typeof(QuestInstance));
    }
}
