using System.Runtime.InteropServices;

namespace OblivionMpCSharpMod.UI;

/// <summary>
/// The HUD widget that shows the round trip time to the relay. It keeps what it shows, so the game gets it once it
/// binds the widget, and tells the game only what changed.
/// </summary>
internal sealed unsafe class PingIndicatorWidget
{
    private NativeBinding _binding;
    private int? _pingMs;

    [StructLayout(LayoutKind.Sequential)]
    public struct NativeBinding
    {
        public nint Target;

        /// <summary>(target, ping in milliseconds): shows the widget with this ping.</summary>
        public delegate* unmanaged<nint, int, void> Show;

        /// <summary>(target): hides the widget.</summary>
        public delegate* unmanaged<nint, void> Hide;

        public readonly bool IsValid => Target != 0 && Show != null && Hide != null;

        public readonly void EnsureValid()
        {
            if (!IsValid)
                throw new InvalidOperationException("PingIndicatorWidget.NativeBinding is incomplete.");
        }
    }

    public void BindNative(NativeBinding binding)
    {
        binding.EnsureValid();
        _binding = binding;
        Apply();
    }

    public void Show(int pingMs)
    {
        if (_pingMs == pingMs)
            return;
        _pingMs = pingMs;
        Apply();
    }

    public void Hide()
    {
        if (_pingMs == null)
            return;
        _pingMs = null;
        Apply();
    }

    private void Apply()
    {
        if (!_binding.IsValid)
            return;
        if (_pingMs is { } pingMs)
            _binding.Show(_binding.Target, pingMs);
        else
            _binding.Hide(_binding.Target);
    }
}
