/*
 * A server-authoritative entity component holding one unsigned identifier, tagged by attributes
 * for server-mode network serialization and saving, and usable as a mapping context over Friflo
 * entities.
 */
using BraviLor.Api.Attributes;
using BraviLor.Api.Generators;
using BraviLor.Api.Mapping.Data;
using BraviLor.Api.Mapping.Tags;
using BraviLor.Api.Multiplayer;
using BraviLor.Api.Multiplayer.ConflictResolution;
using BraviLor.Api.Multiplayer.ECS.Components;
using BraviLor.Api.Multiplayer.Generators;
using BraviLor.Api.Saves;
using BraviLor.Api.Serialization;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace BraviLor.Relay.Common.Oblivion.ECS.Components;

[EditorBrowsable(EditorBrowsableState.Never)]
[DeriveINetworkedComponent(SerializableMode.Server, false)]
[NativeComponent(false, false)]
[DeriveSavableComponent]
public partial struct SpawnOriginComponent : IServerAuthoritative, IMappingContext<Friflo.Engine.ECS.Entity>
{
    /// <summary>
    /// The component's only data member; as a partial property, its getter and setter bodies come
    /// from a matching implementing declaration.
    /// </summary>
    public partial uint SpawnerRefId { get; set; }
}
