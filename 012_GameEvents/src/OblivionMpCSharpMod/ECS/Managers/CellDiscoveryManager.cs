using System.Collections.Concurrent;
using System.Globalization;
using System.Runtime.InteropServices;
using Friflo.Engine.ECS;
using Microsoft.Extensions.Logging;
using OblivionMpCSharpMod.Interop;
using OblivionMpCSharpMod.Logging;
using BraviLor.Api.Attributes;
using BraviLor.Api.DI;
using BraviLor.Api.Idents;
using BraviLor.Relay.Client;
using BraviLor.Relay.Client.State;
using BraviLor.Relay.Common.Oblivion.ECS.Components;
using BraviLor.Relay.Common.Oblivion.ECS.Values;
using BraviLor.Relay.Common.Oblivion.Rpc;
using BraviLor.Relay.Common.Oblivion.Rpc.Values;

namespace OblivionMpCSharpMod.ECS.Managers;

/// <summary>
/// Hooks CellActorDiscovery per cell: sends discovered actor data to server
/// when a cell finishes discovery after activation.
/// Notifies server when cells are discovered (entered) after activation,
/// and discovers lazily-spawned NPC actors that an earlier scan missed.
/// 
/// Also discovers cell spawners (containers, furniture, etc.) for proxy spawning.
/// </summary>
internal partial class CellDiscoveryManager(
    ClientState clientState,
    RpcHandlers serverRpc,
    HotSwappableRelayClient relayClient,
    ILogger<CellDiscoveryManager> logger) : IHostedService, IDisposable
{
    /// <summary>
    /// NPC actors we've seen appear in-cell but that no entity is mapped to yet,
    /// with the time after which they are reported if they stay unmapped.
    /// </summary>
    private readonly Dictionary<uint, DateTime> _unmappedCandidates = new();
    /// <summary>
    /// Refs to drop from <see cref="_unmappedCandidates"/> after a pass.
    /// Reused across passes.
    /// </summary>
    private readonly List<uint> _candidatesToDrop = [];
    /// <summary>How long an unmapped actor must persist before we report it.</summary>
    private static readonly TimeSpan UnmappedGrace = TimeSpan.FromSeconds(5);

    private readonly ClientState _clientState = clientState;
    private readonly RpcHandlers _serverRpc = serverRpc;
    private readonly HotSwappableRelayClient _relayClient = relayClient;
    private readonly ILogger<CellDiscoveryManager> _logger = logger;

    /// <summary>
    /// Discovery finished for a cell - tells the server the cell is discovered.
    /// </summary>
    public static void OnCellDiscoveryCompleteNative(IntPtr managedTarget, IntPtr fullCellId)
    {
        // Every native entry point catches and logs everything so that no exception escapes into
        // the native caller.
        try
        {
            // managedTarget is the IntPtr from the handle made in GetManagedBinding; any other
            // pointer fails the cast and is only logged.
            var manager = (CellDiscoveryManager)GCHandle.FromIntPtr(managedTarget).Target!;
            var gchCellId = GCHandle.FromIntPtr(fullCellId);
            var cellId = (FullCellId)gchCellId.Target!;
            // The static lambda can't capture, so the manager and cell id go through as scheduler
            // arguments and the RPC is sent from the scheduler rather than on this native thread.
            manager._relayClient.Scheduler.Schedule<CellDiscoveryManager, FullCellId>(static (_, self, cellId) =>
            {
                self._serverRpc.SendMarkCellDiscovered(cellId);
            }, manager, cellId);
            // The scheduled callback already holds its own copy of cellId, so this handle can be
            // freed once the value has been read.
            gchCellId.Free();
        }
        catch (Exception ex)
        {
            Logging.Logging.LogException(ex, "Exception in OnCellDiscoveryCompleteNative");
        }
    }

    /// <summary>
    /// NPC actor FormID appeared within a loaded cell. Only records a
    /// candidate; a ref no entity claims is buffered until
    /// <see cref="NotifyUnmappedActors"/> confirms it after the grace period.
    /// </summary>
    public static void OnNpcActorAppearedNative(IntPtr managedTarget, uint refId)
    {
        try
        {
            var manager = (CellDiscoveryManager)GCHandle.FromIntPtr(managedTarget).Target!;
            // Native callbacks write candidates while NotifyUnmappedActors reads them, so both
            // sides lock on the same dictionary.
            lock (manager._unmappedCandidates)
            {
                // Push the deadline back while loads keep re-announcing it.
                manager._unmappedCandidates[refId] = DateTime.UtcNow + UnmappedGrace;
            }
        }
        catch (Exception ex)
        {
            Logging.Logging.LogException(ex, "Exception in OnNpcActorAppearedNative");
        }
    }

    /// <summary>
    /// Called once per native-thread pass with the RefIds already mapped to
    /// an entity (the frame's <see cref="MappingComponent"/> scan). Confirms
    /// buffered candidates are still unmapped.
    /// </summary>
    public void NotifyUnmappedActors(HashSet<uint> refIdsWithEntities)
    {
        if (_unmappedCandidates.Count == 0) return;

        var now = DateTime.UtcNow;
        // Created only when something is overdue, so a pass with nothing to report allocates
        // nothing.
        List<uint>? overdue = null;

        lock (_unmappedCandidates)
        {
            // Collect the refs to drop first; the dictionary can't be changed
            // while it is being enumerated.
            foreach (var (refId, deadline) in _unmappedCandidates)
            {
                // Being mapped wins over being overdue: a mapped ref is never reported, even past
                // its deadline.
                if (refIdsWithEntities.Contains(refId))
                    _candidatesToDrop.Add(refId);
                else if (now >= deadline)
                {
                    _candidatesToDrop.Add(refId);
                    overdue ??= [];
                    overdue.Add(refId);
                }
            }
            foreach (var refId in _candidatesToDrop)
                _unmappedCandidates.Remove(refId);
            // Emptied so that the reused list starts blank on the next pass.
            _candidatesToDrop.Clear();
        }

        // Overdue refs have already been removed, so without a current area they are dropped
        // without being reported.
        if (overdue == null || _clientState.CurrentAreaId is not { } areaId) return;

        foreach (var refId in overdue)
        {
            if (!TryGetActorCell(refId, out var cellId))
            {
                // Gone by now (moved away before the grace period), no cell to file it under.
                _logger.LogDebug("Ref {RefId:X} has no entity mapped to it, but its cell is not known here", refId);
                continue;
            }

            // Reports are filed under the current area plus the cell in which the actor is found
            // now, not where it first appeared.
            var fullCellId = new FullCellId(areaId, cellId);
            _logger.LogInformation("Ref {RefId:X} has an actor here that no entity is mapped to, sending it as {CellId}",
                refId, fullCellId);
            _relayClient.Scheduler.Schedule<CellDiscoveryManager, FullCellId, uint>(static (_, self, cellId, refId) =>
            {
                self._serverRpc.SendDiscoveredUnmappedActor(cellId, refId);
            }, this, fullCellId, refId);
        }
    }

    // =========================================================================
    // ECS lifecycle events
    // =========================================================================

    public void OnScopeStart()
    {
        // Dispose removes this same handler.
        _clientState.OnActivatedCell += OnActivatedCell;
    }

    public void Dispose()
    {
        _clientState.OnActivatedCell -= OnActivatedCell;
    }

    // =========================================================================
    // Discovery actor forwarding
    // =========================================================================

    /// <summary>
    /// Actors of one form type discovered in a cell - send them to the server.
    /// </summary>
    public static unsafe void OnCellActorTypeDiscoveryNative(IntPtr managedTarget, IntPtr fullCellId, FormType formType, DiscoveredActor* items, int count)
    {
        try
        {
            var manager = (CellDiscoveryManager)GCHandle.FromIntPtr(managedTarget).Target!;
            // The handle is not freed here.
            var cellId = (FullCellId)GCHandle.FromIntPtr(fullCellId).Target!;
            manager.NotifyDiscoveredActors(cellId, formType, items, count);
        }
        catch (Exception ex)
        {
            Logging.Logging.LogException(ex, "Exception in OnCellActorTypeDiscoveryNative");
        }
    }

    public static unsafe void OnCellSpawnersDiscoveredNative(
        IntPtr managedTarget,
        IntPtr fullCellId,
        int isExterior,
        int cellX, int cellY,
        DiscoveredSpawner* items, int count)
    {
        try
        {
            var manager = (CellDiscoveryManager)GCHandle.FromIntPtr(managedTarget).Target!;
            var cellId = (FullCellId)GCHandle.FromIntPtr(fullCellId).Target!;

            // Copied into a managed list so the scheduled send never reads the native buffer after
            // this call returns. A count of 0 sends an empty list; a negative count throws and is
            // only logged.
            var spawners = new List<DiscoveredSpawner>(count);
            for (int i = 0; i < count; i++)
                spawners.Add(items[i]);

            // Any nonzero isExterior means exterior.
            var data = new DiscoveredCellSpawnersData
            {
                CellKind = isExterior != 0 ? BraviLor.Relay.Common.Oblivion.ECS.Values.ParentCellKind.Exterior : BraviLor.Relay.Common.Oblivion.ECS.Values.ParentCellKind.Interior,
                CellX = cellX,
                CellY = cellY,
                Spawners = spawners
            };

            manager._relayClient.Scheduler.Schedule<CellDiscoveryManager, FullCellId, DiscoveredCellSpawnersData>(
                static (_, self, cellId, data) => self._serverRpc.SendDiscoveredCellSpawners(cellId, data),
                manager, cellId, data);
        }
        catch (Exception ex)
        {
            Logging.Logging.LogException(ex, "Exception in OnCellSpawnersDiscoveredNative");
        }
    }

    /// <summary>
    /// Leveled-list template spawns broadcast to all players.
    /// </summary>
    public static unsafe void OnLeveledListsDiscoveredNative(
        IntPtr managedTarget,
        DiscoveredLeveledList* lists, int listCount,
        LeveledListEntryData* entries, int entryCount)
    {
        try
        {
            var manager = (CellDiscoveryManager)GCHandle.FromIntPtr(managedTarget).Target!;
            // Group the flat entry blob back into per-list managed structures.
            var data = new DiscoveredLeveledListsData
            {
                Lists = new List<LeveledListData>(listCount)
            };
            for (int i = 0; i < listCount; i++)
            {
                ref readonly var list = ref lists[i];
                // Each list owns the slice entries[EntryStart .. EntryStart + EntryCount), e.g.
                // EntryStart 3 and EntryCount 2 take entries[3] and entries[4].
                var listEntries = new List<LeveledListEntryData>(list.EntryCount);
                for (int j = 0; j < list.EntryCount; j++)
                    listEntries.Add(entries[list.EntryStart + j]);
                data.Lists.Add(new LeveledListData
                {
                    FormId = list.FormId,
                    ChanceNone = list.ChanceNone,
                    Flags = list.Flags,
                    Template = list.Template,
                    Entries = listEntries
                });
            }

            manager._relayClient.Scheduler.Schedule<CellDiscoveryManager, DiscoveredLeveledListsData>(
                static (_, self, data) => self._serverRpc.SendDiscoveredLeveledLists(data),
                manager, data);
        }
        catch (Exception ex)
        {
            Logging.Logging.LogException(ex, "Exception in OnLeveledListsDiscoveredNative");
        }
    }

    // =========================================================================
    // Private methods
    // =========================================================================

    private unsafe void NotifyDiscoveredActors(FullCellId cellId, FormType formType, DiscoveredActor* items, int count)
    {
        // Copied out of the native buffer before scheduling, for the same reason as the spawner
        // data.
        var actorDataList = new List<DiscoveredActor>(count);
        for (int i = 0; i < count; i++)
            actorDataList.Add(items[i]);

        var data = new DiscoveredCellActorsData(formType, actorDataList);
        _relayClient.Scheduler.Schedule<CellDiscoveryManager, FullCellId, DiscoveredCellActorsData>(
            static (_, self, cellId, data) => self._serverRpc.SendDiscoveredCellActors(cellId, data),
            this, cellId, data);
    }

    private static bool IsCellDiscovered(Entity cellEntity)
    {
        return cellEntity != default && cellEntity.HasComponent<CellDiscoveryComponent>() && cellEntity.GetComponent<CellDiscoveryComponent>().IsDiscovered;
    }

    private static bool TryGetCellCoords(FullCellId cellId, out bool isExterior, out int cellX, out int cellY)
    {
        cellX = 0; cellY = 0; isExterior = false;
        var raw = cellId.CellId.ToString();

        var cellBracketStart = raw.IndexOf('[');
        var cellBracketEnd = raw.LastIndexOf(']');
        if (cellBracketStart < 0 || cellBracketEnd <= cellBracketStart) return false;

        var coords = raw.Substring(cellBracketStart + 1, cellBracketEnd - cellBracketStart - 1);
        if (coords == "interior") { isExterior = false; return true; }

        var parts = coords.Split(',');
        if (parts.Length != 2) return false;
        if (!int.TryParse(parts[0], NumberStyles.Integer, CultureInfo.InvariantCulture, out cellX)) return false;
        if (!int.TryParse(parts[1], NumberStyles.Integer, CultureInfo.InvariantCulture, out cellY)) return false;
        isExterior = true;
        return true;
    }

    // =========================================================================
    // Native bindings
    // =========================================================================

    [DeriveNativeBinding]
    public unsafe partial struct NativeBinding
    {
        /// <summary>
        /// All three members must be set before the binding is usable.
        /// </summary>
        public bool IsValid => Target != null && RequestCellDiscovery != null && TryGetActorCell != null;

        public void EnsureValid()
        {
            EnsureValid("NativeBinding");
        }

        public void EnsureValid(string path)
        {
            if (Target == null)
                throw new InvalidOperationException($"{path}.Target is null");
            if (RequestCellDiscovery == null)
                throw new InvalidOperationException($"{path}.RequestCellDiscovery is null");
            if (TryGetActorCell == null)
                throw new InvalidOperationException($"{path}.TryGetActorCell is null");
        }
    }

    public void BindNative(NativeBinding binding)
    {
        // Throws before assignment, so an incomplete binding is rejected and any earlier binding
        // stays in place.
        binding.EnsureValid();
        _binding = binding;
    }
    private NativeBinding? _binding;

    public ManagedBinding GetManagedBinding()
    {
        // This handle keeps the manager reachable for native callbacks; its IntPtr is the
        // managedTarget that they pass back.
        var handle = GCHandle.Alloc(this);
        return new ManagedBinding
        {
            ManagedTarget = GCHandle.ToIntPtr(handle),
        };
    }
}
