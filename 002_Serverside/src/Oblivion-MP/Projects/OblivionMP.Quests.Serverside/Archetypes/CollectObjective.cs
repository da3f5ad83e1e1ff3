using Friflo.Engine.ECS;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Attributes;
using BraviLor.SDK.Entities;
using BraviLor.SDK.Server.Entities;
using OblivionMp.Quests.Serverside.Archetypes.Mixins;

namespace OblivionMp.Quests.Serverside.Archetypes;

[Archetype(Networked = false)]
[Include(typeof(ObjectiveState))]
internal readonly partial struct CollectObjective : IObjective
{
    // FormID of the item to collect.
    public partial uint FormId { get; set; }
    // How many pickups complete the objective.
    public partial int Required { get; set; }
    // Running pickup total.
    public partial int Counter { get; set; }
}
