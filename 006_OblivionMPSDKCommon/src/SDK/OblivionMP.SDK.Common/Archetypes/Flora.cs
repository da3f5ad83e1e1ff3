using System.ComponentModel;
using OblivionMP.SDK.Common.Archetypes.Mixins;
using BraviLor.Api.Multiplayer.ECS.Tags;
using BraviLor.Relay.Common.Oblivion.ECS.Values;
using BraviLor.Relay.Common.Oblivion.ECS.Values.Scripting;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Attributes;
using BraviLor.SDK.Entities;

namespace OblivionMP.SDK.Common.Archetypes;

[Archetype]
[Include(typeof(RefIdMixin))]
[Include(typeof(BaseIdMixin))]
[Include(typeof(Transform))]
[Include(typeof(Presence))]
[Include(typeof(FloraState))]
[Include(typeof(ScriptPolicy))]
[Tag(typeof(AllowOwnershipTransferOnScopeEnterTag))]
[Tag(typeof(AllowOwnershipTransferOnScopeLeaveTag))]
public readonly partial struct Flora
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Flora(EntityHandle handle)
    {
        _handle = handle;
    }
}
