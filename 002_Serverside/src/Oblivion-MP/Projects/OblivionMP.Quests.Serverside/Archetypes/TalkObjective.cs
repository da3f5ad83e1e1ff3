/*
 * Declares a non-networked objective archetype that pulls in the ObjectiveState mixin through
 * Include and adds one unsigned topic id.
 */
using Friflo.Engine.ECS;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Attributes;
using BraviLor.SDK.Entities;
using BraviLor.SDK.Server.Entities;
using OblivionMp.Quests.Serverside.Archetypes.Mixins;

namespace OblivionMp.Quests.Serverside.Archetypes;

[Archetype(Networked = false)]
[Include(typeof(ObjectiveState))]
internal readonly partial struct TalkObjective : IObjective
{
    public partial uint TopicId { get; set; }
}
