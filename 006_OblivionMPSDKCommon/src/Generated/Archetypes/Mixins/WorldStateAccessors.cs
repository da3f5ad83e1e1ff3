/*
 * Implements the Flags collection behind the WorldState mixin on top of the entity's
 * WorldStateComponent. Reads such as GetFlags, ContainsFlags and FlagsCount go straight to the
 * component. Every mutator is tagged as changing WorldState.Field.Flags and first calls
 * handle.Mirrors for the Flags field; it returns without a change when that check fails, and
 * otherwise edits the list on the component. Has tells whether an entity carries the component at
 * all. Components, assigned once in the static constructor, is the set the mixin reports for
 * matching and for its create and delete observers.
 */
using BraviLor.SDK.Entities;
using BraviLor.Relay.Common.Oblivion.ECS.Components;
using BraviLor.Relay.Common.Oblivion.ECS.Values;
using System.ComponentModel;
using System.Numerics;
using BraviLor.SDK.Attributes.Generated;
using BraviLor.SDK.Archetypes;
using BraviLor.Native.Container;

namespace OblivionMP.SDK.Common.Archetypes.Mixins {
  [EditorBrowsable(EditorBrowsableState.Never)]
  public static class WorldStateAccessors {
    static WorldStateAccessors() {
      Components = BraviLor.SDK.Archetypes.ComponentSet.Of<BraviLor.Relay.Common.Oblivion.ECS.Components.WorldStateComponent>();
    }
    public static BraviLor.SDK.Archetypes.ComponentSet Components { get; }
    /// <summary>
    /// Has lets callers check for the component before calling the other methods, which read it
    /// with GetComponent and make no such check.
    /// </summary>
    public static bool Has(in BraviLor.SDK.Entities.EntityHandle handle) {
      return handle.HasComponent<BraviLor.Relay.Common.Oblivion.ECS.Components.WorldStateComponent>();
    }
    /// <summary>
    /// Returns the list's ReadOnly form. To change the list, use SetFlags or the element mutators
    /// so that the Mirrors check and the Changes tag apply.
    /// </summary>
    public static BraviLor.Native.Container.NativeList<BraviLor.Relay.Common.Oblivion.ECS.Values.WorldFlagEntry>.ReadOnly GetFlags(scoped in BraviLor.SDK.Entities.EntityHandle handle) {
      return handle.GetComponent<BraviLor.Relay.Common.Oblivion.ECS.Components.WorldStateComponent>().GetFlags();
    }
    [Changes("WorldState.Field.Flags")]
    public static void SetFlags(scoped in BraviLor.SDK.Entities.EntityHandle handle, in BraviLor.Native.Container.NativeList<BraviLor.Relay.Common.Oblivion.ECS.Values.WorldFlagEntry> value) {
      // The same Mirrors test on the Flags list guards every mutator here. When it is false, the
      // list stays as it was and the call returns silently.
      if (!handle.Mirrors<BraviLor.Relay.Common.Oblivion.ECS.Components.WorldStateComponent, BraviLor.Native.Container.NativeList<BraviLor.Relay.Common.Oblivion.ECS.Values.WorldFlagEntry>>(BraviLor.Relay.Common.Oblivion.ECS.Components.WorldStateComponent.Fields.Flags)) {
        return;
      }
      handle.GetComponent<BraviLor.Relay.Common.Oblivion.ECS.Components.WorldStateComponent>().SetFlags(ref value);
    }
    /// <summary>
    /// Index reads make no Mirrors check; only the mutators are gated.
    /// </summary>
    public static BraviLor.Relay.Common.Oblivion.ECS.Values.WorldFlagEntry GetFlags(scoped in BraviLor.SDK.Entities.EntityHandle handle, int index) {
      return handle.GetComponent<BraviLor.Relay.Common.Oblivion.ECS.Components.WorldStateComponent>().GetFlags(index);
    }
    [Changes("WorldState.Field.Flags")]
    public static void SetFlags(scoped in BraviLor.SDK.Entities.EntityHandle handle, int index, in BraviLor.Relay.Common.Oblivion.ECS.Values.WorldFlagEntry value) {
      if (!handle.Mirrors<BraviLor.Relay.Common.Oblivion.ECS.Components.WorldStateComponent, BraviLor.Native.Container.NativeList<BraviLor.Relay.Common.Oblivion.ECS.Values.WorldFlagEntry>>(BraviLor.Relay.Common.Oblivion.ECS.Components.WorldStateComponent.Fields.Flags)) {
        return;
      }
      handle.GetComponent<BraviLor.Relay.Common.Oblivion.ECS.Components.WorldStateComponent>().SetFlags(index, ref value);
    }
    /// <summary>
    /// Contains is a read, so it is neither gated by Mirrors nor tagged with Changes.
    /// </summary>
    public static bool ContainsFlags(scoped in BraviLor.SDK.Entities.EntityHandle handle, in BraviLor.Relay.Common.Oblivion.ECS.Values.WorldFlagEntry value) {
      return handle.GetComponent<BraviLor.Relay.Common.Oblivion.ECS.Components.WorldStateComponent>().ContainsFlags(ref value);
    }
    [Changes("WorldState.Field.Flags")]
    public static void AddFlags(scoped in BraviLor.SDK.Entities.EntityHandle handle, in BraviLor.Relay.Common.Oblivion.ECS.Values.WorldFlagEntry value) {
      if (!handle.Mirrors<BraviLor.Relay.Common.Oblivion.ECS.Components.WorldStateComponent, BraviLor.Native.Container.NativeList<BraviLor.Relay.Common.Oblivion.ECS.Values.WorldFlagEntry>>(BraviLor.Relay.Common.Oblivion.ECS.Components.WorldStateComponent.Fields.Flags)) {
        return;
      }
      handle.GetComponent<BraviLor.Relay.Common.Oblivion.ECS.Components.WorldStateComponent>().AddFlags(ref value);
    }
    [Changes("WorldState.Field.Flags")]
    public static void InsertFlags(scoped in BraviLor.SDK.Entities.EntityHandle handle, int index, in BraviLor.Relay.Common.Oblivion.ECS.Values.WorldFlagEntry value) {
      if (!handle.Mirrors<BraviLor.Relay.Common.Oblivion.ECS.Components.WorldStateComponent, BraviLor.Native.Container.NativeList<BraviLor.Relay.Common.Oblivion.ECS.Values.WorldFlagEntry>>(BraviLor.Relay.Common.Oblivion.ECS.Components.WorldStateComponent.Fields.Flags)) {
        return;
      }
      handle.GetComponent<BraviLor.Relay.Common.Oblivion.ECS.Components.WorldStateComponent>().InsertFlags(index, ref value);
    }
    [Changes("WorldState.Field.Flags")]
    public static BraviLor.Relay.Common.Oblivion.ECS.Values.WorldFlagEntry RemoveAtFlags(scoped in BraviLor.SDK.Entities.EntityHandle handle, int index) {
      // Without a mirror, the removal is skipped and a default WorldFlagEntry is returned instead
      // of an element of the list.
      if (!handle.Mirrors<BraviLor.Relay.Common.Oblivion.ECS.Components.WorldStateComponent, BraviLor.Native.Container.NativeList<BraviLor.Relay.Common.Oblivion.ECS.Values.WorldFlagEntry>>(BraviLor.Relay.Common.Oblivion.ECS.Components.WorldStateComponent.Fields.Flags)) {
        return default(BraviLor.Relay.Common.Oblivion.ECS.Values.WorldFlagEntry);
      }
      return handle.GetComponent<BraviLor.Relay.Common.Oblivion.ECS.Components.WorldStateComponent>().RemoveAtFlags(index);
    }
    [Changes("WorldState.Field.Flags")]
    public static void ClearFlags(scoped in BraviLor.SDK.Entities.EntityHandle handle) {
      if (!handle.Mirrors<BraviLor.Relay.Common.Oblivion.ECS.Components.WorldStateComponent, BraviLor.Native.Container.NativeList<BraviLor.Relay.Common.Oblivion.ECS.Values.WorldFlagEntry>>(BraviLor.Relay.Common.Oblivion.ECS.Components.WorldStateComponent.Fields.Flags)) {
        return;
      }
      handle.GetComponent<BraviLor.Relay.Common.Oblivion.ECS.Components.WorldStateComponent>().ClearFlags();
    }
    /// <summary>
    /// Count comes from the component directly, with no Mirrors check.
    /// </summary>
    public static int FlagsCount(scoped in BraviLor.SDK.Entities.EntityHandle handle) {
      return handle.GetComponent<BraviLor.Relay.Common.Oblivion.ECS.Components.WorldStateComponent>().FlagsCount;
    }
  }
}
