/*
 * Adds an IsDiscovered property and a SetIsDiscovered method to Cell. Each call turns the Cell
 * into an EntityHandle and forwards to CellDiscoveryAccessors.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using BraviLor.SDK.Archetypes.Core;
using BraviLor.SDK.Entities;

namespace OblivionMP.SDK.Common.Archetypes.Mixins;

[EditorBrowsable(EditorBrowsableState.Never)]
public static class CellDiscoveryOnCell
{
    extension(in Cell shape)
    {
        public bool IsDiscovered
        {
            get => CellDiscoveryAccessors.GetIsDiscovered(EntityHandle.Of(in shape));
            set => CellDiscoveryAccessors.SetIsDiscovered(EntityHandle.Of(in shape), value);
        }
    }

    /// <summary>
    /// Method form of the property setter, doing the same write.
    /// </summary>
    public static void SetIsDiscovered(this in Cell shape, bool value)
        => CellDiscoveryAccessors.SetIsDiscovered(EntityHandle.Of(in shape), value);
}
