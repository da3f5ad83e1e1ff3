/*
 * Declares five ECS archetype mixins. Each is a readonly partial struct, bound by
 * ExplicitComponent to one relay component type and tagged with a replication mode. Each mixin's
 * nested Field class exposes a Shape covering that whole component. It also exposes typed Value
 * accessors, each built from one of the component's Fields descriptors, so callers can address a
 * field through the mixin rather than the component.
 */
using System.ComponentModel;
using BraviLor.Api.Idents;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Archetypes.Access;
using BraviLor.SDK.Attributes;
using BraviLor.Relay.Common.Oblivion.ECS.Components;
using BraviLor.Relay.Common.Oblivion.ECS.Values;
using BraviLor.Relay.Common.Oblivion.ECS.Values.Scripting;
using BraviLor.SDK.Entities;

namespace OblivionMP.SDK.Common.Archetypes.Mixins;

[ArchetypeMixin(Replication.OwnershipBased)]
[ExplicitComponent(typeof(RefIdComponent))]
public readonly partial struct RefIdMixin : IArchetypeMixin
{
    /// <summary>
    /// Field members are static get-only auto-properties, so each Shape and Value is built once
    /// when the class is first used and then shared. The first type argument ties every accessor to
    /// RefIdMixin.
    /// </summary>
    public static class Field
    {
        public static Shape<RefIdMixin> All { get; } = Shape.Of<RefIdMixin, RefIdComponent>();
        public static Value<RefIdMixin, uint> RefId { get; } = Value.Of<RefIdMixin, RefIdComponent, uint>(RefIdComponent.Fields.RefId);
    }
}

[ArchetypeMixin(Replication.ServerAuthoritative)]
[ExplicitComponent(typeof(ScriptPolicyComponent))]
public readonly partial struct ScriptPolicy : IArchetypeMixin
{
    /// <summary>
    /// This mixin uses ServerAuthoritative replication, while RefIdMixin uses OwnershipBased. Run
    /// and Target are separate values typed ScriptRunPolicy and ScriptTargetPolicy.
    /// </summary>
    public static class Field
    {
        public static Shape<ScriptPolicy> All { get; } = Shape.Of<ScriptPolicy, ScriptPolicyComponent>();
        public static Value<ScriptPolicy, ScriptRunPolicy> Run { get; } = Value.Of<ScriptPolicy, ScriptPolicyComponent, ScriptRunPolicy>(ScriptPolicyComponent.Fields.Run);
        public static Value<ScriptPolicy, ScriptTargetPolicy> Target { get; } = Value.Of<ScriptPolicy, ScriptPolicyComponent, ScriptTargetPolicy>(ScriptPolicyComponent.Fields.Target);
    }
}

[ArchetypeMixin(Replication.OwnershipBased)]
[ExplicitComponent(typeof(ParentCellComponent))]
public readonly partial struct ParentCell : IArchetypeMixin
{
    public static class Field
    {
        public static Shape<ParentCell> All { get; } = Shape.Of<ParentCell, ParentCellComponent>();
        /// <summary>
        /// Kind, X and Y all live on the one ParentCellComponent, so the All shape covers the three
        /// together.
        /// </summary>
        public static Value<ParentCell, ParentCellKind> Kind { get; } = Value.Of<ParentCell, ParentCellComponent, ParentCellKind>(ParentCellComponent.Fields.Kind);
        public static Value<ParentCell, int> X { get; } = Value.Of<ParentCell, ParentCellComponent, int>(ParentCellComponent.Fields.X);
        public static Value<ParentCell, int> Y { get; } = Value.Of<ParentCell, ParentCellComponent, int>(ParentCellComponent.Fields.Y);
    }
}

[EditorBrowsable(EditorBrowsableState.Never)]
[ArchetypeMixin(Replication.ServerAuthoritative)]
[ExplicitComponent(typeof(RiddenByComponent))]
public readonly partial struct RiddenBy : IArchetypeMixin
{
    /// <summary>
    /// EditorBrowsable(Never) hides RiddenBy from editor completion lists, but it stays public and
    /// usable. The rider is exposed both as a PlayerId and as a uint reference id from the same
    /// component.
    /// </summary>
    public static class Field
    {
        public static Shape<RiddenBy> All { get; } = Shape.Of<RiddenBy, RiddenByComponent>();
        public static Value<RiddenBy, PlayerId> Rider { get; } = Value.Of<RiddenBy, RiddenByComponent, PlayerId>(RiddenByComponent.Fields.Rider);
        public static Value<RiddenBy, uint> RiderRefId { get; } = Value.Of<RiddenBy, RiddenByComponent, uint>(RiddenByComponent.Fields.RiderRefId);
    }
}

[ArchetypeMixin(Replication.OwnershipBased)]
[ExplicitComponent(typeof(QuiverComponent))]
public readonly partial struct Quiver : IArchetypeMixin
{
    public static class Field
    {
        public static Shape<Quiver> All { get; } = Shape.Of<Quiver, QuiverComponent>();
        /// <summary>
        /// HasQuiver and ArrowCount are independent values, and nothing here ties the count to the
        /// flag.
        /// </summary>
        public static Value<Quiver, bool> HasQuiver { get; } = Value.Of<Quiver, QuiverComponent, bool>(QuiverComponent.Fields.HasQuiver);
        public static Value<Quiver, int> ArrowCount { get; } = Value.Of<Quiver, QuiverComponent, int>(QuiverComponent.Fields.ArrowCount);
    }
}
