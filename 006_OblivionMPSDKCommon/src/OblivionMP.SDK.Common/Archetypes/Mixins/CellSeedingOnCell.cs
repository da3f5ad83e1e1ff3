/*
 * Exposes IsSeeded and RespawnedAtGameHours from CellSeedingComponent as properties on Cell, plus
 * setter methods. Every member builds an EntityHandle from the Cell and forwards to
 * CellSeedingAccessors.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using BraviLor.SDK.Archetypes.Core;
using BraviLor.SDK.Entities;

namespace OblivionMP.SDK.Common.Archetypes.Mixins;

[EditorBrowsable(EditorBrowsableState.Never)]
public static class CellSeedingOnCell
{
    extension(in Cell shape)
    {
        public bool IsSeeded
        {
            get => CellSeedingAccessors.GetIsSeeded(EntityHandle.Of(in shape));
            set => CellSeedingAccessors.SetIsSeeded(EntityHandle.Of(in shape), value);
        }

        public float RespawnedAtGameHours
        {
            // Reads through the accessor, which makes no presence check.
            get => CellSeedingAccessors.GetRespawnedAtGameHours(EntityHandle.Of(in shape));
            set => CellSeedingAccessors.SetRespawnedAtGameHours(EntityHandle.Of(in shape), value);
        }
    }

    /// <summary>
    /// Method forms of the setters, doing the same writes as the properties.
    /// </summary>
    public static void SetIsSeeded(this in Cell shape, bool value)
        => CellSeedingAccessors.SetIsSeeded(EntityHandle.Of(in shape), value);

    public static void SetRespawnedAtGameHours(this in Cell shape, float value)
        => CellSeedingAccessors.SetRespawnedAtGameHours(EntityHandle.Of(in shape), value);
}
