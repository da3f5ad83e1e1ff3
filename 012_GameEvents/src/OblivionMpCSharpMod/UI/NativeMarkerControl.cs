using System.Numerics;
using System.Runtime.InteropServices;

namespace OblivionMpCSharpMod.UI;

/// <summary>Puts markers on the game's map, and takes them off, by an id the mod chooses.</summary>
internal sealed unsafe class NativeMarkerControl
{
    private NativeBinding _binding;

    [StructLayout(LayoutKind.Sequential)]
    public struct NativeBinding
    {
        public nint Target;

        /// <summary>
        /// (target, marker id, world position, UTF-16 name, its length in chars): adds the marker, or moves and renames
        /// the marker of this id (the name is valid for the call only).
        /// </summary>
        public delegate* unmanaged<nint, int, Vector3*, char*, int, void> SetMarker;

        /// <summary>(target, marker id): removes the marker; an unknown id is ignored.</summary>
        public delegate* unmanaged<nint, int, void> RemoveMarker;

        public readonly bool IsValid => Target != 0 && SetMarker != null && RemoveMarker != null;

        public readonly void EnsureValid()
        {
            if (!IsValid)
                throw new InvalidOperationException("NativeMarkerControl.NativeBinding is incomplete.");
        }
    }

    public void BindNative(NativeBinding binding)
    {
        binding.EnsureValid();
        _binding = binding;
    }

    public void SetMarker(int id, Vector3 position, string name)
    {
        if (!_binding.IsValid)
            return;
        fixed (char* chars = name)
            _binding.SetMarker(_binding.Target, id, &position, chars, name.Length);
    }

    public void RemoveMarker(int id)
    {
        if (_binding.IsValid)
            _binding.RemoveMarker(_binding.Target, id);
    }
}
