/*
 * Forwards the relay client's connect and disconnect events to function pointers the game supplies
 * through BindNative, passing the native target back on each call. Until a complete binding is
 * stored the events are ignored, and Dispose unsubscribes what OnScopeStart subscribed.
 */
using System.Runtime.InteropServices;
using BraviLor.Api.DI;
using BraviLor.Api.Idents;
using BraviLor.Relay.Client.State;

namespace OblivionMpCSharpMod.State;

/// <summary>Tells the game when the relay connection is up (with the local player's id) and when it is gone.</summary>
internal sealed unsafe class NativeClientState(ClientState clientState) : IHostedService, IDisposable
{
    private NativeBinding _binding;

    /// <summary>
    /// Sequential layout so that the fields line up with the struct the native side fills.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct NativeBinding
    {
        public nint Target;
        public delegate* unmanaged<nint, byte, void> OnConnected;
        public delegate* unmanaged<nint, void> OnDisconnected;

        /// <summary>
        /// A zero target or any null pointer makes the binding invalid, and the default struct is
        /// such a case.
        /// </summary>
        public readonly bool IsValid => Target != 0 && OnConnected != null && OnDisconnected != null;

        public readonly void EnsureValid()
        {
            if (!IsValid)
                throw new InvalidOperationException("NativeClientState.NativeBinding is incomplete.");
        }
    }

    public void BindNative(NativeBinding binding)
    {
        // Validates before storing, so an incomplete binding throws and the earlier binding stays
        // in place.
        binding.EnsureValid();
        _binding = binding;
    }

    public void OnScopeStart()
    {
        clientState.OnConnected += OnConnected;
        clientState.OnDisconnected += OnDisconnected;
    }

    public void Dispose()
    {
        clientState.OnConnected -= OnConnected;
        clientState.OnDisconnected -= OnDisconnected;
    }

    private void OnConnected(PlayerId player)
    {
        // Before BindNative succeeds, the connect event is dropped rather than calling a null
        // pointer.
        if (_binding.IsValid)
            _binding.OnConnected(_binding.Target, player.Value);
    }

    private void OnDisconnected()
    {
        if (_binding.IsValid)
            _binding.OnDisconnected(_binding.Target);
    }
}
