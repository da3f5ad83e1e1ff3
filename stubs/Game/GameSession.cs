// Stand-in for the game's handling of the client mod: the exports in the order the game calls them, with the structs
// the game passes, the mod's managed binding kept for the game's later calls (a level's play, a load).
using System.Runtime.InteropServices;
using BraviLor.Api.Idents;
using BraviLor.Native.Container;
using OblivionMpCSharpMod;

namespace Game;

internal sealed unsafe class GameSession(ModExports exports, GameWorld world)
{
    private ManagedBinding _managed;

    public ModExports Exports { get; } = exports;

    public GameWorld World { get; } = world;

    public ref ManagedBinding Managed => ref _managed;

    public long Frames { get; private set; }

    public bool Start()
    {
        CoreNatives.World = World;
        SyncNatives.Mod = Exports.LoadContext;
        nint tracker = 0;
        if (!Ok("InitNativeTracker", Exports.Call("InitNativeTracker", ref tracker))
            || !Ok("Init", Exports.Call("Init")))
            return false;

        var binding = Tables.Build();
        if (!Ok("BindNative", Exports.Call("BindNative", ref binding))
            || !Ok("GetManagedBinding", Exports.Call("GetManagedBinding", ref _managed))
            || !Ok("InitUnreal", Exports.Call("InitUnreal")))
            return false;
        return true;
    }

    /// <summary>The game events the game raises and plays.</summary>
    public GameEvents Events => _events ??= new GameEvents(this);

    private GameEvents? _events;

    public bool Frame(float deltaSeconds)
    {
        Frames++;
        var updated = Ok("Update", Exports.Call("Update", ref deltaSeconds));
        Events.Play();
        // The forms the game made in the frame: the mod is told each one's id.
        while (World.PendingForms.TryDequeue(out var made))
        {
            var setFormId = made.Kind switch
            {
                "potion" => _managed.AlchemyFormMaterializationSystem.SetFormId,
                "spell" => _managed.SpellFormMaterializationSystem.SetFormId,
                _ => _managed.EnchantedItemFormMaterializationSystem.SetFormId,
            };
            setFormId(new Friflo.Engine.ECS.RawEntity(made.Entity), made.FormId);
        }
        return updated;
    }

    /// <summary>The area the level plays, while one does.</summary>
    public int? LevelArea { get; private set; }

    public void BeginPlay(int area)
    {
        LevelArea = area;
        GameWorld.Log($"a level playing area {area} begins play");
        _managed.Area.BeginPlay(_managed.Area.ManagedTarget, new NativeString256(area.ToString()));
    }

    public void EndPlay()
    {
        LevelArea = null;
        GameWorld.Log("the level ends play");
        _managed.Area.EndPlay(_managed.Area.ManagedTarget);
    }

    /// <summary>The handoff the game keeps across a load (EntryPoint's ReconnectHandoff).</summary>
    [StructLayout(LayoutKind.Sequential)]
    private struct ReconnectHandoff
    {
        public byte WasConnected;
        public byte HasArea;
        public AreaId AreaId;
    }

    /// <summary>A save loads, as the game does it: the session is captured, cleaned up before the unload (polled each
    /// frame), the level ends; after the load the session is restored (polled each frame), the level plays again and the
    /// game says it loaded.</summary>
    public bool Load()
    {
        var handoff = new ReconnectHandoff();
        var area = LevelArea;
        if (!Ok("CaptureReconnectState", Exports.Call("CaptureReconnectState", ref handoff))
            || !Ok("BeginCleanUpBeforeUnload", Exports.Call("BeginCleanUpBeforeUnload"))
            || !Poll("IsCleanUpBeforeUnloadComplete"))
            return false;
        GameWorld.Log($"handoff: connected={handoff.WasConnected != 0}, area={(handoff.HasArea != 0 ? handoff.AreaId.Value : "none")}; unloading");
        if (area != null)
            EndPlay();
        if (!Ok("BeginRestoreAfterLoad", Exports.Call("BeginRestoreAfterLoad", ref handoff)) || !Poll("IsRestoreAfterLoadComplete"))
            return false;
        GameWorld.Log("loaded: the session is restored");
        if (area != null)
            BeginPlay(area.Value);
        Events.Raise("GameLoadedEvent", ["0"]);
        return true;
    }

    /// <summary>Runs frames until the export says done (1), for up to ten seconds.</summary>
    private bool Poll(string export)
    {
        for (var frame = 0; frame < 300; frame++)
        {
            var done = 0;
            if (!Ok(export, Exports.Call(export, ref done)))
                return false;
            if (done != 0)
                return true;
            Frame(1 / 30f);
            Thread.Sleep(33);
        }
        GameWorld.Log($"{export} did not complete in ten seconds");
        return false;
    }

    public bool Stop() =>
        Ok("DeInit", Exports.Call("DeInit")) & Ok("DisposeNativeTracker", Exports.Call("DisposeNativeTracker"));

    public static bool Ok(string export, int result)
    {
        if (result != 0)
            GameWorld.Log($"{export} returned {result}");
        return result == 0;
    }
}
