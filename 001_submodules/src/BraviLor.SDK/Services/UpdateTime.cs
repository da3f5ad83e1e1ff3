namespace BraviLor.SDK.Services;

/// <summary>The time one update of the updating services covers.</summary>
public readonly struct UpdateTime
{
    public UpdateTime(float deltaTime)
    {
        DeltaTime = deltaTime;
    }

    /// <summary>Seconds since the previous update.</summary>
    public float DeltaTime { get; }
}
