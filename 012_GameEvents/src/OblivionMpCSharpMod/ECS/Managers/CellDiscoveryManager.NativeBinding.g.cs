using System.Runtime.InteropServices;
using BraviLor.Api.Idents;
using BraviLor.Relay.Common.Oblivion.ECS.Values;
using BraviLor.Relay.Common.Oblivion.Rpc.Values;
using OblivionMpCSharpMod.Interop;

namespace OblivionMpCSharpMod.ECS.Managers;

// The part [DeriveNativeBinding] would generate: the binding's fields, the calls into the game, and the managed
// callbacks' table the game discovers cells through.
internal unsafe partial class CellDiscoveryManager
{
    public partial struct NativeBinding
    {
        public void* Target;

        /// <summary>(target, handle of the boxed FullCellId): discover a cell; the handle comes back in OnCellDiscoveryComplete.</summary>
        public delegate* unmanaged<void*, nint, void> RequestCellDiscovery;

        /// <summary>(target, ref id, out cell id) → 1 when the game knows the cell the ref is in.</summary>
        public delegate* unmanaged<void*, uint, uint*, byte> TryGetActorCell;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct ManagedBinding
    {
        public nint ManagedTarget;
        public delegate* unmanaged<nint, nint, void> OnCellDiscoveryComplete;
        public delegate* unmanaged<nint, uint, void> OnNpcActorAppeared;
        public delegate* unmanaged<nint, nint, FormType, DiscoveredActor*, int, void> OnCellActorTypeDiscovery;
        public delegate* unmanaged<nint, nint, int, int, int, DiscoveredSpawner*, int, void> OnCellSpawnersDiscovered;
        public delegate* unmanaged<nint, DiscoveredLeveledList*, int, LeveledListEntryData*, int, void> OnLeveledListsDiscovered;

        public ManagedBinding()
        {
            OnCellDiscoveryComplete = &CellDiscoveryCompleteEntry;
            OnNpcActorAppeared = &NpcActorAppearedEntry;
            OnCellActorTypeDiscovery = &CellActorTypeDiscoveryEntry;
            OnCellSpawnersDiscovered = &CellSpawnersDiscoveredEntry;
            OnLeveledListsDiscovered = &LeveledListsDiscoveredEntry;
        }
    }

    [UnmanagedCallersOnly]
    private static void CellDiscoveryCompleteEntry(nint target, nint fullCellId) => OnCellDiscoveryCompleteNative(target, fullCellId);

    [UnmanagedCallersOnly]
    private static void NpcActorAppearedEntry(nint target, uint refId) => OnNpcActorAppearedNative(target, refId);

    [UnmanagedCallersOnly]
    private static void CellActorTypeDiscoveryEntry(nint target, nint fullCellId, FormType formType, DiscoveredActor* items, int count) =>
        OnCellActorTypeDiscoveryNative(target, fullCellId, formType, items, count);

    [UnmanagedCallersOnly]
    private static void CellSpawnersDiscoveredEntry(nint target, nint fullCellId, int isExterior, int cellX, int cellY, DiscoveredSpawner* items, int count) =>
        OnCellSpawnersDiscoveredNative(target, fullCellId, isExterior, cellX, cellY, items, count);

    [UnmanagedCallersOnly]
    private static void LeveledListsDiscoveredEntry(nint target, DiscoveredLeveledList* lists, int listCount, LeveledListEntryData* entries, int entryCount) =>
        OnLeveledListsDiscoveredNative(target, lists, listCount, entries, entryCount);

    /// <summary>A cell became active around the player: the game is asked to discover it.</summary>
    private void OnActivatedCell(FullCellId cell)
    {
        if (_binding is not { } binding)
            return;
        binding.RequestCellDiscovery(binding.Target, GCHandle.ToIntPtr(GCHandle.Alloc(cell)));
    }

    private bool TryGetActorCell(uint refId, out CellId cellId)
    {
        uint cell = 0;
        bool found = _binding is { } binding && binding.TryGetActorCell(binding.Target, refId, &cell) != 0;
        cellId = new CellId(cell);
        return found;
    }
}
