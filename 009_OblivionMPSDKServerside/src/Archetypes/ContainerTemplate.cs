using OblivionMP.SDK.Common.Archetypes.Mixins;
using BraviLor.SDK.Attributes;

namespace OblivionMP.SDK.Serverside.Archetypes;

[Archetype(
    Networked = false)]
[Include(typeof(RefIdMixin))]
[Include(typeof(ContainerTemplateMixin))]
public readonly partial struct ContainerTemplate
{
}
