// Stand-in for the player at the game and what the game tells the client mod of it: a key press (the mod's callback for
// the key runs, and the input applies unless a menu holds it; the game then plays what the mod asked of it), and the
// game's language (handed to the mod's CultureInterop through AlcHost's delegate mode).
using System.Runtime.InteropServices;
using BraviLor.Sdk.Common.Input;

namespace Game;

internal static unsafe class UiLines
{
    /// <summary>`press &lt;key&gt; [modifiers] [source]`: the player presses a key; the game then takes what the mod asked of it.</summary>
    public static void Press(GameSession session, string[] words)
    {
        var key = Enum.Parse<Key>(words[1], true);
        var modifiers = words.Length > 2 ? Enum.Parse<ModifierKeys>(words[2], true) : ModifierKeys.None;
        var source = words.Length > 3 ? Enum.Parse<KeySource>(words[3], true) : KeySource.Keyboard;
        bool taken = UiNatives.Press(key, modifiers, source);
        GameWorld.Log($"key {modifiers}+{key} ({source}) pressed: {(taken ? "the mod took it" : "the game handles it")}");
        session.Events.Play();
    }

    /// <summary>`menu open|closed`: while a menu is open it holds the input.</summary>
    public static void Menu(bool open)
    {
        UiNatives.InputApplies = !open;
        GameWorld.Log(open ? "a menu is open: it holds the input" : "no menu is open");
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
