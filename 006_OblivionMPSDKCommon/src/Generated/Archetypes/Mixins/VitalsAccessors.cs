/*
 * Supplies the static paths that the Vitals mixin uses to read and write an entity's
 * VitalsComponent. Each getter reads the component and returns one of six float fields: the
 * current and base values for health, magicka and fatigue. Each setter passes that field's
 * descriptor to handle.Write with the default WriteKind, so only the named field is written.
 * PredictHp alone uses handle.Predict instead, and it is tagged as changing Vitals.Hp. Components
 * is assigned once in the static constructor.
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
  public static class VitalsAccessors {
    /// <summary>
    /// The static constructor runs before the first use of any member, so Components is ready by
    /// the time Vitals asks for it.
    /// </summary>
    static VitalsAccessors() {
      Components = BraviLor.SDK.Archetypes.ComponentSet.Of<BraviLor.Relay.Common.Oblivion.ECS.Components.VitalsComponent>();
    }
    public static BraviLor.SDK.Archetypes.ComponentSet Components { get; }
    public static float GetHp(in BraviLor.SDK.Entities.EntityHandle handle) {
      return handle.GetComponent<BraviLor.Relay.Common.Oblivion.ECS.Components.VitalsComponent>().Hp;
    }
    /// <summary>
    /// This sets only Hp. Vitals.IsDead also reads HpBase, so a zero HpBase keeps the entity from
    /// counting as dead whatever Hp is set to.
    /// </summary>
    public static void SetHp(in BraviLor.SDK.Entities.EntityHandle handle, float value) {
      handle.Write<BraviLor.Relay.Common.Oblivion.ECS.Components.VitalsComponent, float>((BraviLor.Relay.Common.Oblivion.ECS.Components.VitalsComponent.Fields.Hp), value, default(BraviLor.SDK.Entities.WriteKind));
    }
    public static float GetMagicka(in BraviLor.SDK.Entities.EntityHandle handle) {
      return handle.GetComponent<BraviLor.Relay.Common.Oblivion.ECS.Components.VitalsComponent>().Magicka;
    }
    public static void SetMagicka(in BraviLor.SDK.Entities.EntityHandle handle, float value) {
      handle.Write<BraviLor.Relay.Common.Oblivion.ECS.Components.VitalsComponent, float>((BraviLor.Relay.Common.Oblivion.ECS.Components.VitalsComponent.Fields.Magicka), value, default(BraviLor.SDK.Entities.WriteKind));
    }
    public static float GetFatigue(in BraviLor.SDK.Entities.EntityHandle handle) {
      return handle.GetComponent<BraviLor.Relay.Common.Oblivion.ECS.Components.VitalsComponent>().Fatigue;
    }
    public static void SetFatigue(in BraviLor.SDK.Entities.EntityHandle handle, float value) {
      handle.Write<BraviLor.Relay.Common.Oblivion.ECS.Components.VitalsComponent, float>((BraviLor.Relay.Common.Oblivion.ECS.Components.VitalsComponent.Fields.Fatigue), value, default(BraviLor.SDK.Entities.WriteKind));
    }
    public static float GetHpBase(in BraviLor.SDK.Entities.EntityHandle handle) {
      return handle.GetComponent<BraviLor.Relay.Common.Oblivion.ECS.Components.VitalsComponent>().HpBase;
    }
    /// <summary>
    /// Setting HpBase to 0 or below makes Vitals.IsDead false, even when Hp is at or below zero.
    /// </summary>
    public static void SetHpBase(in BraviLor.SDK.Entities.EntityHandle handle, float value) {
      handle.Write<BraviLor.Relay.Common.Oblivion.ECS.Components.VitalsComponent, float>((BraviLor.Relay.Common.Oblivion.ECS.Components.VitalsComponent.Fields.HpBase), value, default(BraviLor.SDK.Entities.WriteKind));
    }
    public static float GetMagickaBase(in BraviLor.SDK.Entities.EntityHandle handle) {
      return handle.GetComponent<BraviLor.Relay.Common.Oblivion.ECS.Components.VitalsComponent>().MagickaBase;
    }
    public static void SetMagickaBase(in BraviLor.SDK.Entities.EntityHandle handle, float value) {
      handle.Write<BraviLor.Relay.Common.Oblivion.ECS.Components.VitalsComponent, float>((BraviLor.Relay.Common.Oblivion.ECS.Components.VitalsComponent.Fields.MagickaBase), value, default(BraviLor.SDK.Entities.WriteKind));
    }
    public static float GetFatigueBase(in BraviLor.SDK.Entities.EntityHandle handle) {
      return handle.GetComponent<BraviLor.Relay.Common.Oblivion.ECS.Components.VitalsComponent>().FatigueBase;
    }
    public static void SetFatigueBase(in BraviLor.SDK.Entities.EntityHandle handle, float value) {
      handle.Write<BraviLor.Relay.Common.Oblivion.ECS.Components.VitalsComponent, float>((BraviLor.Relay.Common.Oblivion.ECS.Components.VitalsComponent.Fields.FatigueBase), value, default(BraviLor.SDK.Entities.WriteKind));
    }
    /// <summary>
    /// Predict uses the same Hp descriptor and WriteKind as SetHp, so the two differ only in which
    /// handle method they call. The Changes attribute names Vitals.Hp as the affected value.
    /// </summary>
    [Changes("Vitals.Hp")]
    public static void PredictHp(in BraviLor.SDK.Entities.EntityHandle handle, float value) {
      handle.Predict<BraviLor.Relay.Common.Oblivion.ECS.Components.VitalsComponent, float>((BraviLor.Relay.Common.Oblivion.ECS.Components.VitalsComponent.Fields.Hp), value, default(BraviLor.SDK.Entities.WriteKind));
    }
  }
}
