using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using BraviLor.Api.Attributes;
using BraviLor.Api.Generators;
using BraviLor.Api.Idents;
using BraviLor.Api.Mapping;
using BraviLor.Api.Mapping.Data;
using BraviLor.Api.Mapping.Tags;
using BraviLor.Api.Multiplayer;
using BraviLor.Api.Multiplayer.ConflictResolution;
using BraviLor.Api.Multiplayer.Generators;
using BraviLor.Api.Saves;
using BraviLor.Api.Serialization;
using Friflo.Engine.ECS;
using LiteNetLib.Utils;

namespace BraviLor.Relay.Common.Oblivion.ECS.Components;

/// <summary>
/// Per-instance harvest state for a flora item (herb, mora, etc.).
/// </summary>
[EditorBrowsable(EditorBrowsableState.Never)]
[DeriveINetworkedComponent(SerializableMode.All, multiVariableReadModifyFlush: false)]
[NativeComponent(false, false)]
[DeriveSavableComponent]
public partial struct FloraComponent : IComponent, IServerAuthoritative, INetSerializable, ISavableComponent
{
    /// <summary>True after the flora item has been picked up by anyone.</summary>
    [BoolNativeAccessMethods]
    private byte _isHarvested;

    /// <summary>
    /// Player who harvested this entity.
    /// </summary>
    [SaveIgnore]
    private PlayerId _harvestedBy;

    [EditorBrowsable(EditorBrowsableState.Never)]
    public Type GetChangeComponent() => typeof(ChangeComponent);
}
