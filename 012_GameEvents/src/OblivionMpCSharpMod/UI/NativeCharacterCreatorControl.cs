using System.Runtime.InteropServices;

namespace OblivionMpCSharpMod.UI;

/// <summary>Opens the game's character creator, in which the player makes (or remakes) their character.</summary>
internal sealed unsafe class NativeCharacterCreatorControl
{
    private NativeBinding _binding;

    [StructLayout(LayoutKind.Sequential)]
    public struct NativeBinding
    {
        public nint Target;

        /// <summary>(target): opens the character creator (the game's race menu) for the local player.</summary>
        public delegate* unmanaged<nint, void> OpenCharacterCreator;

        public readonly bool IsValid => Target != 0 && OpenCharacterCreator != null;

        public readonly void EnsureValid()
        {
            if (!IsValid)
                throw new InvalidOperationException("NativeCharacterCreatorControl.NativeBinding is incomplete.");
        }
    }

    public void BindNative(NativeBinding binding)
    {
        binding.EnsureValid();
        _binding = binding;
    }

    public void Open()
    {
        if (_binding.IsValid)
            _binding.OpenCharacterCreator(_binding.Target);
    }
}
