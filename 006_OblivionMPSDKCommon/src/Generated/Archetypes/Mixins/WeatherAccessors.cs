/*
 * Holds the static paths behind the Weather mixin. The getters read the entity's WeatherComponent
 * and return either its weather FormId or its transition ratio. The setters send the matching
 * field descriptor and value to handle.Write with the default WriteKind. Components is assigned
 * once in the static constructor and names the single component set used for matching and for the
 * create and delete observers.
 */
using BraviLor.SDK.Entities;
using BraviLor.Relay.Common.Oblivion.ECS.Components;
using BraviLor.Relay.Common.Oblivion.ECS.Values;
using System.ComponentModel;
using System.Numerics;
using BraviLor.SDK.Attributes.Generated;
using BraviLor.SDK.Archetypes;
using BraviLor.Native.Container;
using BraviLor.Relay.Common.Oblivion;

namespace OblivionMP.SDK.Common.Archetypes.Mixins {
  [EditorBrowsable(EditorBrowsableState.Never)]
  public static class WeatherAccessors {
    static WeatherAccessors() {
      Components = BraviLor.SDK.Archetypes.ComponentSet.Of<BraviLor.Relay.Common.Oblivion.ECS.Components.WeatherComponent>();
    }
    public static BraviLor.SDK.Archetypes.ComponentSet Components { get; }
    public static BraviLor.Relay.Common.Oblivion.FormId GetWeatherFormId(in BraviLor.SDK.Entities.EntityHandle handle) {
      return handle.GetComponent<BraviLor.Relay.Common.Oblivion.ECS.Components.WeatherComponent>().WeatherFormId;
    }
    public static void SetWeatherFormId(in BraviLor.SDK.Entities.EntityHandle handle, BraviLor.Relay.Common.Oblivion.FormId value) {
      // Because a field descriptor is passed rather than a whole component, only WeatherFormId is
      // written.
      handle.Write<BraviLor.Relay.Common.Oblivion.ECS.Components.WeatherComponent, BraviLor.Relay.Common.Oblivion.FormId>((BraviLor.Relay.Common.Oblivion.ECS.Components.WeatherComponent.Fields.WeatherFormId), value, default(BraviLor.SDK.Entities.WriteKind));
    }
    public static float GetTransitionRatio(in BraviLor.SDK.Entities.EntityHandle handle) {
      return handle.GetComponent<BraviLor.Relay.Common.Oblivion.ECS.Components.WeatherComponent>().TransitionRatio;
    }
    /// <summary>
    /// The ratio is written as given, with no range enforced here.
    /// </summary>
    public static void SetTransitionRatio(in BraviLor.SDK.Entities.EntityHandle handle, float value) {
      handle.Write<BraviLor.Relay.Common.Oblivion.ECS.Components.WeatherComponent, float>((BraviLor.Relay.Common.Oblivion.ECS.Components.WeatherComponent.Fields.TransitionRatio), value, default(BraviLor.SDK.Entities.WriteKind));
    }
  }
}
