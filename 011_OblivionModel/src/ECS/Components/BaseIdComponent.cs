/*
 * Wraps a single NetworkFormId as an ownership-based ECS component, with attributes marking it for
 * networked and save derivation. Its Fields.BaseId descriptor gives index-0 access through the
 * BaseId property and an API setter. ChangeComponent keeps the matching last-changed version
 * separately.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Friflo.Engine.ECS;
using LiteNetLib.Utils;
using BraviLor.Api.Multiplayer;
using BraviLor.Api.Multiplayer.ConflictResolution;
using BraviLor.Api.Multiplayer.ECS.Components;
using BraviLor.Api.Multiplayer.Generators;
using BraviLor.Api.Saves;
using BraviLor.Api.Generators;
using BraviLor.Api.Serialization;
using BraviLor.Api.Mapping.Data;
using BraviLor.Api.Mapping.Tags;
using BraviLor.Relay.Common.Oblivion.ECS.Values;

namespace BraviLor.Relay.Common.Oblivion.ECS.Components;

/// <summary>
/// ECS component representing a reference to another entity's ID.
/// </summary>
[DeriveINetworkedComponent(SerializableMode.Save)]
[DeriveSavableComponent]
public partial struct BaseIdComponent : IOwnershipBased
{
    /// <summary>
    /// This is the only stored value. The descriptor reaches it through the BaseId property rather
    /// than through this field directly.
    /// </summary>
    private NetworkFormId _baseId;

    /// <summary>
    /// Omitting the argument leaves _baseId at default(NetworkFormId), the same state as
    /// default(BaseIdComponent).
    /// </summary>
    public BaseIdComponent(
        NetworkFormId baseId = default)
    {
        _baseId = baseId;
    }
    
    #region Field Definitions
    
    /// <summary>
    /// Source of truth for all field metadata and offsets.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    #pragma warning disable CS8618
    public static class Fields
    {
        /// <summary>
        /// Index 0 maps to mask bit 1 &lt;&lt; 0 = 1, so the presence test reads only the lowest
        /// bit of _apiMask. The getter and setter go through BaseId instead of _baseId.
        /// </summary>
        public static readonly Field<BaseIdComponent, NetworkFormId> BaseId = new(
            0,
            c => c.BaseId,
            (ref BaseIdComponent c, NetworkFormId v) => c.BaseId = v,
            (ref BaseIdComponent c, NetworkFormId v, int e) => c.BaseId_SetFromApi(v, e),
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
    [ComponentKey("BaseIdComponent.ChangeComponent")]
    public struct ChangeComponent : IComponent
    {
        /// <summary>
        /// Holds the last-changed value for BaseId only, kept in its own component rather than in
        /// BaseIdComponent.
        /// </summary>
        public uint BaseIdLastChanged;
    }
    #endregion
}
