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
public static class TimeAccessors
{
    /// <summary>
    /// Returns <c>true</c> when the entity carries the <c>Time</c> component.
    /// </summary>
    public static bool Has(in EntityHandle handle) => handle.HasComponent<TimeComponent>();
    public static float GetGameHour(in EntityHandle handle)
        => handle.GetComponent<TimeComponent>().GameHour;
    public static void SetGameHour(in EntityHandle handle, float value)
        => handle.Write<TimeComponent, float>(TimeComponent.Fields.GameHour, value);
    /// <summary>
    /// Attempts to read <c>Time.GameHour</c> when the entity carries the
    /// component. Returns <c>false</c> and sets <paramref name="value"/> to default
    /// when absent.
    /// </summary>
    public static bool TryGetGameHour(in EntityHandle handle, out float value)
    {
        if (handle.TryGetComponent<TimeComponent>(out var c)) { value = c.GameHour; return true; }
        value = default;
        return false;
    }
    public static float GetGameDaysPassed(in EntityHandle handle)
        => handle.GetComponent<TimeComponent>().GameDaysPassed;
    public static void SetGameDaysPassed(in EntityHandle handle, float value)
        => handle.Write<TimeComponent, float>(TimeComponent.Fields.GameDaysPassed, value);
    /// <summary>
    /// Attempts to read <c>Time.GameDaysPassed</c> when the entity carries the
    /// component. Returns <c>false</c> and sets <paramref name="value"/> to default
    /// when absent.
    /// </summary>
    public static bool TryGetGameDaysPassed(in EntityHandle handle, out float value)
    {
        if (handle.TryGetComponent<TimeComponent>(out var c)) { value = c.GameDaysPassed; return true; }
        value = default;
        return false;
    }
    public static float GetTimeScale(in EntityHandle handle)
        => handle.GetComponent<TimeComponent>().TimeScale;
    public static void SetTimeScale(in EntityHandle handle, float value)
        => handle.Write<TimeComponent, float>(TimeComponent.Fields.TimeScale, value);
    /// <summary>
    /// Attempts to read <c>Time.TimeScale</c> when the entity carries the
    /// component. Returns <c>false</c> and sets <paramref name="value"/> to default
    /// when absent.
    /// </summary>
    public static bool TryGetTimeScale(in EntityHandle handle, out float value)
    {
        if (handle.TryGetComponent<TimeComponent>(out var c)) { value = c.TimeScale; return true; }
        value = default;
        return false;
    }

    public static ComponentSet Components { get; } = ComponentSet.Of<TimeComponent>();
}
