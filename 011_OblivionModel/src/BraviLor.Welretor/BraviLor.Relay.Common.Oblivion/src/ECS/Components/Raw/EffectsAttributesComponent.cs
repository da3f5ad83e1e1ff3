/*
 * Stores a native dictionary from byte keys to float values as an entity component, and the
 * dictionary must be created through Init before use.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Friflo.Engine.ECS;
using LiteNetLib.Utils;
using BraviLor.Api;
using BraviLor.Api.Attributes;
using BraviLor.Api.ECS.Components;
using BraviLor.Api.Generators;
using BraviLor.Api.Mapping.Data;
using BraviLor.Api.Mapping.Tags;
using BraviLor.Api.Multiplayer;
using BraviLor.Api.Multiplayer.ConflictResolution;
using BraviLor.Api.Multiplayer.ECS.Components;
using BraviLor.Api.Multiplayer.Generators;
using BraviLor.Api.Saves;
using BraviLor.Api.Serialization;
using BraviLor.Native.Container;
using BraviLor.Native.LowLevel;
using BraviLor.Native.Logging;
namespace BraviLor.Relay.Common.Oblivion.ECS.Components
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DeriveSavableComponent]
    [NativeComponent]
    [DeriveINetworkedComponent(SerializableMode.All, false)]
    public partial struct EffectsAttributesComponent : IOwnershipBased, ISaveTaggedComponent<EffectsAttributesComponent>
    {
        /// <summary>
        /// Stays at its default value until Init assigns it, so every read or write depends on Init
        /// having run first.
        /// </summary>
        private NativeDictionary<byte, float, ByteHash> _attribute;

        /// <summary>
        /// Each call assigns a new dictionary to the field and replaces whatever it held before.
        /// </summary>
        public void Init(AllocatorKind allocatorKind)
        {
            // The caller's allocator kind decides which native allocator backs this dictionary's
            // memory.
            _attribute = new NativeDictionary<byte, float, ByteHash>(72, allocatorKind);
        }
    }
}
