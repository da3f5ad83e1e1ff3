/*
 * Reads and writes an entity's AiIntentComponent through an EntityHandle: a ushort LastSeq value
 * and a Queue list of AiIntentEntry. A LastSeq write goes through handle.Write for that single
 * field. Each queue mutation first asks the handle whether it mirrors the Queue field and returns
 * early if it does not; otherwise it edits the list on the component. Reads never make that check.
 * Components names the one component set used to match entities, and AiIntentQueue wraps the queue
 * methods behind a view bound to a handle.
 */
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Entities;
using BraviLor.Relay.Common.Oblivion.ECS.Components;
using BraviLor.Relay.Common.Oblivion.ECS.Values;
using System.ComponentModel;
using System.Numerics;
using BraviLor.SDK.Attributes.Generated;
using BraviLor.Native.Container;

namespace OblivionMP.SDK.Common.Archetypes.Mixins {
  [EditorBrowsable(EditorBrowsableState.Never)]
  public static class AiIntentAccessors {
    public static ComponentSet Components { get; } = ComponentSet.Of<AiIntentComponent>();
    public static bool Has(in EntityHandle handle) {
      return handle.HasComponent<AiIntentComponent>();
    }
    public static ushort GetLastSeq(in EntityHandle handle) {
      return handle.GetComponent<AiIntentComponent>().LastSeq;
    }
    public static void SetLastSeq(in EntityHandle handle, ushort value) {
      handle.Write<AiIntentComponent, ushort>((AiIntentComponent.Fields.LastSeq), value, default(WriteKind));
    }
    /// <summary>
    /// Unlike GetLastSeq, this reports a missing component by returning false with value set to 0,
    /// instead of reading from the component.
    /// </summary>
    public static bool TryGetLastSeq(in EntityHandle handle, out ushort value) {
      AiIntentComponent component = default;
      if (handle.TryGetComponent<AiIntentComponent>(out component)) {
        value = component.LastSeq;
        return true;
      }
      else {
        value = default;
        return false;
      }
    }
    /// <summary>
    /// The scoped modifier stops the handle reference from escaping this method. The result is the
    /// list's ReadOnly form, so edits must use the mutators below.
    /// </summary>
    public static NativeList<AiIntentEntry>.ReadOnly GetQueue(scoped in EntityHandle handle) {
      return handle.GetComponent<AiIntentComponent>().GetQueue();
    }
    public static void SetQueue(scoped in EntityHandle handle, in NativeList<AiIntentEntry> value) {
      // A handle that does not mirror Queue turns this and every other queue mutator into a no-op,
      // so the change is dropped without an error.
      if (!handle.Mirrors<AiIntentComponent, NativeList<AiIntentEntry>>(AiIntentComponent.Fields.Queue)) {
        return;
      }
      handle.GetComponent<AiIntentComponent>().SetQueue(in value);
    }
    public static AiIntentEntry GetQueue(scoped in EntityHandle handle, int index) {
      return handle.GetComponent<AiIntentComponent>().GetQueue(index);
    }
    public static void SetQueue(scoped in EntityHandle handle, int index, in AiIntentEntry value) {
      if (!handle.Mirrors<AiIntentComponent, NativeList<AiIntentEntry>>(AiIntentComponent.Fields.Queue)) {
        return;
      }
      handle.GetComponent<AiIntentComponent>().SetQueue(index, in value);
    }
    public static bool ContainsQueue(scoped in EntityHandle handle, in AiIntentEntry value) {
      return handle.GetComponent<AiIntentComponent>().ContainsQueue(in value);
    }
    public static void AddQueue(scoped in EntityHandle handle, in AiIntentEntry value) {
      if (!handle.Mirrors<AiIntentComponent, NativeList<AiIntentEntry>>(AiIntentComponent.Fields.Queue)) {
        return;
      }
      handle.GetComponent<AiIntentComponent>().AddQueue(in value);
    }
    public static void InsertQueue(scoped in EntityHandle handle, int index, in AiIntentEntry value) {
      if (!handle.Mirrors<AiIntentComponent, NativeList<AiIntentEntry>>(AiIntentComponent.Fields.Queue)) {
        return;
      }
      handle.GetComponent<AiIntentComponent>().InsertQueue(index, in value);
    }
    public static AiIntentEntry RemoveAtQueue(scoped in EntityHandle handle, int index) {
      // Without a mirror, the list is left alone and a default AiIntentEntry is returned in place
      // of a removed element.
      if (!handle.Mirrors<AiIntentComponent, NativeList<AiIntentEntry>>(AiIntentComponent.Fields.Queue)) {
        return default;
      }
      return handle.GetComponent<AiIntentComponent>().RemoveAtQueue(index);
    }
    public static void ClearQueue(scoped in EntityHandle handle) {
      if (!handle.Mirrors<AiIntentComponent, NativeList<AiIntentEntry>>(AiIntentComponent.Fields.Queue)) {
        return;
      }
      handle.GetComponent<AiIntentComponent>().ClearQueue();
    }
    public static int QueueCount(scoped in EntityHandle handle) {
      return handle.GetComponent<AiIntentComponent>().QueueCount;
    }
  }
}
