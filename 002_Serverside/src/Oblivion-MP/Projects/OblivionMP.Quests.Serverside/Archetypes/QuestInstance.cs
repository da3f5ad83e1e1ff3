/*
 * Declares a non-networked quest entity shape whose partial properties are stored, through
 * generated accessors, in one quest-instance component, and which converts implicitly to a Scope.
 */
using Friflo.Engine.ECS;
using BraviLor.Api.Idents;
using BraviLor.Relay.Common.Oblivion.ECS.Values;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Attributes;
using BraviLor.SDK.Entities;
using BraviLor.SDK.Server.Entities;

namespace OblivionMp.Quests.Serverside.Archetypes;

[Archetype(Networked = false)]
public readonly partial struct QuestInstance : IScope
{
    public partial uint QuestId { get; set; }
    public partial byte CurrentStage { get; set; }
    public partial QuestPhase Phase { get; set; }
    public partial AudienceKind Audience { get; set; }
    public partial PlayerId AudiencePlayer { get; set; }

    /// <summary>
    /// A World audience leaves out AudiencePlayer; QuestId 31 prints as "quest 0x0000001F for the
    /// world", padded to eight hex digits.
    /// </summary>
    public override string ToString()
        => Audience == AudienceKind.World
            ? $"quest 0x{QuestId:X8} for the world"
            : $"quest 0x{QuestId:X8} for {AudiencePlayer}";
}
