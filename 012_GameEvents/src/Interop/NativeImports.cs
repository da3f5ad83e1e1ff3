/*
 * Declares two Cdecl entry points in main.dll: a log call that sends its message as UTF-16 through
 * CharSet.Unicode, and a nickname setter that sends the nickname as UTF-8.
 */
using System.Runtime.InteropServices;

namespace OblivionMpCSharpMod.Interop;

internal static class NativeImports
{
    private const string DllName = "main.dll";

    [DllImport(DllName, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
    public static extern void LogMessage(int logLevel, string message);

    [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
    public static extern void SetPlayerNickname(
        uint playerNumber,
        [MarshalAs(UnmanagedType.LPUTF8Str)] string nickname
    );
}
