using Friflo.Engine.ECS;
using BraviLor.Api.Idents;
using BraviLor.Relay.Common.Oblivion.ECS.Values;

namespace OblivionMp.Quests.Serverside.State;

/// An instance of a registered quest, owning the objectives of every stage it walks
/// through, the same quest may be running for several audiences at once
public struct QuestInstanceComponent : IComponent
{
    /// The id of the quest, as declared by its definition
    public uint QuestId;

    /// The stage the quest currently stands at
    public byte CurrentStage;

    /// Whether quest is still running, or it has been won or failed; closed instances
    /// have their objectives closed with them
    public QuestPhase Phase;

    /// The audience of the whole quest, and of the objectives of every stage it walks through
    public AudienceKind Audience;

    /// The player of the audience, when the quest only targets one player
    public PlayerId AudiencePlayer;
}
