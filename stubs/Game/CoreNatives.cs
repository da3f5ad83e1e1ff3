// Stand-in for the game's native tables of the client mod's core parts: the actors behind entities, the client state,
// cell discovery, the ref registry, the network id snapshot, game flow, archetypes, the area manager, and the delete
// handlers. Each function does what the game would over the in-memory world, and prints what it was asked.
using System.Numerics;
using System.Runtime.InteropServices;
using BraviLor.Native.Container;
using OblivionMpCSharpMod.ECS.Registry;

namespace Game;

internal static unsafe class CoreNatives
{
    public static GameWorld World { get; set; } = new();

    // OblivionMpEntityActorState
    [UnmanagedCallersOnly]
    public static void SpawnActor(nint target, int entity, uint formId, int count, Vector3* position, float rotation, ushort level)
    {
        var actor = World.SpawnActor(formId, 0, *position);
        GameWorld.Log($"spawned {count} x form {formId:X8} (level {level}) for entity {entity} at {*position}: ref {actor.RefId:X8}");
        World.Spawned.Enqueue((entity, actor.Pawn, actor.RefId));
    }

    [UnmanagedCallersOnly]
    public static byte TakeSpawned(nint target, int* entity, nint* pawn, uint* refId)
    {
        if (!World.Spawned.TryDequeue(out var spawned))
            return 0;
        (*entity, *pawn, *refId) = spawned;
        return 1;
    }

    [UnmanagedCallersOnly]
    public static void AttachActor(nint target, int entity, nint pawn, uint refId, byte owned) =>
        GameWorld.Log($"actor ref {refId:X8} is entity {entity}'s{(owned != 0 ? " (the mod's)" : "")}");

    [UnmanagedCallersOnly]
    public static void DetachActor(nint target, int entity, nint pawn) => GameWorld.Log($"entity {entity} let go of its actor");

    [UnmanagedCallersOnly]
    public static void DespawnActor(nint target, nint pawn, uint refId)
    {
        var actor = pawn != 0 ? World.RefOfPawn(pawn) : World.Refs.GetValueOrDefault(refId);
        if (actor != null)
            World.Refs.Remove(actor.RefId);
        GameWorld.Log($"despawned actor ref {refId:X8}");
    }

    [UnmanagedCallersOnly]
    public static void DisableRef(nint target, uint refId)
    {
        if (World.Refs.TryGetValue(refId, out var found))
            found.Disabled = true;
        GameWorld.Log($"disabled ref {refId:X8}");
    }

    [UnmanagedCallersOnly]
    public static void BringRef(nint target, uint refId, Vector3* position, byte hasPosition)
    {
        // A persistent ref the loaded cells lack is loaded into the player's cell.
        if (!World.Refs.TryGetValue(refId, out var found))
            found = World.Place(refId, 0, World.Refs[GameWorld.PlayerRefId].Cell);
        if (hasPosition != 0)
            found.Position = *position;
        GameWorld.Log($"brought ref {refId:X8}{(hasPosition != 0 ? $" to {*position}" : "")}");
    }

    [UnmanagedCallersOnly]
    public static nint GetLocalPlayerPawn(nint target) => GameWorld.PlayerPawn;

    [UnmanagedCallersOnly]
    public static uint GetLocalPlayerRefId(nint target) => GameWorld.PlayerRefId;

    // NativeClientState
    [UnmanagedCallersOnly]
    public static void OnConnected(nint target, byte player)
    {
        World.LocalPlayer = player;
        GameWorld.Log($"connected to the relay as player {player}");
    }

    [UnmanagedCallersOnly]
    public static void OnDisconnected(nint target)
    {
        World.LocalPlayer = 0;
        GameWorld.Log("disconnected from the relay");
    }

    // CellDiscoveryManager
    [UnmanagedCallersOnly]
    public static void RequestCellDiscovery(void* target, nint cell)
    {
        World.PendingDiscoveries.Add(cell);
        GameWorld.Log($"asked to discover {Commands.Describe(cell)}");
    }

    [UnmanagedCallersOnly]
    public static byte TryGetActorCell(void* target, uint refId, uint* cell)
    {
        if (!World.Refs.TryGetValue(refId, out var found))
            return 0;
        *cell = found.Cell;
        return 1;
    }

    // TesUeRegistry
    [UnmanagedCallersOnly]
    public static uint FindBaseId(nint target, uint refId) => World.Refs.TryGetValue(refId, out var found) ? found.BaseId : 0;

    [UnmanagedCallersOnly]
    public static nint FindOwner(nint target, uint refId) => World.Refs.TryGetValue(refId, out var found) && !found.Disabled ? found.Pawn : 0;

    // NetworkIdRegistry
    [UnmanagedCallersOnly]
    public static void UpdateNetworkIds(nint target, nint data, int count)
    {
        var entries = new ReadOnlySpan<NetworkIdRegistry.PawnNetId>((void*)data, count);
        GameWorld.Log($"{count} pawn(s) have network ids: {string.Join(", ", entries.ToArray().Select(e => $"{e.Pawn:X}={e.NetId}/{e.Owner}"))}");
    }

    // DynamicFormSessionReset (game flow control)
    [UnmanagedCallersOnly]
    public static void ResetDynamicForms(nint target) => GameWorld.Log("discarded the session's dynamic forms");

    // NativeOblivionMpArchetypeRegistration
    [UnmanagedCallersOnly]
    public static void RegisterArchetype(nint target, ushort id, NativeString64 name) => GameWorld.Log($"archetype {name} is #{id}");

    // AreaManager
    [UnmanagedCallersOnly]
    public static void OnJoinedArea(nint target, uint area) => GameWorld.Log($"the relay put the player in area {area}");

    [UnmanagedCallersOnly]
    public static void OnLeftArea(nint target, uint area) => GameWorld.Log($"the player left area {area}");

    // Delete handlers (mapping, local animation)
    [UnmanagedCallersOnly]
    public static void OnMappedEntityDeleted(void* target, int entity, nint gameObject) =>
        GameWorld.Log($"entity {entity} was deleted: object {gameObject:X} is no longer mapped");

    [UnmanagedCallersOnly]
    public static void OnAnimatedEntityDeleted(void* target, int entity, nint animationState)
    {
        if (animationState != 0)
            GameWorld.Log($"entity {entity} was deleted: its animation state {animationState:X} goes");
    }
}
