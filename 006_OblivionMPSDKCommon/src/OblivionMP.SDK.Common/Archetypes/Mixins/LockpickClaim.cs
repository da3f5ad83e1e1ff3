/*
 * Attaches a lockpick claim to an entity: a reference id and the picker's PlayerId, both kept in
 * one LockpickClaimComponent and replicated both ways. Properties forward to the accessor class
 * through the handle, and Field holds matching static descriptors.
 */
namespace OblivionMP.SDK.Common.Archetypes.Mixins;

using BraviLor.Api.Idents;
using BraviLor.Relay.Common.Oblivion.ECS.Components;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Archetypes.Access;
using BraviLor.SDK.Attributes;
using BraviLor.SDK.Attributes.Generated;
using BraviLor.SDK.Entities;
using BraviLor.SDK.Archetypes.Core;

[ArchetypeMixin(Replication.Both)]
[ExplicitComponent(typeof(LockpickClaimComponent))]
public readonly partial struct LockpickClaim(EntityHandle handle) : IArchetypeMixin
{
    /// <summary>
    /// RefId is a bare uint rather than the FormId the lock mixins use, and no conversion between
    /// the two is done here.
    /// </summary>
    public uint RefId
    {
        get { return LockpickClaimAccessors.GetRefId(in _handle); }
        set { LockpickClaimAccessors.SetRefId(in _handle, value); }
    }

    public PlayerId Picker
    {
        get { return LockpickClaimAccessors.GetPicker(in _handle); }
        set { LockpickClaimAccessors.SetPicker(in _handle, value); }
    }

    public static class Field
    {
        public static Shape<LockpickClaim> All { get; } = Shape.Of<LockpickClaim, LockpickClaimComponent>();

        public static Value<LockpickClaim, uint>
            RefId { get; } = Value.Of<LockpickClaim, LockpickClaimComponent, uint>(
                /* component field */ LockpickClaimComponent.Fields.RefId);

        public static Value<LockpickClaim, PlayerId>
            Picker { get; } = Value.Of<LockpickClaim, LockpickClaimComponent, PlayerId>(
                /* component field */ LockpickClaimComponent.Fields.Picker);
    }
}
