// Stand-in for what happens in the game while the client mod runs: the typed lines of the game stand-in.
using System.Runtime.InteropServices;
using System.Numerics;
using BraviLor.Api.Idents;
using BraviLor.Native.Container;
using BraviLor.Relay.Common.Oblivion.ECS.Values;
using BraviLor.Relay.Common.Oblivion.Rpc.Values;
using OblivionMpCSharpMod.Interop;
using DiscoveryBinding = OblivionMpCSharpMod.ECS.Managers.CellDiscoveryManager.ManagedBinding;

namespace Game;

internal sealed unsafe class Commands(GameSession session)
{
    private const string Help = """
        help                 this list
        quit                 shut the client mod down (DeInit, DisposeNativeTracker) and stop
        frame [n]            run n frames now (default 1), each an Update of the mod
        components           the number of native component types the mod shares with the game
        cef                  the browser host's state, as the mod reports it
        level <area>         a level that plays the area begins play; endlevel: it ends play
        move <x> <y>         the player walks into the exterior cell x,y ('move interior': into an interior)
        actors <type> <ref>:<base> ...   the game found these actors of one form type (e.g. NPC, Furniture) in the cell
                             it discovers (the player's, or the first asked for)
        spawners <ref>:<base>[:<level offset>] ...   the game found these spawners in that cell
        discovered           the game completes the discovery of that cell
        appear <ref> <base>  an NPC actor appears in the player's cell
        leveled <form> <chance none> <level>:<count>:<form>:<type> ...   the game found a leveled list
        load                 the game loads a save: the reconnect handoff, the level ending and playing again, then
                             GameLoadedEvent
        walk <x> <y> <z> [rot]   the player's actor goes to a position (and turns)
        hp <n>               the player's health becomes n
        equip <form> <count> the player carries count of a form (0: none)
        make <potion|spell|enchanted> <form> [name]   the player makes a form (a dynamic one: 0xFF......)
        summon <base> [seconds]  the player casts a summon of a base form (lasting that long; else until ended)
        unsummon <request>   the summon of that request ends in the game
        door followed|stayed|left <ref> [<area> <cell>]   an NPC followed the player through a load door, stayed behind
                             when the player took one, or took one on its own (to that cell)
        topic <topic> [<speaker>]   the player spoke a topic (to the speaker's ref)
        raise <event> [fields]   the game raises a game event, its fields in order: an actor by its ref id (0x14 is the
                             player; 0: none), a vector as x,y,z, an enum by name (e.g. raise MeleeHit 0x14 0xFF000800 1 1.5 2)
        press <key> [<modifiers>] [<source>]   the player presses a key (e.g. 'press R', 'press F Shift'); menu open|closed:
                             a menu holds the input, or none does
        culture [<name>]     the game's language (e.g. de-DE; none: no language set)
        page <name> [<text>] the page of the browser drawn last sends the mod a message; after a frame (its handler runs
                             on the game thread) the page takes the answers
        snippet list         the mod's managed snippets, with their parameter types
        snippet call <name> <type>:<value> ...   calls a sync snippet (types: int, long, float, double, bool, wstring, ptr)
        snippet begin <name> <type>:<value> ...  begins a snippet; snippet step [n], snippet poll, snippet cancel: runs,
                             asks after and cancels it
        """;

    private ref DiscoveryBinding Discovery => ref session.Managed.CellDiscovery;

    /// <summary>Runs one typed line; false on quit.</summary>
    public bool Run(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
        if (words.Length == 0)
            return true;
        try
        {
            switch (words[0].ToLowerInvariant())
            {
                case "quit" or "exit": return false;
                case "help": Console.WriteLine(Help); break;
                case "frame":
                    for (var i = words.Length > 1 ? int.Parse(words[1]) : 1; i > 0; i--)
                        session.Frame(1 / 30f);
                    Console.WriteLine($"frame {session.Frames}");
                    break;
                case "components":
                    int count = 0;
                    if (GameSession.Ok("GetNativeComponentCount", session.Exports.Call("GetNativeComponentCount", ref count)))
                        Console.WriteLine($"{count} native component type(s)");
                    break;
                case "cef": GameSession.Ok("CefState", session.Exports.Call("CefState")); break;
                case "level": session.BeginPlay(int.Parse(words[1])); break;
                case "endlevel": session.EndPlay(); break;
                case "move":
                    if (words[1] == "interior") session.World.MovePlayer(ParentCellKind.Interior, 0, 0);
                    else session.World.MovePlayer(ParentCellKind.Exterior, int.Parse(words[1]), int.Parse(words[2]));
                    break;
                case "actors": Actors(Enum.Parse<FormType>(words[1], true), words.Skip(2)); break;
                case "spawners": Spawners(words.Skip(1)); break;
                case "discovered": Discovered(); break;
                case "appear": Appear(Number(words[1]), Number(words[2])); break;
                case "leveled": Leveled(words); break;
                case "load": session.Load(); break;
                case "raise": session.Events.Raise(words[1], words[2..]); break;
                case "walk":
                    var player = session.World.Refs[GameWorld.PlayerRefId];
                    player.Position = new Vector3(Float(words[1]), Float(words[2]), Float(words[3]));
                    session.World.PlayerRotation = words.Length > 4 ? Float(words[4]) : session.World.PlayerRotation;
                    GameWorld.Log($"the player is at {player.Position}, turned {session.World.PlayerRotation}");
                    break;
                case "hp": session.World.PlayerHp = Float(words[1]); break;
                case "equip":
                    session.World.PlayerItems.RemoveAll(i => i.FormId == Number(words[1]));
                    if (int.Parse(words[2]) > 0) session.World.PlayerItems.Add((Number(words[1]), int.Parse(words[2])));
                    break;
                case "make":
                    session.World.PlayerForms[words[1]].Add((Number(words[2]), words.Length > 3 ? string.Join(' ', words[3..]) : ""));
                    break;
                case "summon":
                    session.World.SummonRequests.Enqueue(new() { MasterRefId = GameWorld.PlayerRefId, BaseId = Number(words[1]), Position = session.World.Refs[GameWorld.PlayerRefId].Position, Level = 1, Expires = (byte)(words.Length > 2 ? 1 : 0), RemainingSeconds = words.Length > 2 ? Float(words[2]) : 0 });
                    break;
                case "unsummon": session.World.EndedSummons.Add(Number(words[1])); break;
                case "door":
                    var destination = words.Length > 4 ? new FullCellId(new AreaId(int.Parse(words[3])), new CellId(Number(words[4]))) : default;
                    session.World.DoorResults.Enqueue((Number(words[2]), Enum.Parse<DoorFollowResult>(words[1], true), destination));
                    break;
                case "topic": session.World.SpokenTopics.Enqueue((Number(words[1]), words.Length > 2 ? Number(words[2]) : 0)); break;
                case "press": UiLines.Press(session, words); break;
                case "menu": UiLines.Menu(words[1] == "open"); break;
                case "culture": UiLines.Culture(session, words.Length > 1 ? words[1] : ""); break;
                case "page": CefNatives.Page(session, words[1], string.Join(' ', words[2..])); break;
                case "snippet": Snippets.Run(session.Exports, words[1..]); break;
                default: Console.WriteLine($"unknown command '{words[0]}', type 'help'"); break;
            }
        }
        catch (Exception ex) when (ex is FormatException or IndexOutOfRangeException or OverflowException or ArgumentException)
        {
            Console.WriteLine($"bad line: {ex.Message} (type 'help')");
        }
        return true;
    }

    private static float Float(string value) => float.Parse(value, System.Globalization.CultureInfo.InvariantCulture);

    internal static uint Number(string value) =>
        value.StartsWith("0x", StringComparison.OrdinalIgnoreCase) ? Convert.ToUInt32(value[2..], 16) : uint.Parse(value);

    /// <summary>The cell the game discovers now: the player's, when it was asked for, or else the first asked for.</summary>
    private nint Discovering()
    {
        var pending = session.World.PendingDiscoveries;
        if (pending.Count == 0)
            throw new ArgumentException("the game was asked to discover no cell");
        var (kind, x, y) = session.World.PlayerCell;
        var here = GameWorld.CellOf(kind, x, y);
        return pending.FirstOrDefault(h => CellOf(h).CellId == here, pending[0]);
    }

    private GameWorld.Ref Place(uint refId, uint baseId, nint cell) => session.World.Place(refId, baseId, CellOf(cell).CellId.Value);

    private void Actors(FormType type, IEnumerable<string> refs)
    {
        var cell = Discovering();
        var actors = refs.Select(r => r.Split(':')).Select(p => Place(Number(p[0]), Number(p[1]), cell))
            .Select(r => new DiscoveredActor { RefId = r.RefId, BaseId = r.BaseId, Position = r.Position }).ToArray();
        fixed (DiscoveredActor* items = actors)
            Discovery.OnCellActorTypeDiscovery(Discovery.ManagedTarget, cell, type, items, actors.Length);
        GameWorld.Log($"found {actors.Length} {type} actor(s) in {Describe(cell)}");
    }

    private void Spawners(IEnumerable<string> refs)
    {
        var cell = Discovering();
        var (kind, x, y) = session.World.PlayerCell;
        var spawners = refs.Select(r => r.Split(':')).Select(p => (Ref: Place(Number(p[0]), Number(p[1]), cell), Offset: p.Length > 2 ? int.Parse(p[2]) : 0))
            .Select(s => new DiscoveredSpawner { RefId = s.Ref.RefId, BaseId = s.Ref.BaseId, Position = s.Ref.Position, LevelOffset = s.Offset }).ToArray();
        fixed (DiscoveredSpawner* items = spawners)
            Discovery.OnCellSpawnersDiscovered(Discovery.ManagedTarget, cell, kind == ParentCellKind.Exterior ? 1 : 0, x, y, items, spawners.Length);
        GameWorld.Log($"found {spawners.Length} spawner(s) in {Describe(cell)}");
    }

    private void Discovered()
    {
        var cell = Discovering();
        session.World.PendingDiscoveries.Remove(cell);
        GameWorld.Log($"discovered {Describe(cell)}");
        Discovery.OnCellDiscoveryComplete(Discovery.ManagedTarget, cell);
    }

    public static string Describe(nint handle)
    {
        var cell = CellOf(handle);
        return $"cell {cell.AreaId.Value}/{cell.CellId.Value}";
    }

    /// <summary>The cell behind a handle the mod gave (its FullCellId is of the mod's load context: read as memory).</summary>
    private static FullCellId CellOf(nint handle)
    {
        FullCellId cell;
        Marshal.StructureToPtr(GCHandle.FromIntPtr(handle).Target!, (nint)(&cell), false);
        return cell;
    }

    private void Appear(uint refId, uint baseId)
    {
        var (kind, x, y) = session.World.PlayerCell;
        session.World.Place(refId, baseId, GameWorld.CellOf(kind, x, y).Value);
        Discovery.OnNpcActorAppeared(Discovery.ManagedTarget, refId);
        GameWorld.Log($"NPC actor ref {refId:X8} (base {baseId:X8}) appeared in the player's cell");
    }

    private void Leveled(string[] words)
    {
        var entries = words.Skip(3).Select(e => e.Split(':')).Select(p => new LeveledListEntryData
        {
            Level = ushort.Parse(p[0]), Count = ushort.Parse(p[1]), Form = Number(p[2]), Kind = Enum.Parse<FormType>(p[3], true),
        }).ToArray();
        var list = new DiscoveredLeveledList { FormId = Number(words[1]), ChanceNone = byte.Parse(words[2]), EntryCount = entries.Length };
        fixed (LeveledListEntryData* items = entries)
            Discovery.OnLeveledListsDiscovered(Discovery.ManagedTarget, &list, 1, items, entries.Length);
        GameWorld.Log($"found leveled list {list.FormId:X8} with {entries.Length} entr(y/ies)");
    }
}
