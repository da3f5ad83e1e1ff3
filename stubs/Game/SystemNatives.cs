// Stand-in for the game's tables of the client mod's ECS systems. A sync system hands the game each entity of its query
// with its components each update; the game stand-in does the game's part (SyncNatives); the parent cell sync is handed the player's cell. Form syncs list the forms the player
// made; NPCs simulate here and their load door results are queued by a typed line, as are the player's summons and their ends.
using System.Runtime.InteropServices;
using BraviLor.Native.Container;
using BraviLor.Api.ECS.Components;
using BraviLor.Api.Idents;
using BraviLor.Api.Multiplayer.ECS.Values;
using BraviLor.Relay.Common.Oblivion.ECS.Components;
using BraviLor.Relay.Common.Oblivion.ECS.Values;
using OblivionMpCSharpMod.ECS.Values;

namespace Game;

internal static unsafe class SystemNatives
{
    /// <summary>The system names by table target.</summary>
    public static Dictionary<nint, string> Names { get; } = new();

    public static ushort PlayerLevel { get; set; } = 1;

    [UnmanagedCallersOnly]
    public static void Update2(nint target, int entity, void* c1, void* c2)
    {
        SyncNatives.Sync(target, entity, [(nint)c1, (nint)c2]);
    }

    [UnmanagedCallersOnly]
    public static void Update3(nint target, int entity, void* c1, void* c2, void* c3)
    {
        SyncNatives.Sync(target, entity, [(nint)c1, (nint)c2, (nint)c3]);
    }

    [UnmanagedCallersOnly]
    public static void Update4(nint target, int entity, void* c1, void* c2, void* c3, void* c4)
    {
        SyncNatives.Sync(target, entity, [(nint)c1, (nint)c2, (nint)c3, (nint)c4]);
    }

    [UnmanagedCallersOnly]
    public static void Update5(nint target, int entity, void* c1, void* c2, void* c3, void* c4, void* c5)
    {
        SyncNatives.Sync(target, entity, [(nint)c1, (nint)c2, (nint)c3, (nint)c4, (nint)c5]);
    }

    /// <summary>The parent cell sync: the game writes the cell the player's own actor stands in.</summary>
    [UnmanagedCallersOnly]
    public static void UpdateParentCell(nint target, int entity, void* metadata, void* mapping, void* parentCell)
    {
        var cell = (ParentCellComponent*)parentCell;
        var (kind, x, y) = CoreNatives.World.PlayerCell;
        if (((MappingComponent<nint>*)mapping)->GameObject != GameWorld.PlayerPawn || (cell->Kind, cell->X, cell->Y) == (kind, x, y))
            return;
        (cell->Kind, cell->X, cell->Y) = (kind, x, y);
        GameWorld.Log($"entity {entity}'s actor (the player) is in {kind} cell {x},{y}");
    }

    [UnmanagedCallersOnly]
    public static void BeginScope(nint target)
    {
    }

    [UnmanagedCallersOnly]
    public static void EndScope(nint target)
    {
    }

    // Local player form syncs: the forms of a kind the player made (a typed line makes one), without effects.
    [UnmanagedCallersOnly]
    public static void CountForms(nint target, int* forms, int* effects) => (*forms, *effects) = (FormsOf(target).Count, 0);

    [UnmanagedCallersOnly]
    public static void ListAlchemyForms(nint target, LocalAlchemyFormEntry* forms, int formCapacity, MagicEffectEntry* effects, int effectCapacity)
    {
        foreach (var (i, (id, name)) in FormsOf(target).Take(formCapacity).Index())
            forms[i] = new LocalAlchemyFormEntry { LocalFormId = id, Name = new NativeString256(name) };
    }

    [UnmanagedCallersOnly]
    public static void ListSpellForms(nint target, LocalSpellFormEntry* forms, int formCapacity, MagicEffectEntry* effects, int effectCapacity)
    {
        foreach (var (i, (id, _)) in FormsOf(target).Take(formCapacity).Index())
            forms[i] = new LocalSpellFormEntry { LocalFormId = id };
    }

    [UnmanagedCallersOnly]
    public static void ListEnchantedItemForms(nint target, LocalEnchantedItemFormEntry* forms, int formCapacity, MagicEffectEntry* effects, int effectCapacity)
    {
        foreach (var (i, (id, name)) in FormsOf(target).Take(formCapacity).Index())
            forms[i] = new LocalEnchantedItemFormEntry { LocalFormId = id, Name = new NativeString256(name) };
    }

    /// <summary>The kind of form a form system is about, by its name: potion, spell or enchanted.</summary>
    public static string FormKind(nint target) => Names.GetValueOrDefault(target, "") switch
    {
        var n when n.Contains("Alchemy") => "potion",
        var n when n.Contains("Spell") => "spell",
        _ => "enchanted",
    };

    private static List<(uint Id, string Name)> FormsOf(nint target) => CoreNatives.World.PlayerForms[FormKind(target)];

    // NPC simulation
    [UnmanagedCallersOnly]
    public static byte IsSimulated(nint target, nint pawn) =>
        CoreNatives.World.RefOfPawn(pawn) is { Disabled: false } && Simulated.GetValueOrDefault(pawn, true) ? (byte)1 : (byte)0;

    [UnmanagedCallersOnly]
    public static void SetSimulated(nint target, nint pawn, byte simulated)
    {
        if (Simulated.TryGetValue(pawn, out var was) && was == (simulated != 0))
            return;
        Simulated[pawn] = simulated != 0;
        GameWorld.Log($"actor {pawn:X} {(simulated != 0 ? "simulates here" : "is simulated elsewhere")}");
    }

    private static readonly Dictionary<nint, bool> Simulated = new();

    [UnmanagedCallersOnly]
    public static byte TakeDoorResult(nint target, uint* localRef, DoorFollowResult* result, FullCellId* destination)
    {
        if (!CoreNatives.World.DoorResults.TryDequeue(out var door))
            return 0;
        (*localRef, *result, *destination) = door;
        GameWorld.Log($"the mod took the load door result of ref {door.RefId:X8}: {door.Result}");
        return 1;
    }

    // Session scaling
    [UnmanagedCallersOnly]
    public static ushort GetLocalPlayerLevel(nint target) => PlayerLevel;

    [UnmanagedCallersOnly]
    public static void SetScalingActive(nint target, byte active)
    {
        if (ScalingActive != (active != 0))
            GameWorld.Log($"level scaling {(active != 0 ? "on" : "off")}");
        ScalingActive = active != 0;
    }

    public static bool ScalingActive { get; private set; }

    // Summons
    [UnmanagedCallersOnly]
    public static byte TakeRequest(nint target, uint requestId, uint size, uint* record)
    {
        if (size != sizeof(OblivionMpCSharpMod.ECS.Systems.SummonRequestSystem.NativeSummonRequest) || !CoreNatives.World.SummonRequests.TryDequeue(out var request))
            return 0;
        *(OblivionMpCSharpMod.ECS.Systems.SummonRequestSystem.NativeSummonRequest*)record = request;
        GameWorld.Log($"the mod took summon request {requestId} (base {request.BaseId:X8})");
        return 1;
    }

    [UnmanagedCallersOnly]
    public static byte TakeEnded(nint target, uint requestId) => CoreNatives.World.EndedSummons.Remove(requestId) ? (byte)1 : (byte)0;

    [UnmanagedCallersOnly]
    public static void Claim(nint target, uint masterRefId, nint pawn) => GameWorld.Log($"actor {pawn:X} is a summon of ref {masterRefId:X8}");

    [UnmanagedCallersOnly]
    public static void Forget(nint target, uint refId) => GameWorld.Log($"summon ref {refId:X8} is no longer simulated here");

    [UnmanagedCallersOnly]
    public static void ApplyPlayerSummonAggression(nint target, NetworkId summon, byte ofLocalPlayer) =>
        GameWorld.Log($"summon {summon} is {(ofLocalPlayer != 0 ? "the local player's" : "another player's")}");
}
