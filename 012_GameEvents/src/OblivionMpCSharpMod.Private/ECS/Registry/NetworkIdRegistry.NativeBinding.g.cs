using System.Runtime.InteropServices;
using BraviLor.Api.ECS.Components;
using BraviLor.Api.ECS.Worlds;
using BraviLor.Api.Idents;
using BraviLor.Api.Multiplayer.ECS.Components;
using BraviLor.Api.Multiplayer.ECS.Values;

namespace OblivionMpCSharpMod.ECS.Registry;

// The part [DeriveNativeBinding] would generate, and the snapshot the game is handed: every mapped pawn with the network
// id and owner of its entity, pushed after each tick when it changed.
internal unsafe partial class NetworkIdRegistry
{
    private readonly Store _world;
    private List<PawnNetId> _buffer;
    private List<PawnNetId> _lastBuffer;
    private NativeBinding _binding;

    [StructLayout(LayoutKind.Sequential)]
    public struct PawnNetId
    {
        public nint Pawn;
        public NetworkId NetId;
        public PlayerId Owner;
    }

    public partial struct NativeBinding
    {
        public readonly bool IsValid => Target != 0 && Update != null;

        public readonly void EnsureValid()
        {
            if (!IsValid)
                throw new InvalidOperationException("NetworkIdRegistry.NativeBinding is incomplete.");
        }
    }

    /// <summary>Hands the game the pawns' network ids when they changed since the last push.</summary>
    public void PushSnapshot()
    {
        _buffer.Clear();
        _world.Query<MetadataComponent, MappingComponent<nint>>().ForEachEntity(Accumulate);
        if (!HasChanged())
            return;

        if (_binding.IsValid)
        {
            var entries = CollectionsMarshal.AsSpan(_buffer);
            fixed (PawnNetId* data = entries)
                _binding.Update(_binding.Target, (nint)data, entries.Length);
        }

        (_buffer, _lastBuffer) = (_lastBuffer, _buffer);
    }
}
