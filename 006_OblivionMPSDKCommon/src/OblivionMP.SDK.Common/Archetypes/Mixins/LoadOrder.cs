/*
 * Exposes a LoadOrderComponent's Plugins list as a mixin that extends World and replicates both
 * ways. The struct holds only an entity handle, and the static Field descriptors carry the binding
 * to the component.
 */
namespace OblivionMP.SDK.Common.Archetypes.Mixins;

using BraviLor.Native.Container;
using BraviLor.Relay.Common.Oblivion.ECS.Components;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Archetypes.Access;
using BraviLor.SDK.Attributes;
using BraviLor.SDK.Attributes.Generated;
using BraviLor.SDK.Entities;
using BraviLor.SDK.Archetypes.Core;

[ArchetypeMixin(Replication.Both)]
[Extends(typeof(World))]
[ExplicitComponent(typeof(LoadOrderComponent))]
[ExplicitCollection("Plugins")]
public readonly partial struct LoadOrder(EntityHandle handle) : IArchetypeMixin
{
    public static class Field
    {
        public static Shape<LoadOrder> All { get; } = Shape.Of<LoadOrder, LoadOrderComponent>();

        /// <summary>
        /// The factory receives only the entity handle, so each LoadOrderPlugins view is built when
        /// it is needed for the entity being accessed, not held by the descriptor.
        /// </summary>
        public static Collection<LoadOrder, LoadOrderPlugins>
            Plugins { get; } =
                Collection.Of<LoadOrder, LoadOrderComponent, NativeList<NativeString256>,
                    LoadOrderPlugins>(
                    /* component field */ LoadOrderComponent.Fields.Plugins,
                    /* view factory    */ (in EntityHandle h) => new LoadOrderPlugins(in h));
    }
}
