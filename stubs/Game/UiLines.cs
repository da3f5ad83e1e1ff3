// Stand-in for the player at the game and what the game tells the client mod of it: a key press (the mod's callback for
// the key runs, and the input applies unless a menu holds it), the player's character dying (a CharacterDiedEvent raised
// through the mod's game event binding), the game events the mod asks of the game in return (taken and printed), and the
// game's language (handed to the mod's CultureInterop through AlcHost's delegate mode).
using System.Runtime.InteropServices;
using BraviLor.Api.ECS.Registry;
using BraviLor.Sdk.Common.Input;
using OblivionMpCSharpMod.GameEvents;
using OblivionMpCSharpMod.Mappings;

namespace Game;

internal static unsafe class UiLines
{
    /// <summary>The game events by class id (from 1), as the game's header numbers them: in the order the mod registers them.</summary>
    private static readonly List<Type> EventTypes = [.. new NativeComponentRegistry([new OblivionEventsRegistration()]).GetEventTypes()];

    /// <summary>`press &lt;key&gt; [modifiers] [source]`: the player presses a key; the game then takes what the mod asked of it.</summary>
    public static void Press(GameSession session, string[] words)
    {
        var key = Enum.Parse<Key>(words[1], true);
        var modifiers = words.Length > 2 ? Enum.Parse<ModifierKeys>(words[2], true) : ModifierKeys.None;
        var source = words.Length > 3 ? Enum.Parse<KeySource>(words[3], true) : KeySource.Keyboard;
        bool taken = UiNatives.Press(key, modifiers, source);
        GameWorld.Log($"key {modifiers}+{key} ({source}) pressed: {(taken ? "the mod took it" : "the game handles it")}");
        TakeGameEvents(session);
    }

    /// <summary>`menu open|closed`: while a menu is open it holds the input.</summary>
    public static void Menu(bool open)
    {
        UiNatives.InputApplies = !open;
        GameWorld.Log(open ? "a menu is open: it holds the input" : "no menu is open");
    }

    /// <summary>`died`: the player's character dies.</summary>
    public static void Died(GameSession session)
    {
        GameWorld.Log("the player's character died");
        var died = new CharacterDiedEvent(GameWorld.PlayerPawn);
        ref var events = ref session.Managed.NativeMappedEventManager;
        events.RaiseEvent(events.ManagedTarget, EventTypes.IndexOf(typeof(CharacterDiedEvent)) + 1, &died, sizeof(CharacterDiedEvent));
    }

    private static void TakeGameEvents(GameSession session)
    {
        ref var events = ref session.Managed.NativeMappedEventManager;
        var buffer = stackalloc byte[256];
        int classId;
        while (events.TakeGameEvent(events.ManagedTarget, &classId, buffer, 256) > 0)
        {
            var type = EventTypes[classId - 1];
            var @event = Marshal.PtrToStructure((nint)buffer, type);
            GameWorld.Log($"the mod asks the game for {type.Name}: {string.Join(", ", type.GetFields().Where(f => !f.IsStatic).Select(f => $"{f.Name}={f.GetValue(@event)}"))}");
        }
    }

    /// <summary>`culture [name]`: the game's language changes (none: the game sets no language).</summary>
    public static void Culture(GameSession session, string name)
    {
        const string Interop = "OblivionMpCSharpMod.Resources.CultureInterop";
        var setCulture = (delegate* unmanaged[Cdecl]<nint, void>)session.Exports.Pointer(
            $"{Interop}, OblivionMpCSharpMod", "SetCultureNative", $"{Interop}+SetCultureNativeDelegate, OblivionMpCSharpMod");
        GameWorld.Log(name.Length == 0 ? "the game's language: none" : $"the game's language: {name}");
        var text = Marshal.StringToHGlobalUni(name);
        setCulture(text);
        Marshal.FreeHGlobal(text);
    }
}
