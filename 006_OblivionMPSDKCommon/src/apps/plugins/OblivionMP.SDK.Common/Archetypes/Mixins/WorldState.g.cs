using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Archetypes.Core;
using BraviLor.SDK.Entities;
using BraviLor.SDK.Attributes;
using BraviLor.SDK.Attributes.Generated;
using BraviLor.Relay.Common.Oblivion;
using BraviLor.Relay.Common.Oblivion.ECS.Components;
using BraviLor.Native.Container;

namespace OblivionMP.SDK.Common.Archetypes.Mixins
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public static class WorldStateAccessors
    {
        public static bool Has(in EntityHandle handle)
        {
            return handle.HasComponent<global::BraviLor.Relay.Common.Oblivion.ECS.Components.WorldStateComponent>();
        }

        public static global::BraviLor.Native.Container.NativeList<global::BraviLor.Relay.Common.Oblivion.ECS.Values.WorldFlagEntry>.ReadOnly GetFlags(scoped in EntityHandle handle)
        {
            return handle.GetComponent<global::BraviLor.Relay.Common.Oblivion.ECS.Components.WorldStateComponent>().GetFlags();
        }

        public static void SetFlags(scoped in EntityHandle handle, in global::BraviLor.Native.Container.NativeList<global::BraviLor.Relay.Common.Oblivion.ECS.Values.WorldFlagEntry> value)
        {
            if (!handle.Mirrors<global::BraviLor.Relay.Common.Oblivion.ECS.Components.WorldStateComponent, global::BraviLor.Native.Container.NativeList<global::BraviLor.Relay.Common.Oblivion.ECS.Values.WorldFlagEntry>>(global::BraviLor.Relay.Common.Oblivion.ECS.Components.WorldStateComponent.Fields.Flags))
            {
                return;
            }
            handle.GetComponent<global::BraviLor.Relay.Common.Oblivion.ECS.Components.WorldStateComponent>().SetFlags(in value);
        }

/// <summary>
/// Gets the <see cref="global::BraviLor.Relay.Common.Oblivion.ECS.Values.WorldFlagEntry" /> value at the specified index.
/// </summary>
/// <param name="handle">The archetype handle.</param>
/// <param name="index">Zero-based index of the element to retrieve.</param>
public static global::BraviLor.Relay.Common.Oblivion.ECS.Values.WorldFlagEntry GetFlags(scoped in EntityHandle handle, int index)
        {
            return handle.GetComponent<global::BraviLor.Relay.Common.Oblivion.ECS.Components.WorldStateComponent>().GetFlags(index);
        }

/// <summary>
/// Sets the <see cref="global::BraviLor.Relay.Common.Oblivion.ECS.Values.WorldFlagEntry" /> value at the specified index.
/// </summary>
/// <param name="handle">The archetype handle.</param>
/// <param name="index">Zero-based index of the element to set.</param>
/// <param name="value">The value to store at the specified index.</param>
public static void SetFlags(scoped in EntityHandle handle, int index, in global::BraviLor.Relay.Common.Oblivion.ECS.Values.WorldFlagEntry value)
        {
            if (!handle.Mirrors<global::BraviLor.Relay.Common.Oblivion.ECS.Components.WorldStateComponent, global::BraviLor.Native.Container.NativeList<global::BraviLor.Relay.Common.Oblivion.ECS.Values.WorldFlagEntry>>(global::BraviLor.Relay.Common.Oblivion.ECS.Components.WorldStateComponent.Fields.Flags))
            {
                return;
            }
            handle.GetComponent<global::BraviLor.Relay.Common.Oblivion.ECS.Components.WorldStateComponent>().SetFlags(index, in value);
        }

/// <summary>
/// Determines whether the list contains a specific <see cref="global::BraviLor.Relay.Common.Oblivion.ECS.Values.WorldFlagEntry" /> value using the default equality comparer.
/// </summary>
/// <param name="handle">The archetype handle.</param>
/// <param name="value">The value to search for.</param>
/// <returns><see langword="true" /> if the value is found; otherwise <see langword="false" />.</returns>
public static bool ContainsFlags(scoped in EntityHandle handle, in global::BraviLor.Relay.Common.Oblivion.ECS.Values.WorldFlagEntry value)
        {
            return handle.GetComponent<global::BraviLor.Relay.Common.Oblivion.ECS.Components.WorldStateComponent>().ContainsFlags(in value);
        }

/// <summary>
/// Appends a <see cref="global::BraviLor.Relay.Common.Oblivion.ECS.Values.WorldFlagEntry" /> value to the end of the list. If the underlying capacity is insufficient, the backing storage is grown automatically.
/// </summary>
/// <param name="handle">The archetype handle.</param>
/// <param name="value">The value to append.</param>
public static void AddFlags(scoped in EntityHandle handle, in global::BraviLor.Relay.Common.Oblivion.ECS.Values.WorldFlagEntry value)
        {
            if (!handle.Mirrors<global::BraviLor.Relay.Common.Oblivion.ECS.Components.WorldStateComponent, global::BraviLor.Native.Container.NativeList<global::BraviLor.Relay.Common.Oblivion.ECS.Values.WorldFlagEntry>>(global::BraviLor.Relay.Common.Oblivion.ECS.Components.WorldStateComponent.Fields.Flags))
            {
                return;
            }
            handle.GetComponent<global::BraviLor.Relay.Common.Oblivion.ECS.Components.WorldStateComponent>().AddFlags(in value);
        }

/// <summary>
/// Inserts a <see cref="global::BraviLor.Relay.Common.Oblivion.ECS.Values.WorldFlagEntry" /> value at the specified index, shifting subsequent elements to the right.
/// </summary>
/// <param name="handle">The archetype handle.</param>
/// <param name="index">Zero-based index at which to insert the value.</param>
/// <param name="value">The value to insert.</param>
public static void InsertFlags(scoped in EntityHandle handle, int index, in global::BraviLor.Relay.Common.Oblivion.ECS.Values.WorldFlagEntry value)
        {
            if (!handle.Mirrors<global::BraviLor.Relay.Common.Oblivion.ECS.Components.WorldStateComponent, global::BraviLor.Native.Container.NativeList<global::BraviLor.Relay.Common.Oblivion.ECS.Values.WorldFlagEntry>>(global::BraviLor.Relay.Common.Oblivion.ECS.Components.WorldStateComponent.Fields.Flags))
            {
                return;
            }
            handle.GetComponent<global::BraviLor.Relay.Common.Oblivion.ECS.Components.WorldStateComponent>().InsertFlags(index, in value);
        }

/// <summary>
/// Removes the element at the specified index and returns its value. Subsequent elements are shifted left to fill the gap.
/// </summary>
/// <param name="handle">The archetype handle.</param>
/// <param name="index">Zero-based index of the element to remove.</param>
/// <returns>The value of the element that was removed.</returns>
public static global::BraviLor.Relay.Common.Oblivion.ECS.Values.WorldFlagEntry RemoveAtFlags(scoped in EntityHandle handle, int index)
        {
            if (!handle.Mirrors<global::BraviLor.Relay.Common.Oblivion.ECS.Components.WorldStateComponent, global::BraviLor.Native.Container.NativeList<global::BraviLor.Relay.Common.Oblivion.ECS.Values.WorldFlagEntry>>(global::BraviLor.Relay.Common.Oblivion.ECS.Components.WorldStateComponent.Fields.Flags))
            {
                return default;
            }
            return handle.GetComponent<global::BraviLor.Relay.Common.Oblivion.ECS.Components.WorldStateComponent>().RemoveAtFlags(index);
        }

/// <summary>
/// Clears the list. The underlying capacity is retained so subsequent additions may not require reallocation.
/// </summary>
/// <param name="handle">The archetype handle.</param>
public static void ClearFlags(scoped in EntityHandle handle)
        {
            if (!handle.Mirrors<global::BraviLor.Relay.Common.Oblivion.ECS.Components.WorldStateComponent, global::BraviLor.Native.Container.NativeList<global::BraviLor.Relay.Common.Oblivion.ECS.Values.WorldFlagEntry>>(global::BraviLor.Relay.Common.Oblivion.ECS.Components.WorldStateComponent.Fields.Flags))
            {
                return;
            }
            handle.GetComponent<global::BraviLor.Relay.Common.Oblivion.ECS.Components.WorldStateComponent>().ClearFlags();
        }

/// <summary>
/// Gets the number of elements currently in the list.
/// </summary>
/// <param name="handle">The archetype handle.</param>
public static int FlagsCount(scoped in EntityHandle handle)
        {
            return handle.GetComponent<global::BraviLor.Relay.Common.Oblivion.ECS.Components.WorldStateComponent>().FlagsCount;
        }

        public static ComponentSet Components { get; } = ComponentSet.Of<global::BraviLor.Relay.Common.Oblivion.ECS.Components.WorldStateComponent>();
    }

/// <summary>
/// Ref struct wrapper for list operations on Flags.
/// </summary>
public readonly ref struct WorldStateFlags
    {
        private readonly EntityHandle _handle;

        public WorldStateFlags(in EntityHandle handle)
        {
            _handle = handle;
        }

        /// <inheritdoc cref="WorldStateAccessors.GetFlags(in BraviLor.SDK.Entities.EntityHandle)" />
        public global::BraviLor.Native.Container.NativeList<global::BraviLor.Relay.Common.Oblivion.ECS.Values.WorldFlagEntry>.ReadOnly Get()
        {
            return WorldStateAccessors.GetFlags(in _handle);
        }

        /// <inheritdoc cref="WorldStateAccessors.SetFlags(in BraviLor.SDK.Entities.EntityHandle, in BraviLor.Native.Container.NativeList&lt;BraviLor.Relay.Common.Oblivion.ECS.Values.WorldFlagEntry&gt;)" />
        public void Set(in global::BraviLor.Native.Container.NativeList<global::BraviLor.Relay.Common.Oblivion.ECS.Values.WorldFlagEntry> value)
        {
            WorldStateAccessors.SetFlags(in _handle, in value);
        }

        /// <inheritdoc cref="WorldStateAccessors.GetFlags(in BraviLor.SDK.Entities.EntityHandle, int)" />
        public global::BraviLor.Relay.Common.Oblivion.ECS.Values.WorldFlagEntry Get(int index)
        {
            return WorldStateAccessors.GetFlags(in _handle, index);
        }

        /// <inheritdoc cref="WorldStateAccessors.SetFlags(in BraviLor.SDK.Entities.EntityHandle, int, in BraviLor.Relay.Common.Oblivion.ECS.Values.WorldFlagEntry)" />
        public void Set(int index, in global::BraviLor.Relay.Common.Oblivion.ECS.Values.WorldFlagEntry value)
        {
            WorldStateAccessors.SetFlags(in _handle, index, in value);
        }

        /// <inheritdoc cref="WorldStateAccessors.ContainsFlags(in BraviLor.SDK.Entities.EntityHandle, in BraviLor.Relay.Common.Oblivion.ECS.Values.WorldFlagEntry)" />
        public bool Contains(in global::BraviLor.Relay.Common.Oblivion.ECS.Values.WorldFlagEntry value)
        {
            return WorldStateAccessors.ContainsFlags(in _handle, in value);
        }

        /// <inheritdoc cref="WorldStateAccessors.AddFlags(in BraviLor.SDK.Entities.EntityHandle, in BraviLor.Relay.Common.Oblivion.ECS.Values.WorldFlagEntry)" />
        public void Add(in global::BraviLor.Relay.Common.Oblivion.ECS.Values.WorldFlagEntry value)
        {
            WorldStateAccessors.AddFlags(in _handle, in value);
        }

        /// <inheritdoc cref="WorldStateAccessors.InsertFlags(in BraviLor.SDK.Entities.EntityHandle, int, in BraviLor.Relay.Common.Oblivion.ECS.Values.WorldFlagEntry)" />
        public void Insert(int index, in global::BraviLor.Relay.Common.Oblivion.ECS.Values.WorldFlagEntry value)
        {
            WorldStateAccessors.InsertFlags(in _handle, index, in value);
        }

        /// <inheritdoc cref="WorldStateAccessors.RemoveAtFlags(in BraviLor.SDK.Entities.EntityHandle, int)" />
        public global::BraviLor.Relay.Common.Oblivion.ECS.Values.WorldFlagEntry RemoveAt(int index)
        {
            return WorldStateAccessors.RemoveAtFlags(in _handle, index);
        }

        /// <inheritdoc cref="WorldStateAccessors.ClearFlags(in BraviLor.SDK.Entities.EntityHandle)" />
        public void Clear()
        {
            WorldStateAccessors.ClearFlags(in _handle);
        }

        /// <inheritdoc cref="WorldStateAccessors.FlagsCount(in BraviLor.SDK.Entities.EntityHandle)" />
        public int Count => WorldStateAccessors.FlagsCount(in _handle);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    internal static class WorldStateExtends
    {
        [ModuleInitializer]
        public static void Register()
        {
            ArchetypeRegistry.Extend(typeof(World), typeof(WorldState), WorldStateAccessors.Components);
        }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static class WorldStateOnWorld
    {
        /// <inheritdoc cref="WorldStateAccessors.GetFlags(in BraviLor.SDK.Entities.EntityHandle)" />
        public static global::BraviLor.Native.Container.NativeList<global::BraviLor.Relay.Common.Oblivion.ECS.Values.WorldFlagEntry>.ReadOnly GetFlags(this in global::BraviLor.SDK.Archetypes.Core.World shape)
        {
            var handle = global::BraviLor.SDK.Entities.EntityHandle.Of(in shape);
            return WorldStateAccessors.GetFlags(in handle);
        }

        /// <inheritdoc cref="WorldStateAccessors.SetFlags(in BraviLor.SDK.Entities.EntityHandle, in BraviLor.Native.Container.NativeList&lt;BraviLor.Relay.Common.Oblivion.ECS.Values.WorldFlagEntry&gt;)" />
        [Changes("WorldState.Field.Flags")]
        public static void SetFlags(this in global::BraviLor.SDK.Archetypes.Core.World shape, in global::BraviLor.Native.Container.NativeList<global::BraviLor.Relay.Common.Oblivion.ECS.Values.WorldFlagEntry> value)
        {
            var handle = global::BraviLor.SDK.Entities.EntityHandle.Of(in shape);
            WorldStateAccessors.SetFlags(in handle, in value);
        }

        /// <inheritdoc cref="WorldStateAccessors.GetFlags(in BraviLor.SDK.Entities.EntityHandle, int)" />
        public static global::BraviLor.Relay.Common.Oblivion.ECS.Values.WorldFlagEntry GetFlags(this in global::BraviLor.SDK.Archetypes.Core.World shape, int index)
        {
            var handle = global::BraviLor.SDK.Entities.EntityHandle.Of(in shape);
            return WorldStateAccessors.GetFlags(in handle, index);
        }

        /// <inheritdoc cref="WorldStateAccessors.SetFlags(in BraviLor.SDK.Entities.EntityHandle, int, in BraviLor.Relay.Common.Oblivion.ECS.Values.WorldFlagEntry)" />
        [Changes("WorldState.Field.Flags")]
        public static void SetFlags(this in global::BraviLor.SDK.Archetypes.Core.World shape, int index, in global::BraviLor.Relay.Common.Oblivion.ECS.Values.WorldFlagEntry value)
        {
            var handle = global::BraviLor.SDK.Entities.EntityHandle.Of(in shape);
            WorldStateAccessors.SetFlags(in handle, index, in value);
        }

        /// <inheritdoc cref="WorldStateAccessors.ContainsFlags(in BraviLor.SDK.Entities.EntityHandle, in BraviLor.Relay.Common.Oblivion.ECS.Values.WorldFlagEntry)" />
        public static bool ContainsFlags(this in global::BraviLor.SDK.Archetypes.Core.World shape, in global::BraviLor.Relay.Common.Oblivion.ECS.Values.WorldFlagEntry value)
        {
            var handle = global::BraviLor.SDK.Entities.EntityHandle.Of(in shape);
            return WorldStateAccessors.ContainsFlags(in handle, in value);
        }

        /// <inheritdoc cref="WorldStateAccessors.AddFlags(in BraviLor.SDK.Entities.EntityHandle, in BraviLor.Relay.Common.Oblivion.ECS.Values.WorldFlagEntry)" />
        [Changes("WorldState.Field.Flags")]
        public static void AddFlags(this in global::BraviLor.SDK.Archetypes.Core.World shape, in global::BraviLor.Relay.Common.Oblivion.ECS.Values.WorldFlagEntry value)
        {
            var handle = global::BraviLor.SDK.Entities.EntityHandle.Of(in shape);
            WorldStateAccessors.AddFlags(in handle, in value);
        }

        /// <inheritdoc cref="WorldStateAccessors.InsertFlags(in BraviLor.SDK.Entities.EntityHandle, int, in BraviLor.Relay.Common.Oblivion.ECS.Values.WorldFlagEntry)" />
        [Changes("WorldState.Field.Flags")]
        public static void InsertFlags(this in global::BraviLor.SDK.Archetypes.Core.World shape, int index, in global::BraviLor.Relay.Common.Oblivion.ECS.Values.WorldFlagEntry value)
        {
            var handle = global::BraviLor.SDK.Entities.EntityHandle.Of(in shape);
            WorldStateAccessors.InsertFlags(in handle, index, in value);
        }

        /// <inheritdoc cref="WorldStateAccessors.RemoveAtFlags(in BraviLor.SDK.Entities.EntityHandle, int)" />
        [Changes("WorldState.Field.Flags")]
        public static global::BraviLor.Relay.Common.Oblivion.ECS.Values.WorldFlagEntry RemoveAtFlags(this in global::BraviLor.SDK.Archetypes.Core.World shape, int index)
        {
            var handle = global::BraviLor.SDK.Entities.EntityHandle.Of(in shape);
            return WorldStateAccessors.RemoveAtFlags(in handle, index);
        }

        /// <inheritdoc cref="WorldStateAccessors.ClearFlags(in BraviLor.SDK.Entities.EntityHandle)" />
        [Changes("WorldState.Field.Flags")]
        public static void ClearFlags(this in global::BraviLor.SDK.Archetypes.Core.World shape)
        {
            var handle = global::BraviLor.SDK.Entities.EntityHandle.Of(in shape);
            WorldStateAccessors.ClearFlags(in handle);
        }

        extension(in global::BraviLor.SDK.Archetypes.Core.World shape)
        {
            /// <inheritdoc cref="WorldStateAccessors.FlagsCount(in BraviLor.SDK.Entities.EntityHandle)" />
            public int FlagsCount
            {
                get
                {
                    var handle = global::BraviLor.SDK.Entities.EntityHandle.Of(in shape);
                    return WorldStateAccessors.FlagsCount(in handle);
                }
            }
        }

    }
}
