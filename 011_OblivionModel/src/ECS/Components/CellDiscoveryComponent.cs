/*
 * Records whether a cell has been discovered as one byte-backed flag in a networked ECS component,
 * and exposes it as a bool through a single field descriptor. Unlike the other components here, it
 * declares no IOwnershipBased interface. A separate ChangeComponent keeps the flag's last-changed
 * value.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Friflo.Engine.ECS;
using LiteNetLib.Utils;
using BraviLor.Api.Attributes;
using BraviLor.Api.Multiplayer;
using BraviLor.Api.Multiplayer.ConflictResolution;
using BraviLor.Api.Multiplayer.ECS.Components;
using BraviLor.Api.Multiplayer.Generators;
using BraviLor.Api.Serialization;
using BraviLor.Api.Mapping.Data;
using BraviLor.Api.Mapping.Tags;

namespace BraviLor.Relay.Common.Oblivion.ECS.Components;

/// <summary>
/// ECS component representing cell discovery status
/// </summary>
[DeriveINetworkedComponent(SerializableMode.Save)]
[NativeComponent(false, false)]
public partial struct CellDiscoveryComponent
{
    /// <summary>
    /// The flag is stored as a byte rather than a bool. The descriptor works only with the bool
    /// IsDiscovered, so callers never touch this byte directly.
    /// </summary>
    [BoolNativeAccessMethods]
    private byte _isDiscovered;

    #region Field Definitions
    
    /// <summary>
    /// Source of truth for all field metadata and offsets.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    #pragma warning disable CS8618
    public static class Fields
    {
        /// <summary>
        /// Index 0 tests bit value 1 of _apiMask. Reads and writes pass through IsDiscovered, and
        /// the API setter forwards the int argument to IsDiscovered_SetFromApi.
        /// </summary>
        public static readonly Field<CellDiscoveryComponent, bool> IsDiscovered = new(
            0,
            c => c.IsDiscovered,
            (ref CellDiscoveryComponent c, bool v) => c.IsDiscovered = v,
            (ref CellDiscoveryComponent c, bool v, int e) => c.IsDiscovered_SetFromApi(v, e),
            c => (c._apiMask & (1 << 0)) != 0
        );
    }
    #pragma warning restore CS8618
    #endregion
    #region Change Component
    /// <summary>
    /// Base multiplayer component storing change versions for records.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [ComponentKey("CellDiscoveryComponent.ChangeComponent")]
    public struct ChangeComponent : IComponent
    {
        /// <summary>
        /// Last-changed value for the discovered flag, kept in its own component beside
        /// CellDiscoveryComponent.
        /// </summary>
        public uint IsDiscoveredLastChanged;
    }
    #endregion
}
