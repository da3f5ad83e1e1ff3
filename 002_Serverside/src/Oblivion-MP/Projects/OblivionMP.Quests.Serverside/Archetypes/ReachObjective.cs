/*
 * Declares a non-networked objective archetype that pulls in the ObjectiveState mixin through
 * Include and adds a parent cell kind, an AnyCell flag and integer X and Y values.
 */
using Friflo.Engine.ECS;
using BraviLor.Relay.Common.Oblivion.ECS.Values;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Attributes;
using BraviLor.SDK.Entities;
using BraviLor.SDK.Server.Entities;
using OblivionMp.Quests.Serverside.Archetypes.Mixins;

namespace OblivionMp.Quests.Serverside.Archetypes;

[Archetype(Networked = false)]
[Include(typeof(ObjectiveState))]
internal readonly partial struct ReachObjective : IObjective
{
    public partial ParentCellKind Kind { get; set; }
    public partial bool AnyCell { get; set; }
    public partial int X { get; set; }
    public partial int Y { get; set; }
}
