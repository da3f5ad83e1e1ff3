using OblivionMP.SDK.Common.Archetypes.Mixins;
using BraviLor.SDK.Attributes;

namespace OblivionMP.SDK.Serverside.Archetypes;

[Archetype(
    Networked = false)]
[Include(typeof(ItemValuesMixin))]
public readonly partial struct ItemValues
{
}
