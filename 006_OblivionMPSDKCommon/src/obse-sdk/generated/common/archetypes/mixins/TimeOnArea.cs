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
public static class TimeOnArea
{
    public static float get_GameHour(in Area shape)
    {
        var h = EntityHandle.Of<Area>(in shape);
        return TimeAccessors.GetGameHour(in h);
    }
    public static void set_GameHour(in Area shape, float value)
    {
        var h = EntityHandle.Of<Area>(in shape);
        TimeAccessors.SetGameHour(in h, value);
    }
    public static void SetGameHour(this in Area shape, float value)
    {
        set_GameHour(in shape, value);
    }
    public static float get_GameDaysPassed(in Area shape)
    {
        var h = EntityHandle.Of<Area>(in shape);
        return TimeAccessors.GetGameDaysPassed(in h);
    }
    public static void set_GameDaysPassed(in Area shape, float value)
    {
        var h = EntityHandle.Of<Area>(in shape);
        TimeAccessors.SetGameDaysPassed(in h, value);
    }
    public static void SetGameDaysPassed(this in Area shape, float value)
    {
        set_GameDaysPassed(in shape, value);
    }
    public static float get_TimeScale(in Area shape)
    {
        var h = EntityHandle.Of<Area>(in shape);
        return TimeAccessors.GetTimeScale(in h);
    }
    public static void set_TimeScale(in Area shape, float value)
    {
        var h = EntityHandle.Of<Area>(in shape);
        TimeAccessors.SetTimeScale(in h, value);
    }
    public static void SetTimeScale(this in Area shape, float value)
    {
        set_TimeScale(in shape, value);
    }
}
