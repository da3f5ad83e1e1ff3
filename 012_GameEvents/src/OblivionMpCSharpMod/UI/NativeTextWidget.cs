using System.Runtime.InteropServices;

namespace OblivionMpCSharpMod.UI;

/// <summary>
/// A HUD widget of the game that shows a text until it is hidden. The widget keeps its text, so the game gets it once
/// it binds the widget, and tells the game only what changed.
/// </summary>
internal abstract unsafe class NativeTextWidget
{
    private NativeBinding _binding;
    private string? _text;

    [StructLayout(LayoutKind.Sequential)]
    public struct NativeBinding
    {
        public nint Target;

        /// <summary>(target, UTF-16 text, its length in chars): shows the widget with this text (valid for the call only).</summary>
        public delegate* unmanaged<nint, char*, int, void> Show;

        /// <summary>(target): hides the widget.</summary>
        public delegate* unmanaged<nint, void> Hide;

        public readonly bool IsValid => Target != 0 && Show != null && Hide != null;
    }

    public void BindNative(NativeBinding binding)
    {
        if (!binding.IsValid)
            throw new InvalidOperationException($"{GetType().Name}.NativeBinding is incomplete.");
        _binding = binding;
        Apply();
    }

    public void Show(string text)
    {
        if (_text == text)
            return;
        _text = text;
        Apply();
    }

    public void Hide()
    {
        if (_text == null)
            return;
        _text = null;
        Apply();
    }

    private void Apply()
    {
        if (!_binding.IsValid)
            return;
        if (_text == null)
        {
            _binding.Hide(_binding.Target);
            return;
        }
        fixed (char* chars = _text)
            _binding.Show(_binding.Target, chars, _text.Length);
    }
}
