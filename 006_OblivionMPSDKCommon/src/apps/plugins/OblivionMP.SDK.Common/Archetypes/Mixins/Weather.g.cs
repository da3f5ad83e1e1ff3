using System.ComponentModel;
using System.Runtime.CompilerServices;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Archetypes.Core;
using BraviLor.SDK.Entities;
using RE = BraviLor.Relay.Common.Oblivion;
using OblivionMP.SDK.Common;

namespace OblivionMP.SDK.Common.Archetypes.Mixins
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public static class WeatherAccessors
    {
        public static bool Has(in EntityHandle handle)
        {
            return handle.HasComponent<RE.ECS.Components.WeatherComponent>();
        }

        public static RE.FormId GetWeatherFormId(in EntityHandle handle)
        {
            return handle.GetComponent<RE.ECS.Components.WeatherComponent>().WeatherFormId;
        }

        public static void SetWeatherFormId(in EntityHandle handle, RE.FormId value)
        {
            handle.Write(RE.ECS.Components.WeatherComponent.Fields.WeatherFormId, value);
        }

        public static bool TryGetWeatherFormId(in EntityHandle handle, out RE.FormId value)
        {
            if (handle.TryGetComponent<RE.ECS.Components.WeatherComponent>(out var component))
            {
                value = component.WeatherFormId;
                return true;
            }

            value = default;
            return false;
        }

        public static float GetTransitionRatio(in EntityHandle handle)
        {
            return handle.GetComponent<RE.ECS.Components.WeatherComponent>().TransitionRatio;
        }

        public static void SetTransitionRatio(in EntityHandle handle, float value)
        {
            handle.Write(RE.ECS.Components.WeatherComponent.Fields.TransitionRatio, value);
        }

        public static bool TryGetTransitionRatio(in EntityHandle handle, out float value)
        {
            if (handle.TryGetComponent<RE.ECS.Components.WeatherComponent>(out var component))
            {
                value = component.TransitionRatio;
                return true;
            }

            value = default;
            return false;
        }

        public static ComponentSet Components { get; } = ComponentSet.Of<RE.ECS.Components.WeatherComponent>();
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    internal static class WeatherExtends
    {
        [ModuleInitializer]
        public static void Register()
        {
            ArchetypeRegistry.Extend(typeof(Area), typeof(Weather), WeatherAccessors.Components);
        }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static class WeatherOnArea
    {
        extension(in global::BraviLor.SDK.Archetypes.Core.Area shape)
        {
            public RE.FormId WeatherFormId
            {
                get
                {
                    var handle = global::BraviLor.SDK.Entities.EntityHandle.Of(in shape);
                    return WeatherAccessors.GetWeatherFormId(in handle);
                }
                set
                {
                    var handle = global::BraviLor.SDK.Entities.EntityHandle.Of(in shape);
                    WeatherAccessors.SetWeatherFormId(in handle, value);
                }
            }

            public float TransitionRatio
            {
                get
                {
                    var handle = global::BraviLor.SDK.Entities.EntityHandle.Of(in shape);
                    return WeatherAccessors.GetTransitionRatio(in handle);
                }
                set
                {
                    var handle = global::BraviLor.SDK.Entities.EntityHandle.Of(in shape);
                    WeatherAccessors.SetTransitionRatio(in handle, value);
                }
            }
        }

        public static void SetWeatherFormId(this in global::BraviLor.SDK.Archetypes.Core.Area shape, RE.FormId value)
        {
            var handle = global::BraviLor.SDK.Entities.EntityHandle.Of(in shape);
            WeatherAccessors.SetWeatherFormId(in handle, value);
        }

        public static void SetTransitionRatio(this in global::BraviLor.SDK.Archetypes.Core.Area shape, float value)
        {
            var handle = global::BraviLor.SDK.Entities.EntityHandle.Of(in shape);
            WeatherAccessors.SetTransitionRatio(in handle, value);
        }
    }
}
