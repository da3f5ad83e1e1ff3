/*
 * Extension members let an Area value read and write its game hour, days passed and time scale as
 * properties. Each accessor resolves the Area to an EntityHandle with EntityHandle.Of<Area> and
 * forwards to the TimeAccessors getter or setter for that field, so nothing is cached between
 * calls. The Set methods at the end route through the property setters, giving a method form that
 * writes by the same path.
 */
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
    /// <summary>
    /// The getters call the plain TimeAccessors getters, which use GetComponent, not the TryGet
    /// forms, so an Area without the Time component gets no false-on-absent result here.
    /// </summary>
    extension(in Area shape)
    {
        public float GameHour
        {
            get
            {
                var h = EntityHandle.Of<Area>(in shape);
                return TimeAccessors.GetGameHour(in h);
            }
            set
            {
                var h = EntityHandle.Of<Area>(in shape);
                TimeAccessors.SetGameHour(in h, value);
            }
        }

        public float GameDaysPassed
        {
            get
            {
                var h = EntityHandle.Of<Area>(in shape);
                return TimeAccessors.GetGameDaysPassed(in h);
            }
            set
            {
                var h = EntityHandle.Of<Area>(in shape);
                TimeAccessors.SetGameDaysPassed(in h, value);
            }
        }

        public float TimeScale
        {
            get
            {
                var h = EntityHandle.Of<Area>(in shape);
                return TimeAccessors.GetTimeScale(in h);
            }
            set
            {
                var h = EntityHandle.Of<Area>(in shape);
                TimeAccessors.SetTimeScale(in h, value);
            }
        }
    }

    /// <summary>
    /// Calls the GameHour setter's accessor method, so SetGameHour(x) and area.GameHour = x run the
    /// same TimeAccessors.SetGameHour write.
    /// </summary>
    public static void SetGameHour(this in Area shape, float value)
    {
        set_GameHour(in shape, value);
    }
    public static void SetGameDaysPassed(this in Area shape, float value)
    {
        set_GameDaysPassed(in shape, value);
    }
    public static void SetTimeScale(this in Area shape, float value)
    {
        set_TimeScale(in shape, value);
    }
}
