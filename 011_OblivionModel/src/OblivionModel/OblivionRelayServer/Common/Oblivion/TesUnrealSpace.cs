using System.Numerics;

namespace BraviLor.Relay.Common.Oblivion;

/// <summary>
/// Converts Oblivion (TES) world placement to the Unreal space of the remastered game. A TES unit is 1/64 yard
/// (1.42875 cm, Unreal's unit); TES is right-handed with +Y north, Unreal left-handed, so Y flips. A TES Z
/// rotation is a heading in radians clockwise from north; an Unreal yaw is degrees clockwise from +X.
/// </summary>
public static class TesUnrealSpace
{
    public const float CentimetersPerUnit = 1.42875f;

    public static Vector3 ToUnrealLocation(Vector3 tesPosition)
        => new(tesPosition.X * CentimetersPerUnit, -tesPosition.Y * CentimetersPerUnit, tesPosition.Z * CentimetersPerUnit);

    // In (-180, 180]
    public static float ToUnrealYawDegrees(float tesRotationZ)
    {
        float yaw = tesRotationZ * (180f / MathF.PI) - 90f;
        yaw %= 360f;
        if (yaw <= -180f) yaw += 360f;
        else if (yaw > 180f) yaw -= 360f;
        return yaw;
    }
}
