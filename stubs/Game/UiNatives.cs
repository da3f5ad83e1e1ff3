// Stand-in for the game's HUD and input tables: what the mod shows (widgets, messages, markers, the HUD, the character
// creator) is kept and printed; the key combinations the mod registers are kept with their callbacks, which a typed key
// line presses, and input applies unless a menu holds it.
using System.Numerics;
using System.Runtime.InteropServices;
using BraviLor.Sdk.Common.Input;

namespace Game;

internal static unsafe class UiNatives
{
    /// <summary>The widgets' texts by table target (1: info message, 2: lobby status, 3: mod version).</summary>
    public static Dictionary<nint, string?> Texts { get; } = new();

    public static Dictionary<(Key Key, ModifierKeys Modifiers, KeySource Source), nint> KeyCallbacks { get; } = new();

    /// <summary>False while a menu, the console or a text entry holds the input.</summary>
    public static bool InputApplies { get; set; } = true;

    private static string Name(nint target) => target switch { 21 => "info message", 22 => "lobby status", 23 => "mod version", _ => $"widget {target}" };

    [UnmanagedCallersOnly]
    public static void ShowText(nint target, char* text, int length)
    {
        Texts[target] = new string(text, 0, length);
        GameWorld.Log($"{Name(target)}: {Texts[target]}");
    }

    [UnmanagedCallersOnly]
    public static void HideText(nint target)
    {
        Texts[target] = null;
        GameWorld.Log($"{Name(target)} hidden");
    }

    [UnmanagedCallersOnly]
    public static void ShowPing(nint target, int pingMs) => GameWorld.Log($"ping: {pingMs} ms");

    [UnmanagedCallersOnly]
    public static void HidePing(nint target) => GameWorld.Log("ping hidden");

    [UnmanagedCallersOnly]
    public static void ShowGameMessage(nint target, char* text, int length) => GameWorld.Log($"game message: {new string(text, 0, length)}");

    [UnmanagedCallersOnly]
    public static void SetHudVisible(nint target, byte visible) => GameWorld.Log(visible != 0 ? "HUD shown" : "HUD hidden");

    [UnmanagedCallersOnly]
    public static void OpenCharacterCreator(nint target) => GameWorld.Log("character creator opened");

    [UnmanagedCallersOnly]
    public static void SetMarker(nint target, int id, Vector3* position, char* name, int length) =>
        GameWorld.Log($"marker {id} '{new string(name, 0, length)}' at {*position}");

    [UnmanagedCallersOnly]
    public static void RemoveMarker(nint target, int id) => GameWorld.Log($"marker {id} removed");

    [UnmanagedCallersOnly]
    public static void RegisterKeydownEvent(void* target, int key, int modifiers, int source, nint callback)
    {
        KeyCallbacks[((Key)key, (ModifierKeys)modifiers, (KeySource)source)] = callback;
        GameWorld.Log($"key {(ModifierKeys)modifiers}+{(Key)key} ({(KeySource)source}) is bound by the mod");
    }

    [UnmanagedCallersOnly]
    public static byte CanApplyInput(void* target) => InputApplies ? (byte)1 : (byte)0;

    /// <summary>The player pressed a key: the mod's callback for it runs; false when the mod did not take it.</summary>
    public static bool Press(Key key, ModifierKeys modifiers, KeySource source) =>
        KeyCallbacks.TryGetValue((key, modifiers, source), out var callback)
        && ((delegate* unmanaged<byte>)callback)() != 0;
}
