/*
 * Presents an entity's LockComponent as LockState, with Level and IsLocked readable and writable
 * on an instance and also named as Field descriptors, replicated both ways.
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
[ExplicitComponent(typeof(LockComponent))]
public readonly partial struct LockState(EntityHandle handle) : IArchetypeMixin
{
    /// <summary>
    /// Level and IsLocked are stored side by side but set one at a time, and nothing here ties them
    /// together; a caller that changes both makes two separate writes through the handle.
    /// </summary>
    public int Level
    {
        get { return LockStateAccessors.GetLevel(in _handle); }
        set { LockStateAccessors.SetLevel(in _handle, value); }
    }

    public bool IsLocked
    {
        get { return LockStateAccessors.GetIsLocked(in _handle); }
        set { LockStateAccessors.SetIsLocked(in _handle, value); }
    }

    public static class Field
    {
        public static Shape<LockState> All { get; } = Shape.Of<LockState, LockComponent>();

        public static Value<LockState, int>
            Level { get; } = Value.Of<LockState, LockComponent, int>(
                /* component field */ LockComponent.Fields.Level);

        public static Value<LockState, bool>
            IsLocked { get; } = Value.Of<LockState, LockComponent, bool>(
                /* component field */ LockComponent.Fields.IsLocked);
    }
}
