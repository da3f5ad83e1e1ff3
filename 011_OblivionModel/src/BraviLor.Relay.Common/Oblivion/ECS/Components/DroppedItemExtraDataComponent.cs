namespace BraviLor.Relay.Common.Oblivion.ECS.Components;

using System.Runtime.CompilerServices;
using BraviLor.Api.Attributes;
using BraviLor.Api.Attributes.Core;
using BraviLor.Api.Generators;
using BraviLor.Api.Mapping.Data;
using BraviLor.Api.Mapping.Tags;
using BraviLor.Api.Multiplayer;
using BraviLor.Api.Multiplayer.ConflictResolution;
using BraviLor.Api.Multiplayer.ECS.Components;
using BraviLor.Api.Multiplayer.Generators;
using BraviLor.Api.Saves;
using BraviLor.Api.Serialization;
using Friflo.Engine.ECS;
using LiteNetLib.Utils;
using System.ComponentModel;

/// <summary>
/// Extra data for a dropped item.
/// </summary>
[EditorBrowsable(EditorBrowsableState.Never)]
[NativeComponent(referenceOnly: false)]
[DeriveSavableComponent]
[DeriveINetworkedComponent(SerializableMode.ApiOnly | SerializableMode.Native)]
[Mapped(MappedModes.Dynamic)]
public partial struct DroppedItemExtraDataComponent : IOwnershipBased, IReadyComponent, INetworkedComponent, ISavableComponent
{
    /// <summary>
    /// Weapon durability (health).
    /// </summary>
    [Memory<float>]
    public float Durability;

    /// <summary>
    /// Remaining charge.
    /// </summary>
    [Memory<float>]
    public float Charge;
}
