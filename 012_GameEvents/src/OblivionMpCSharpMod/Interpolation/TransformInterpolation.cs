using System.Numerics;
using BraviLor.Relay.Common.Oblivion.ECS.Components;

namespace OblivionMpCSharpMod.Interpolation;

/// <summary>Moves a transform in a straight line and turns it the short way round.</summary>
internal sealed class TransformInterpolation : IValueInterpolation<TransformComponent>
{
    public double GetDistance(TransformComponent a, TransformComponent b) => Vector3.Distance(a.Position, b.Position);

    public void Interpolate(ref TransformComponent a, TransformComponent b, double alpha)
    {
        float t = (float)alpha;
        a.Position = Vector3.Lerp(a.Position, b.Position, t);
        a.Rotation = AngleMath.Lerp(a.Rotation, b.Rotation, t);
    }
}
