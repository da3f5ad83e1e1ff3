using System.Runtime.InteropServices;
using BraviLor.Api.ECS.Worlds;
using BraviLor.Api.Multiplayer.ECS.Components;
using BraviLor.Relay.Client.State;

namespace OblivionMpCSharpMod.State;

/// <summary>What the game asks of the area it plays: which area the relay has the player in, and whether the local
/// player is the area's master client.</summary>
internal sealed unsafe class OblivionMpAreaState(ClientState clientState, Store world)
{
    private GCHandle _self;

    [StructLayout(LayoutKind.Sequential)]
    public struct ManagedBinding
    {
        public nint ManagedTarget;

        /// <summary>(target) → the area the player is in, 0 when none.</summary>
        public delegate* unmanaged<nint, int> GetAreaId;

        /// <summary>(target) → 1 when the local player is the master client of its area.</summary>
        public delegate* unmanaged<nint, byte> IsAreaMaster;
    }

    public int AreaId => clientState.CurrentAreaId?.Value ?? 0;

    public bool IsAreaMaster
    {
        get
        {
            if (clientState.LocalPlayerId is not { } local || clientState.CurrentAreaId is not { } area)
                return false;
            foreach (var entity in world.Query<AreaScopeComponent>().Entities)
            {
                var scope = entity.GetComponent<AreaScopeComponent>();
                if (scope.AreaId == area)
                    return scope.MasterClient == local;
            }
            return false;
        }
    }

    public ManagedBinding GetManagedBinding()
    {
        if (!_self.IsAllocated)
            _self = GCHandle.Alloc(this);
        return new ManagedBinding { ManagedTarget = GCHandle.ToIntPtr(_self), GetAreaId = &GetAreaIdNative, IsAreaMaster = &IsAreaMasterNative };
    }

    [UnmanagedCallersOnly]
    private static int GetAreaIdNative(nint target) => ((OblivionMpAreaState)GCHandle.FromIntPtr(target).Target!).AreaId;

    [UnmanagedCallersOnly]
    private static byte IsAreaMasterNative(nint target) =>
        ((OblivionMpAreaState)GCHandle.FromIntPtr(target).Target!).IsAreaMaster ? (byte)1 : (byte)0;
}
