namespace OblivionMpCSharpMod.Interpolation;

/// <summary>Names the networked components whose values remote entities show interpolated, and how each interpolates.</summary>
internal interface IInterpolationRegistration
{
    void Register(InterpolationSystemRegistry interpSystemRegistry);
}
