using BraviLor.Api.Idents;
using BraviLor.Native.Container;

namespace OblivionMpCSharpMod;

/// <summary>
/// What the game tells the mod about its level: a gameplay level (one that plays an area) begins or ends play.
/// </summary>
internal sealed class OblivionMpEventBus
{
    /// <summary>True while a gameplay level plays.</summary>
    public bool IsGameplayLevel { get; private set; }

    /// <summary>The area the gameplay level plays, while one does.</summary>
    public AreaId? GameplayArea { get; private set; }

    public event Action<AreaId>? BeginPlayGameplayLevel;

    public event Action? EndPlayGameplayLevel;

    /// <summary>A level began play with an area id; false when the id names no area.</summary>
    public bool TryInvokeBeginPlayGameplayLevel(NativeString256 areaId)
    {
        if (!int.TryParse(areaId.ToString(), out int value) || value <= 0)
        {
            Logging.Logging.LogError("A level began play with area id '{AreaId}', which names no area", areaId.ToString());
            return false;
        }

        var area = new AreaId(value);
        IsGameplayLevel = true;
        GameplayArea = area;
        BeginPlayGameplayLevel?.Invoke(area);
        return true;
    }

    /// <summary>The gameplay level ended play; false when none played.</summary>
    public bool TryInvokeEndPlayGameplayLevel()
    {
        if (!IsGameplayLevel)
            return false;

        IsGameplayLevel = false;
        GameplayArea = null;
        EndPlayGameplayLevel?.Invoke();
        return true;
    }
}
