/*
 * Contract for measuring the distance between two values and blending the first in place by alpha.
 */
namespace OblivionMpCSharpMod.Interpolation;

internal interface IValueInterpolation<T>
{
    public double GetDistance(T a, T b);
    public void Interpolate(ref T a, T b, double alpha);
}
