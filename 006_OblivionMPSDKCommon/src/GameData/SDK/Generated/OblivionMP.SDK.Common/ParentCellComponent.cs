/*
 * Reads and writes the Kind, X and Y fields of ParentCellComponent on an entity handle. Getters
 * fetch the component with GetComponent, and setters send the new value through handle.Write keyed
 * by the matching ParentCellComponent.Fields entry. X and Y also have TryGet variants that return
 * false and zero when the component is missing. Components names the single component type these
 * accessors use.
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
    public static class ParentCellAccessors
    {
        public static bool Has(in EntityHandle handle)
            => handle.HasComponent<ParentCellComponent>();

        /// <summary>
        /// Kind has only Get and Set here, with no TryGet, so check Has before reading it on an
        /// entity that may lack the component.
        /// </summary>
        public static ParentCellKind GetKind(in EntityHandle handle) => handle.GetComponent<ParentCellComponent>().Kind;

        public static void SetKind(
            in EntityHandle handle,
            global::BraviLor.Relay.Common.Oblivion.ECS.Values.ParentCellKind value
        )
        {
            handle.Write<
                ParentCellComponent,
                global::BraviLor.Relay.Common.Oblivion.ECS.Values.ParentCellKind
            >(ParentCellComponent.Fields.Kind, value);
        }

        public static int GetX(in EntityHandle handle) => handle.GetComponent<ParentCellComponent>().X;

        public static void SetX(
            in EntityHandle handle,
            int value
        )
        {
            // X and Y go through separate Write calls, one per field key, so changing both
            // coordinates takes SetX and then SetY.
            handle.Write<
                ParentCellComponent,
                int
            >(ParentCellComponent.Fields.X, value);
        }

        /// <summary>
        /// On a miss value is 0, which is also a valid coordinate, so (0, 0) from TryGetX and
        /// TryGetY means nothing unless both returned true.
        /// </summary>
        public static bool TryGetX(in EntityHandle handle, out int value)
        {
            if (handle.TryGetComponent<ParentCellComponent>(out var component))
            {
                value = component.X;
                return true;
            }

            value = default;
            return false;
        }

        public static int GetY(in EntityHandle handle) => handle.GetComponent<ParentCellComponent>().Y;

        public static void SetY(
            in EntityHandle handle,
            int value
        )
        {
            handle.Write<
                ParentCellComponent,
                int
            >(ParentCellComponent.Fields.Y, value);
        }

        public static bool TryGetY(in EntityHandle handle, out int value)
        {
            if (handle.TryGetComponent<ParentCellComponent>(out var component))
            {
                value = component.Y;
                return true;
            }

            value = default;
            return false;
        }

        /// <summary>
        /// Built once by the static initializer, holding only ParentCellComponent.
        /// </summary>
        public static ComponentSet Components { get; } = ComponentSet.Of
        <
            ParentCellComponent
        >();
    }
}
