using System.Runtime.InteropServices;
using BraviLor.Api.Idents;
using BraviLor.Native.Container;
using BraviLor.Relay.Client.State;
using OblivionMpCSharpMod.State;

namespace OblivionMpCSharpMod.ECS.Managers;

// The part [DeriveNativeBinding] would generate: the binding's target and checks, the managed callbacks' table, and the
// calls into the game when the relay puts the player in an area or takes it out.
internal unsafe partial class AreaManager
{
    private readonly OblivionMpEventBus _eventBus;
    private readonly ClientState _clientState;
    private readonly OblivionMpAreaState _areaState;
    private NativeBinding _binding;

    public partial struct NativeBinding
    {
        public readonly bool IsValid => Target != 0 && OnJoinedArea != null && OnLeftArea != null;

        public readonly void EnsureValid()
        {
            if (!IsValid)
                throw new InvalidOperationException("AreaManager.NativeBinding is incomplete.");
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct ManagedBinding
    {
        public nint ManagedTarget;

        /// <summary>(target, area id): a level that plays an area began play.</summary>
        public delegate* unmanaged<nint, NativeString256, void> BeginPlay;

        /// <summary>(target): the level ended play.</summary>
        public delegate* unmanaged<nint, void> EndPlay;

        public ManagedBinding()
        {
            BeginPlay = &BeginPlayNative;
            EndPlay = &EndPlayNative;
        }
    }

    [UnmanagedCallersOnly]
    private static void BeginPlayNative(nint areaManagerPtr, NativeString256 areaId) => BeginPlay(areaManagerPtr, areaId);

    [UnmanagedCallersOnly]
    private static void EndPlayNative(nint areaManagerPtr) => EndPlay(areaManagerPtr);

    private void OnJoinedArea(AreaId area)
    {
        if (_binding.IsValid)
            _binding.OnJoinedArea(_binding.Target, (uint)area.Value);
    }

    private void OnLeftArea(AreaId area)
    {
        if (_binding.IsValid)
            _binding.OnLeftArea(_binding.Target, (uint)area.Value);
    }
}
