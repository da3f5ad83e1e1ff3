// Stand-in for the game's world as the client mod sees it through its native tables: the refs of the loaded cells
// (with their base forms and the actors that hold them), the local player and its cell, the actors spawned for entities, the cells
// asked to be discovered, and what the mod asked of the game (printed as it happens).
using System.Numerics;
using BraviLor.Api.Idents;
using BraviLor.Relay.Common.Oblivion;
using BraviLor.Relay.Common.Oblivion.ECS.Values;

namespace Game;

internal sealed class GameWorld
{
    public const uint PlayerRefId = 0x14;
    public const nint PlayerPawn = 0x10000;

    private nint _nextPawn = PlayerPawn + 0x100;
    private uint _nextDynamicRefId = 0xFF000800;

    /// <summary>A reference of the game world: its base form, the cell it is in and, for an actor, its pawn.</summary>
    public sealed record Ref(uint RefId, uint BaseId, uint Cell, nint Pawn)
    {
        public Vector3 Position { get; set; }

        public bool Disabled { get; set; }
    }

    public Dictionary<uint, Ref> Refs { get; } = new();

    /// <summary>Actors spawned for entities, waiting for the mod to take them (entity, pawn, ref id).</summary>
    public Queue<(int Entity, nint Pawn, uint RefId)> Spawned { get; } = new();

    /// <summary>Cells the mod asked to discover: the handle it gave, which comes back when discovery completes.</summary>
    public List<nint> PendingDiscoveries { get; } = new();

    /// <summary>The player this game is on the relay, once connected (0: none).</summary>
    public byte LocalPlayer { get; set; }

    public float PlayerRotation { get; set; }

    /// <summary>The player's health, once a typed line set it.</summary>
    public float? PlayerHp { get; set; }

    /// <summary>What the player carries: form id and count.</summary>
    public List<(uint FormId, int Count)> PlayerItems { get; } = new();

    /// <summary>The forms the player made, by kind (potion, spell, enchanted): local form id and name.</summary>
    public Dictionary<string, List<(uint Id, string Name)>> PlayerForms { get; } = new() { ["potion"] = [], ["spell"] = [], ["enchanted"] = [] };

    /// <summary>Dynamic forms this game made for form entities (by entity), and those the mod is yet to be told of.</summary>
    public Dictionary<int, uint> MadeForms { get; } = new();

    public Queue<(string Kind, int Entity, uint FormId)> PendingForms { get; } = new();

    private uint _nextFormId = 0xFF000900;

    public uint NextFormId() => _nextFormId++;

    /// <summary>Summons the player cast, waiting for the mod to take them.</summary>
    public Queue<OblivionMpCSharpMod.ECS.Systems.SummonRequestSystem.NativeSummonRequest> SummonRequests { get; } = new();

    /// <summary>Summons the player ended (by request id), each told to the mod once.</summary>
    public HashSet<uint> EndedSummons { get; } = new();

    /// <summary>What the game saw at load doors (local ref id, result, destination), waiting for the mod to take them.</summary>
    public Queue<(uint RefId, DoorFollowResult Result, FullCellId Destination)> DoorResults { get; } = new();

    /// <summary>Topics the player spoke (topic id, speaker ref id), waiting for the spoken-topics sync.</summary>
    public Queue<(uint TopicId, uint SpeakerRefId)> SpokenTopics { get; } = new();

    /// <summary>The cell the player stands in (an exterior one by its grid, or an interior).</summary>
    public (ParentCellKind Kind, int X, int Y) PlayerCell { get; private set; } = (ParentCellKind.Unknown, 0, 0);

    public GameWorld()
    {
        Refs[PlayerRefId] = new Ref(PlayerRefId, 0x7, 0, PlayerPawn);
    }

    public static void Log(string message) => Console.WriteLine($"[game] {message}");

    /// <summary>The player walks into a cell; the refs it places later are in it.</summary>
    public void MovePlayer(ParentCellKind kind, int x, int y)
    {
        PlayerCell = (kind, x, y);
        Refs[PlayerRefId] = Refs[PlayerRefId] with { Cell = CellOf(kind, x, y).Value };
    }

    public static CellId CellOf(ParentCellKind kind, int x, int y) =>
        kind == ParentCellKind.Exterior ? OblivionCellIds.Exterior(x, y) : OblivionCellIds.Interior;

    /// <summary>A ref the game loaded in a cell, with its object.</summary>
    public Ref Place(uint refId, uint baseId, uint cell) => Refs[refId] = new Ref(refId, baseId, cell, _nextPawn += 0x10);

    public Ref SpawnActor(uint baseId, uint cell, Vector3 position)
    {
        var actor = new Ref(_nextDynamicRefId++, baseId, cell, _nextPawn += 0x10) { Position = position };
        Refs[actor.RefId] = actor;
        return actor;
    }

    public Ref? RefOfPawn(nint pawn) => Refs.Values.FirstOrDefault(r => r.Pawn == pawn && pawn != 0);
}
