using System.Runtime.InteropServices;
using BraviLor.Api.DI;
using BraviLor.Api.Idents;
using BraviLor.Relay.Client.State;

namespace OblivionMpCSharpMod.ECS.Registry;

/// <summary>
/// The dynamic forms this game made for the session's form entities belong to the session: when the player leaves
/// its area or the connection ends, the game discards them (through its game flow control).
/// </summary>
internal sealed unsafe class DynamicFormSessionReset(ClientState clientState) : IHostedService, IDisposable
{
    private NativeBinding _binding;

    [StructLayout(LayoutKind.Sequential)]
    public struct NativeBinding
    {
        public nint Target;
        public delegate* unmanaged<nint, void> ResetDynamicForms;

        public readonly bool IsValid => Target != 0 && ResetDynamicForms != null;

        public readonly void EnsureValid()
        {
            if (!IsValid)
                throw new InvalidOperationException("DynamicFormSessionReset.NativeBinding is incomplete.");
        }
    }

    public void BindNative(NativeBinding binding)
    {
        binding.EnsureValid();
        _binding = binding;
    }

    public void OnScopeStart()
    {
        clientState.OnLeftArea += OnLeftArea;
        clientState.OnDisconnected += Reset;
    }

    public void Dispose()
    {
        clientState.OnLeftArea -= OnLeftArea;
        clientState.OnDisconnected -= Reset;
    }

    private void OnLeftArea(AreaId area) => Reset();

    private void Reset()
    {
        if (_binding.IsValid)
            _binding.ResetDynamicForms(_binding.Target);
    }
}
