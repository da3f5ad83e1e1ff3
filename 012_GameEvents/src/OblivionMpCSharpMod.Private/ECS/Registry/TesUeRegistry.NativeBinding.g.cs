using System.Runtime.InteropServices;

namespace OblivionMpCSharpMod.ECS.Registry;

// The part [DeriveNativeBinding] would generate: the binding's target and checks, the forwarding calls, and the managed
// table through which the game's other modules look refs up.
internal unsafe partial class TesUeRegistry
{
    private NativeBinding _binding;

    public partial struct NativeBinding
    {
        public readonly bool IsValid => Target != 0 && FindBaseId != null && FindOwner != null;

        public readonly void EnsureValid()
        {
            if (!IsValid)
                throw new InvalidOperationException("TesUeRegistry.NativeBinding is incomplete.");
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct ManagedBinding
    {
        public nint ManagedTarget;
        public delegate* unmanaged<nint, uint, uint> FindBaseId;
        public delegate* unmanaged<nint, uint, nint> FindOwner;

        public ManagedBinding()
        {
            FindBaseId = &FindBaseIdEntry;
            FindOwner = &FindOwnerEntry;
        }
    }

    /// <summary>The base form of a ref of the game world, or 0.</summary>
    public uint FindBaseId(uint refId) => _binding.IsValid ? _binding.FindBaseId(_binding.Target, refId) : 0;

    /// <summary>The actor (pawn) that holds a ref of the game world, or 0.</summary>
    public nint FindOwner(uint refId) => _binding.IsValid ? _binding.FindOwner(_binding.Target, refId) : 0;

    [UnmanagedCallersOnly]
    private static uint FindBaseIdEntry(nint registryPtr, uint refId) => FindBaseId(registryPtr, refId);

    [UnmanagedCallersOnly]
    private static nint FindOwnerEntry(nint registryPtr, uint refId) => FindOwner(registryPtr, refId);
}
