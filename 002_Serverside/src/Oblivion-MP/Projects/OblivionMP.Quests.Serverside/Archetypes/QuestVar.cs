using Friflo.Engine.ECS;
using BraviLor.Native.Container;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Attributes;
using BraviLor.SDK.Entities;
using BraviLor.SDK.Server.Entities;

namespace OblivionMp.Quests.Serverside.Archetypes;

/// <summary>
/// A quest's script variable, kept as a name/value pair.
/// </summary>
[Archetype(Networked = false)]
internal readonly partial struct QuestVar
{
    /// <summary>Script variable name.</summary>
    public partial NativeString64 Name { get; set; }
    public partial int Value { get; set; }
}
