/*
 * Weather and time change events are applied by copying their values onto the area each event
 * names, with no checks of their own.
 */
using OblivionMP.SDK.Common.Archetypes.Mixins;
using OblivionMP.SDK.Common.Events;
using BraviLor.SDK.Attributes;
using BraviLor.SDK.Services;

namespace OblivionMP.SDK.Serverside.Events;

[Service]
[Events]
internal sealed partial class AreaEventsHandler : IService
{
    private readonly ServiceSwitch _switch = new();

    [EventHandler(Stage.Apply)]
    public void OnWeatherChange(in WeatherChangeEvent ev)
    {
        var area = ev.Area;
        area.WeatherFormId = ev.WeatherFormId;
        area.TransitionRatio = ev.TransitionRatio;
    }

    [EventHandler(Stage.Apply)]
    public void OnTimeChange(in TimeChangeEvent ev)
    {
        // All three time values come from one event, so the area's day count, hour and time scale
        // stay consistent with each other.
        var area = ev.Area;
        area.GameDaysPassed = ev.GameDaysPassed;
        area.GameHour = ev.GameHour;
        area.TimeScale = ev.TimeScale;
    }
}
