/*
 * Declares two more archetype mixins in the same pattern as the reference mixins. Each is bound to
 * a single component, and its Field class exposes a whole-component Shape plus one boolean Value
 * accessor per flag. Presence is ServerAuthoritative while PlayerActivity is OwnershipBased.
 */
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Archetypes.Access;
using BraviLor.SDK.Attributes;
using BraviLor.Relay.Common.Oblivion.ECS.Components;

namespace OblivionMP.SDK.Common.Archetypes.Mixins;

[ArchetypeMixin(Replication.ServerAuthoritative)]
[ExplicitComponent(typeof(PresenceComponent))]
public readonly partial struct Presence : IArchetypeMixin
{
    public static class Field
    {
        public static Shape<Presence> All { get; } = Shape.Of<Presence, PresenceComponent>();
        /// <summary>
        /// IsDisabled and IsDestroyed are separate flags read through separate accessors, and
        /// nothing here enforces any relation between them.
        /// </summary>
        public static Value<Presence, bool> IsDisabled { get; } = Value.Of<Presence, PresenceComponent, bool>(PresenceComponent.Fields.IsDisabled);
        public static Value<Presence, bool> IsDestroyed { get; } = Value.Of<Presence, PresenceComponent, bool>(PresenceComponent.Fields.IsDestroyed);
    }
}

[ArchetypeMixin(Replication.OwnershipBased)]
[ExplicitComponent(typeof(PlayerActivityComponent))]
public readonly partial struct PlayerActivity : IArchetypeMixin
{
    public static class Field
    {
        public static Shape<PlayerActivity> All { get; } = Shape.Of<PlayerActivity, PlayerActivityComponent>();
        /// <summary>
        /// The three activity flags are all bools on PlayerActivityComponent, so the All shape
        /// covers them together while each Value reaches one flag.
        /// </summary>
        public static Value<PlayerActivity, bool> InCombat { get; } = Value.Of<PlayerActivity, PlayerActivityComponent, bool>(PlayerActivityComponent.Fields.InCombat);
        public static Value<PlayerActivity, bool> InDialogue { get; } = Value.Of<PlayerActivity, PlayerActivityComponent, bool>(PlayerActivityComponent.Fields.InDialogue);
        public static Value<PlayerActivity, bool> DetectedByOtherPlayer { get; } = Value.Of<PlayerActivity, PlayerActivityComponent, bool>(PlayerActivityComponent.Fields.DetectedByOtherPlayer);
    }
}
