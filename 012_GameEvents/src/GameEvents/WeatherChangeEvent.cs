/*
 * Carries a weather change for an area, with the weather's form id and a transition ratio as a
 * float. GetClassId returns the static Id that all instances share, which is 0 until it is
 * assigned.
 */
using System.ComponentModel;
using BraviLor.Api.Idents;
using BraviLor.Api.Interop.Registry;
using BraviLor.Api.Mapping.Tags;
using BraviLor.Relay.Common.Oblivion;

namespace OblivionMpCSharpMod.GameEvents;

/// <summary>Weather change for an area; propagates to ECS only.</summary>
[EditorBrowsable(EditorBrowsableState.Never)]
[InteropType]
public struct WeatherChangeEvent(
    AreaId areaId,
    FormId weatherFormId,
    float transitionRatio
) : IAlwaysPropagatesToEcsOnly
{
    public AreaId AreaId = areaId;
    public FormId WeatherFormId = weatherFormId;
    public float TransitionRatio = transitionRatio;

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static int Id;

    int IInteropType.GetClassId() => Id;
}
