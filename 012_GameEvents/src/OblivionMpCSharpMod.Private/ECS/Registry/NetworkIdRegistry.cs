using System;
using System.Collections.Generic;
using Friflo.Engine.ECS;
using Friflo.Engine.ECS.Systems;
using BraviLor.Api.Attributes;
using BraviLor.Api.ECS.Components;
using BraviLor.Api.ECS.Worlds;
using BraviLor.Api.Multiplayer.ECS.Components;

namespace OblivionMpCSharpMod.ECS.Registry;

#pragma warning disable CS0612, CS0618

/// <summary>
/// Tracks which entities are available in the game world and their network
/// and local mappings, with quick access to mappings between them.
/// </summary>
internal partial class NetworkIdRegistry
{
    [DeriveNativeBinding]
    public partial struct NativeBinding
    {
        public nint Target;
        public unsafe delegate* unmanaged<nint, nint, int, void> Update;
    }

    public NetworkIdRegistry(Store world)
    {
        _world = world;
        _buffer = new List<PawnNetId>(64);
        _lastBuffer = new List<PawnNetId>(64);
    }

    public void BindNative(NativeBinding binding)
    {
        binding.EnsureValid();

        _binding = binding;
    }

    private bool HasChanged()
    {
        if (_buffer.Count != _lastBuffer.Count) return true;

        // This is a really naive implementation.
        // It is important that this will trigger any change in the data

        for (int i = 0; i < _buffer.Count; i++)
        {
            if (_buffer[i].Pawn != _lastBuffer[i].Pawn ||
                _buffer[i].NetId.Equals(_lastBuffer[i].NetId) == false ||
                _buffer[i].Owner != _lastBuffer[i].Owner)
            {
                return true;
            }
        }

        return false;
    }

    private void Accumulate(
        ref MetadataComponent meta,
        ref MappingComponent<nint> mapping,
        Entity entity)
    {
        nint pawn = mapping.GameObject;

        if (pawn == 0)
        {
            // skip if there isn't a mapping
            return;
        }

        _buffer.Add(new PawnNetId
        {
            Pawn = pawn,
            NetId = meta.NetId,
            Owner = meta.Owner,
        });
    }
}
