/*
 * Gives a view over one entity's AI intent queue that is bound to a handle, so callers can Get,
 * Set, Add, Insert, RemoveAt, Clear, test Contains and read Count without passing the handle each
 * time. Each method and Count forwards to the matching AiIntentAccessors queue method. Mutations
 * therefore obey the same mirror check and are skipped when the handle does not mirror Queue.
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
  public readonly ref struct AiIntentQueue {
    private readonly BraviLor.SDK.Entities.EntityHandle _handle;
    public AiIntentQueue(in BraviLor.SDK.Entities.EntityHandle handle) {
      _handle = handle;
    }
    public BraviLor.Native.Container.NativeList<BraviLor.Relay.Common.Oblivion.ECS.Values.AiIntentEntry>.ReadOnly Get() {
      return global::OblivionMP.SDK.Common.Archetypes.Mixins.AiIntentAccessors.GetQueue(in _handle);
    }
    public void Set(in BraviLor.Native.Container.NativeList<BraviLor.Relay.Common.Oblivion.ECS.Values.AiIntentEntry> value) {
      global::OblivionMP.SDK.Common.Archetypes.Mixins.AiIntentAccessors.SetQueue(in _handle, in value);
    }
    public BraviLor.Relay.Common.Oblivion.ECS.Values.AiIntentEntry Get(int index) {
      return global::OblivionMP.SDK.Common.Archetypes.Mixins.AiIntentAccessors.GetQueue(in _handle, index);
    }
    public void Set(int index, in BraviLor.Relay.Common.Oblivion.ECS.Values.AiIntentEntry value) {
      global::OblivionMP.SDK.Common.Archetypes.Mixins.AiIntentAccessors.SetQueue(in _handle, index, in value);
    }
    public bool Contains(in BraviLor.Relay.Common.Oblivion.ECS.Values.AiIntentEntry value) {
      return global::OblivionMP.SDK.Common.Archetypes.Mixins.AiIntentAccessors.ContainsQueue(in _handle, in value);
    }
    public void Add(in BraviLor.Relay.Common.Oblivion.ECS.Values.AiIntentEntry value) {
      global::OblivionMP.SDK.Common.Archetypes.Mixins.AiIntentAccessors.AddQueue(in _handle, in value);
    }
    public void Insert(int index, in BraviLor.Relay.Common.Oblivion.ECS.Values.AiIntentEntry value) {
      global::OblivionMP.SDK.Common.Archetypes.Mixins.AiIntentAccessors.InsertQueue(in _handle, index, in value);
    }
    /// <summary>
    /// Returns a default entry when the handle does not mirror the queue, because
    /// AiIntentAccessors.RemoveAtQueue does so.
    /// </summary>
    public BraviLor.Relay.Common.Oblivion.ECS.Values.AiIntentEntry RemoveAt(int index) {
      return global::OblivionMP.SDK.Common.Archetypes.Mixins.AiIntentAccessors.RemoveAtQueue(in _handle, index);
    }
    public void Clear() {
      global::OblivionMP.SDK.Common.Archetypes.Mixins.AiIntentAccessors.ClearQueue(in _handle);
    }
    public int Count {
      get => global::OblivionMP.SDK.Common.Archetypes.Mixins.AiIntentAccessors.QueueCount(in _handle);
    }
  }
}
