using System.Runtime.InteropServices;

namespace OblivionMpCSharpMod.UI;

/// <summary>
/// The game's own message (the notification in the corner of the HUD, which the game shows for a while and then
/// fades). A message shown before the game bound the widget is dropped.
/// </summary>
internal sealed unsafe class GameMessageWidget
{
    private NativeBinding _binding;

    [StructLayout(LayoutKind.Sequential)]
    public struct NativeBinding
    {
        public nint Target;

        /// <summary>(target, UTF-16 text, its length in chars): shows the message (the text is valid for the call only).</summary>
        public delegate* unmanaged<nint, char*, int, void> Show;

        public readonly bool IsValid => Target != 0 && Show != null;

        public readonly void EnsureValid()
        {
            if (!IsValid)
                throw new InvalidOperationException("GameMessageWidget.NativeBinding is incomplete.");
        }
    }

    public void BindNative(NativeBinding binding)
    {
        binding.EnsureValid();
        _binding = binding;
    }

    public void Show(string text)
    {
        if (!_binding.IsValid)
            return;
        fixed (char* chars = text)
            _binding.Show(_binding.Target, chars, text.Length);
    }
}
