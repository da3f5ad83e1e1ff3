/*
 * Holds the static read and write paths behind the Transform mixin. Each getter fetches the
 * entity's TransformComponent and returns one field. Each setter hands one field descriptor and
 * its value to handle.Write with the default WriteKind, so a write touches only that field.
 * Components is set once in the static constructor, and it is the set the mixin reports for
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
  /// <summary>
  /// EditorBrowsable Never keeps this class out of editor completion lists.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public static class TransformAccessors {
    static TransformAccessors() {
      Components = BraviLor.SDK.Archetypes.ComponentSet.Of<BraviLor.Relay.Common.Oblivion.ECS.Components.TransformComponent>();
    }
    public static BraviLor.SDK.Archetypes.ComponentSet Components { get; }
    public static System.Numerics.Vector3 GetPosition(in BraviLor.SDK.Entities.EntityHandle handle) {
      return handle.GetComponent<BraviLor.Relay.Common.Oblivion.ECS.Components.TransformComponent>().Position;
    }
    public static void SetPosition(in BraviLor.SDK.Entities.EntityHandle handle, System.Numerics.Vector3 value) {
      handle.Write<BraviLor.Relay.Common.Oblivion.ECS.Components.TransformComponent, System.Numerics.Vector3>((BraviLor.Relay.Common.Oblivion.ECS.Components.TransformComponent.Fields.Position), value, default(BraviLor.SDK.Entities.WriteKind));
    }
    public static float GetRotation(in BraviLor.SDK.Entities.EntityHandle handle) {
      return handle.GetComponent<BraviLor.Relay.Common.Oblivion.ECS.Components.TransformComponent>().Rotation;
    }
    public static void SetRotation(in BraviLor.SDK.Entities.EntityHandle handle, float value) {
      handle.Write<BraviLor.Relay.Common.Oblivion.ECS.Components.TransformComponent, float>((BraviLor.Relay.Common.Oblivion.ECS.Components.TransformComponent.Fields.Rotation), value, default(BraviLor.SDK.Entities.WriteKind));
    }
  }
}
