using BraviLor.SDK.Attributes;
using BraviLor.SDK.Mods;

namespace OblivionMp.SnapshotLoader.Serverside;

/// <summary>
/// The mod's config.
/// </summary>
[ModConfig("config.json")]
public sealed class SeedLoaderConfig
{
    public DoorScheduleConfig DoorSchedule { get; set; } = new();
}

/// <summary>
/// When the scheduled doors are unlocked and locked by <see cref="DoorScheduleSystem" />.
/// </summary>
public sealed class DoorScheduleConfig
{
    public bool Enabled { get; set; } = true;

    public int OpenHour { get; set; } = 10;

    public int CloseHour { get; set; } = 22;
}
