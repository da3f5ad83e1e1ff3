/*
 * Gives static access to the three bool flags of PlayerActivityComponent on an entity handle:
 * InCombat, InDialogue and DetectedByOtherPlayer. Each flag has a getter that reads through
 * GetComponent. It also has a setter that writes through handle.Write with its key from
 * PlayerActivityComponent.Fields, and a TryGet that reports whether the component exists. The
 * flags are stored and written separately, and nothing here links one to another, so an entity can
 * be in combat and in dialogue at once.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using BraviLor.Api.Idents;
using BraviLor.Native.Container;
using BraviLor.Relay.Common.Oblivion;
using BraviLor.Relay.Common.Oblivion.ECS.Components;
using BraviLor.Relay.Common.Oblivion.ECS.Values;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Entities;

namespace OblivionMP.SDK.Common.Archetypes.Mixins
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public static class PlayerActivityAccessors
    {
        /// <summary>
        /// Probes for the component without reading it; the plain getters below don't make this
        /// check.
        /// </summary>
        public static bool Has(in EntityHandle handle)
            => handle.HasComponent<PlayerActivityComponent>();

        public static bool GetInCombat(in EntityHandle handle) => handle.GetComponent<PlayerActivityComponent>().InCombat;

        public static void SetInCombat(
            in EntityHandle handle,
            bool value
        )
        {
            // Passing the Fields.InCombat key with the value lets the handle see which flag
            // changed, rather than the whole component being replaced.
            handle.Write<
                PlayerActivityComponent,
                bool
            >(PlayerActivityComponent.Fields.InCombat, value);
        }

        /// <summary>
        /// A miss returns false with value false, the same as a present component whose flag is
        /// clear; only the return value tells them apart.
        /// </summary>
        public static bool TryGetInCombat(in EntityHandle handle, out bool value)
        {
            if (handle.TryGetComponent<PlayerActivityComponent>(out var component))
            {
                value = component.InCombat;
                return true;
            }

            value = default;
            return false;
        }

        public static bool GetInDialogue(in EntityHandle handle) => handle.GetComponent<PlayerActivityComponent>().InDialogue;

        public static void SetInDialogue(
            in EntityHandle handle,
            bool value
        )
        {
            handle.Write<
                PlayerActivityComponent,
                bool
            >(PlayerActivityComponent.Fields.InDialogue, value);
        }

        public static bool TryGetInDialogue(in EntityHandle handle, out bool value)
        {
            if (handle.TryGetComponent<PlayerActivityComponent>(out var component))
            {
                value = component.InDialogue;
                return true;
            }

            value = default;
            return false;
        }

        /// <summary>
        /// Read straight from the component; which other player did the detecting is not stored in
        /// these fields.
        /// </summary>
        public static bool GetDetectedByOtherPlayer(in EntityHandle handle) => handle.GetComponent<PlayerActivityComponent>().DetectedByOtherPlayer;

        public static void SetDetectedByOtherPlayer(
            in EntityHandle handle,
            bool value
        )
        {
            handle.Write<
                PlayerActivityComponent,
                bool
            >(PlayerActivityComponent.Fields.DetectedByOtherPlayer, value);
        }

        public static bool TryGetDetectedByOtherPlayer(in EntityHandle handle, out bool value)
        {
            if (handle.TryGetComponent<PlayerActivityComponent>(out var component))
            {
                value = component.DetectedByOtherPlayer;
                return true;
            }

            value = default;
            return false;
        }

        /// <summary>
        /// Built once by the static initializer, containing only PlayerActivityComponent.
        /// </summary>
        public static ComponentSet Components { get; } = ComponentSet.Of
        <
            PlayerActivityComponent
        >();
    }
}
