/*
 * Wraps an entity handle to give typed read and write access to the two fields of its
 * LockSeedOriginComponent, replicated both ways. Instance properties go through the accessor class
 * for one entity. The static Field descriptors name the same fields for code that works against
 * the component type rather than a particular instance.
 */
namespace OblivionMP.SDK.Common.Archetypes.Mixins;

using BraviLor.Relay.Common.Oblivion;
using BraviLor.Relay.Common.Oblivion.ECS.Components;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Archetypes.Access;
using BraviLor.SDK.Attributes;
using BraviLor.SDK.Attributes.Generated;
using BraviLor.SDK.Entities;
using BraviLor.SDK.Archetypes.Core;

[ArchetypeMixin(Replication.Both)]
[ExplicitComponent(typeof(LockSeedOriginComponent))]
public readonly partial struct LockSeedOrigin(EntityHandle handle) : IArchetypeMixin
{
    /// <summary>
    /// The struct is readonly and holds only the handle, so this setter cannot change the struct
    /// and instead writes to the entity's component; any other copy with the same handle sees the
    /// new value.
    /// </summary>
    public FormId Key
    {
        get { return LockSeedOriginAccessors.GetKey(in _handle); }
        set { LockSeedOriginAccessors.SetKey(in _handle, value); }
    }

    public bool IsLeveled
    {
        get { return LockSeedOriginAccessors.GetIsLeveled(in _handle); }
        set { LockSeedOriginAccessors.SetIsLeveled(in _handle, value); }
    }

    public static class Field
    {
        public static Shape<LockSeedOrigin> All { get; } = Shape.Of<LockSeedOrigin, LockSeedOriginComponent>();

        public static Value<LockSeedOrigin, FormId>
            Key { get; } = Value.Of<LockSeedOrigin, LockSeedOriginComponent, FormId>(
                /* component field */ LockSeedOriginComponent.Fields.Key);

        public static Value<LockSeedOrigin, bool>
            IsLeveled { get; } = Value.Of<LockSeedOrigin, LockSeedOriginComponent, bool>(
                /* component field */ LockSeedOriginComponent.Fields.IsLeveled);
    }
}
