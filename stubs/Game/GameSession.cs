// Stand-in for the game's handling of the client mod: the exports in the order the game calls them, with the structs
// the game passes, the mod's managed binding kept for the game's later calls.
using OblivionMpCSharpMod;

namespace Game;

internal sealed class GameSession(ModExports exports, GameWorld world)
{
    private ManagedBinding _managed;

    public ModExports Exports { get; } = exports;

    public GameWorld World { get; } = world;

    public ref ManagedBinding Managed => ref _managed;

    public long Frames { get; private set; }

    public bool Start()
    {
        CoreNatives.World = World;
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

    public bool Frame(float deltaSeconds)
    {
        Frames++;
        return Ok("Update", Exports.Call("Update", ref deltaSeconds));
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
