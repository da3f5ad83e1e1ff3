using System.ComponentModel;
using OblivionMP.SDK.Common.Archetypes;
using BraviLor.SDK.Archetypes.Core;
using BraviLor.Relay.Common.Oblivion.ECS.Components;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Attributes;
using BraviLor.SDK.Attributes.Generated;
using BraviLor.SDK.Entities;
using System.Numerics;

// ReSharper disable once CheckNamespace
namespace OblivionMP.SDK.Common.Archetypes.Mixins;

#nullable enable

[EditorBrowsable(EditorBrowsableState.Never)]
public static class VitalsAccessors
{
    /// <summary>
    /// Returns <c>true</c> when the entity carries the <c>Vitals</c> component.
    /// </summary>
    public static bool Has(in EntityHandle handle) => handle.HasComponent<VitalsComponent>();
    public static float GetHp(in EntityHandle handle)
        => handle.GetComponent<VitalsComponent>().Hp;
    public static void SetHp(in EntityHandle handle, float value)
        => handle.Write<VitalsComponent, float>(VitalsComponent.Fields.Hp, value);
    /// <summary>
    /// Predictive set of <c>Vitals.Hp</c> under the <c>"Vitals.Hp"</c> path key.
    /// </summary>
    public static void PredictHp(in EntityHandle handle, float value)
        => handle.Predict<VitalsComponent, float>(VitalsComponent.Fields.Hp, value, "Vitals.Hp");
    /// <summary>
    /// Attempts to read <c>Vitals.Hp</c> when the entity carries the
    /// component. Returns <c>false</c> and sets <paramref name="value"/> to default
    /// when absent.
    /// </summary>
    public static bool TryGetHp(in EntityHandle handle, out float value)
    {
        if (handle.TryGetComponent<VitalsComponent>(out var c)) { value = c.Hp; return true; }
        value = default;
        return false;
    }
    public static float GetMagicka(in EntityHandle handle)
        => handle.GetComponent<VitalsComponent>().Magicka;
    public static void SetMagicka(in EntityHandle handle, float value)
        => handle.Write<VitalsComponent, float>(VitalsComponent.Fields.Magicka, value);
    /// <summary>
    /// Attempts to read <c>Vitals.Magicka</c> when the entity carries the
    /// component. Returns <c>false</c> and sets <paramref name="value"/> to default
    /// when absent.
    /// </summary>
    public static bool TryGetMagicka(in EntityHandle handle, out float value)
    {
        if (handle.TryGetComponent<VitalsComponent>(out var c)) { value = c.Magicka; return true; }
        value = default;
        return false;
    }
    public static float GetFatigue(in EntityHandle handle)
        => handle.GetComponent<VitalsComponent>().Fatigue;
    public static void SetFatigue(in EntityHandle handle, float value)
        => handle.Write<VitalsComponent, float>(VitalsComponent.Fields.Fatigue, value);
    /// <summary>
    /// Attempts to read <c>Vitals.Fatigue</c> when the entity carries the
    /// component. Returns <c>false</c> and sets <paramref name="value"/> to default
    /// when absent.
    /// </summary>
    public static bool TryGetFatigue(in EntityHandle handle, out float value)
    {
        if (handle.TryGetComponent<VitalsComponent>(out var c)) { value = c.Fatigue; return true; }
        value = default;
        return false;
    }
    public static float GetHpBase(in EntityHandle handle)
        => handle.GetComponent<VitalsComponent>().HpBase;
    public static void SetHpBase(in EntityHandle handle, float value)
        => handle.Write<VitalsComponent, float>(VitalsComponent.Fields.HpBase, value);
    /// <summary>
    /// Attempts to read <c>Vitals.HpBase</c> when the entity carries the
    /// component. Returns <c>false</c> and sets <paramref name="value"/> to default
    /// when absent.
    /// </summary>
    public static bool TryGetHpBase(in EntityHandle handle, out float value)
    {
        if (handle.TryGetComponent<VitalsComponent>(out var c)) { value = c.HpBase; return true; }
        value = default;
        return false;
    }
    public static float GetMagickaBase(in EntityHandle handle)
        => handle.GetComponent<VitalsComponent>().MagickaBase;
    public static void SetMagickaBase(in EntityHandle handle, float value)
        => handle.Write<VitalsComponent, float>(VitalsComponent.Fields.MagickaBase, value);
    /// <summary>
    /// Attempts to read <c>Vitals.MagickaBase</c> when the entity carries the
    /// component. Returns <c>false</c> and sets <paramref name="value"/> to default
    /// when absent.
    /// </summary>
    public static bool TryGetMagickaBase(in EntityHandle handle, out float value)
    {
        if (handle.TryGetComponent<VitalsComponent>(out var c)) { value = c.MagickaBase; return true; }
        value = default;
        return false;
    }
    public static float GetFatigueBase(in EntityHandle handle)
        => handle.GetComponent<VitalsComponent>().FatigueBase;
    public static void SetFatigueBase(in EntityHandle handle, float value)
        => handle.Write<VitalsComponent, float>(VitalsComponent.Fields.FatigueBase, value);
    /// <summary>
    /// Attempts to read <c>Vitals.FatigueBase</c> when the entity carries the
    /// component. Returns <c>false</c> and sets <paramref name="value"/> to default
    /// when absent.
    /// </summary>
    public static bool TryGetFatigueBase(in EntityHandle handle, out float value)
    {
        if (handle.TryGetComponent<VitalsComponent>(out var c)) { value = c.FatigueBase; return true; }
        value = default;
        return false;
    }

    public static ComponentSet Components { get; } = ComponentSet.Of<VitalsComponent>();

    /// <summary>
    /// Computed (read-only) bindings, read through the <c>Vitals</c> record.
    /// </summary>
    public static class Computed
    {
        /// <summary>
        /// Whether the Vitals component indicates the entity is dead.
        /// </summary>
        public static bool IsDead(EntityHandle handle)
            => new Vitals(handle).IsDead;
    }
}
