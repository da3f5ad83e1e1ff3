using System.ComponentModel;
using System.Runtime.CompilerServices;
using BraviLor.SDK.Archetypes.Core;
using BraviLor.SDK.Entities;

namespace OblivionMP.SDK.Common.Archetypes.Mixins;

[EditorBrowsable(EditorBrowsableState.Never)]
public static class CellSeedingOnCell
{
    public static bool get_IsSeeded(in Cell shape)
        => CellSeedingAccessors.GetIsSeeded(EntityHandle.Of(in shape));

    public static void set_IsSeeded(in Cell shape, bool value)
        => CellSeedingAccessors.SetIsSeeded(EntityHandle.Of(in shape), value);

    public static void SetIsSeeded(this in Cell shape, bool value)
        => CellSeedingAccessors.SetIsSeeded(EntityHandle.Of(in shape), value);

    public static float get_RespawnedAtGameHours(in Cell shape)
        => CellSeedingAccessors.GetRespawnedAtGameHours(EntityHandle.Of(in shape));

    public static void set_RespawnedAtGameHours(in Cell shape, float value)
        => CellSeedingAccessors.SetRespawnedAtGameHours(EntityHandle.Of(in shape), value);

    public static void SetRespawnedAtGameHours(this in Cell shape, float value)
        => CellSeedingAccessors.SetRespawnedAtGameHours(EntityHandle.Of(in shape), value);
}
