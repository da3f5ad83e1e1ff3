/*
 * Hands HUD visibility requests to the game through a target handle and function pointer that the
 * game supplies. BindNative rejects an incomplete binding. Until one is bound, SetVisible does
 * nothing and keeps no state, so a request made before binding is lost.
 */
using System.Runtime.InteropServices;

namespace OblivionMpCSharpMod.UI;

/// <summary>Shows or hides the game's HUD.</summary>
internal sealed unsafe class NativeHudControl
{
    private NativeBinding _binding;

    [StructLayout(LayoutKind.Sequential)]
    public struct NativeBinding
    {
        public nint Target;

        /// <summary>(target, 1 to show the HUD, 0 to hide it).</summary>
        public delegate* unmanaged<nint, byte, void> SetHudVisible;

        /// <summary>
        /// A default struct has a zero target, so it fails this check.
        /// </summary>
        public readonly bool IsValid => Target != 0 && SetHudVisible != null;

        public readonly void EnsureValid()
        {
            if (!IsValid)
                throw new InvalidOperationException("NativeHudControl.NativeBinding is incomplete.");
        }
    }

    public void BindNative(NativeBinding binding)
    {
        binding.EnsureValid();
        _binding = binding;
    }

    public void SetVisible(bool visible)
    {
        // The bool crosses to the game as a byte: 1 to show, 0 to hide.
        if (_binding.IsValid)
            _binding.SetHudVisible(_binding.Target, visible ? (byte)1 : (byte)0);
    }
}
