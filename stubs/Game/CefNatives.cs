// Stand-in for the game's CEF module towards the client mod's browser host (BraviLor.Cef's native table) and for the
// pages of its browsers. CEF does not run in the game: the host loads it from the module's folder (cef/ beside the game,
// with the module's test pages); the browsers the host makes are drawn and its viewports shown (printed). A page sends
// the host a message as a page writes it (PageProtocol, through the CEF renderer's exports), and takes what the host sent.
using System.Text;
using System.Runtime.InteropServices;
using BraviLor.Cef;

namespace Game;

internal static unsafe class CefNatives
{
    private const string Renderer = "Xilium.CefGlue.CefRenderer, Xilium.CefGlue";

    /// <summary>The browser the game drew last (the host's handle) and its CEF browser.</summary>
    private static (ulong Browser, int Cef)? _page;

    /// <summary>The last request id of that browser's page.</summary>
    private static long _lastRequest;

    public static CefHost.NativeBinding Table() => new()
    {
        Target = (void*)40,
        IsRuntimeRunning = &IsRuntimeRunning,
        GetRuntimeLibraryPath = &RuntimeLibraryPath,
        CreateRenderHandler = &CreateRenderHandler,
        AttachBrowser = &AttachBrowser,
        TakeMessageSlot = &TakeMessageSlot,
        BrowserClosed = &BrowserClosed,
        CreateViewport = &CreateViewport,
        DestroyViewport = &DestroyViewport,
        AttachBrowserToViewport = &AttachBrowserToViewport,
        SetViewportVisible = &SetViewportVisible,
        SetViewportFocus = &SetViewportFocus,
        SetViewportFocusable = &SetViewportFocusable,
        SetUiInputMode = &SetUiInputMode,
        SetCursorVisible = &SetCursorVisible,
        SetViewportPlacement = &SetViewportPlacement,
        SetViewportInputMode = &SetViewportInputMode,
    };

    [UnmanagedCallersOnly]
    private static byte IsRuntimeRunning(void* target) => 0;

    [UnmanagedCallersOnly]
    private static int RuntimeLibraryPath(void* target, byte* buffer, int capacity) =>
        Encoding.UTF8.GetBytes(Path.Combine(AppContext.BaseDirectory, "cef", "libcef.so"), new Span<byte>(buffer, capacity));

    [UnmanagedCallersOnly]
    private static nint CreateRenderHandler(void* target, ulong browser)
    {
        GameWorld.Log($"render handler made for browser {browser}");
        return (nint)(0x20000 + browser);
    }

    [UnmanagedCallersOnly]
    private static void AttachBrowser(void* target, ulong browser, int cef)
    {
        (_page, _lastRequest) = ((browser, cef), 0);
        GameWorld.Log($"browser {browser} (CEF browser {cef}) is drawn");
    }

    [UnmanagedCallersOnly]
    private static byte TakeMessageSlot(void* target, ulong browser, nint* region, nuint* size) => 0;

    [UnmanagedCallersOnly]
    private static void BrowserClosed(void* target, ulong browser) => GameWorld.Log($"browser {browser} closed");

    [UnmanagedCallersOnly]
    private static void CreateViewport(void* target, ulong viewport, int zOrder) => GameWorld.Log($"viewport {viewport} made (z-order {zOrder})");

    [UnmanagedCallersOnly]
    private static void DestroyViewport(void* target, ulong viewport) => GameWorld.Log($"viewport {viewport} removed");

    [UnmanagedCallersOnly]
    private static void AttachBrowserToViewport(void* target, ulong viewport, ulong browser) =>
        GameWorld.Log(browser == 0 ? $"viewport {viewport} shows no browser" : $"viewport {viewport} shows browser {browser}");

    [UnmanagedCallersOnly]
    private static void SetViewportVisible(void* target, ulong viewport, byte visible) =>
        GameWorld.Log($"viewport {viewport} {(visible != 0 ? "shown" : "hidden")}");

    [UnmanagedCallersOnly]
    private static void SetViewportFocus(void* target, ulong viewport) => GameWorld.Log($"viewport {viewport} has the focus");

    [UnmanagedCallersOnly]
    private static void SetViewportFocusable(void* target, ulong viewport, byte focusable) =>
        GameWorld.Log($"viewport {viewport} {(focusable != 0 ? "can" : "cannot")} take the focus");

    [UnmanagedCallersOnly]
    private static void SetUiInputMode(void* target, int mode) => GameWorld.Log($"UI input mode {(CefInputMode)mode}");

    [UnmanagedCallersOnly]
    private static void SetCursorVisible(void* target, byte visible) => GameWorld.Log(visible != 0 ? "cursor shown" : "cursor hidden");

    [UnmanagedCallersOnly]
    private static void SetViewportPlacement(void* target, ulong viewport, ViewportPlacement* placement) =>
        GameWorld.Log($"viewport {viewport} placed at {*placement}");

    [UnmanagedCallersOnly]
    private static void SetViewportInputMode(void* target, ulong viewport, int mode) =>
        GameWorld.Log($"viewport {viewport} input mode {(CefInputMode)mode}");

    /// <summary>
    /// `page &lt;name&gt; [text]`: the page of the browser drawn last sends the host a text message; the mod's next frame
    /// runs its handler on the game thread, and the page then takes what the host sent it.
    /// </summary>
    public static void Page(GameSession session, string name, string text)
    {
        var (browser, cef) = _page ?? throw new ArgumentException("no browser is drawn");
        var sends = (delegate* unmanaged<int, byte*, int, byte*, nuint, byte>)session.Exports.Pointer(Renderer, "PageSends", ModExports.UnmanagedCallersOnly);
        var takes = (delegate* unmanaged<int, byte*, int, int>)session.Exports.Pointer(Renderer, "PageTakes", ModExports.UnmanagedCallersOnly);

        // The header (request id, kind, name length), the name padded to 8 bytes, the payload.
        long request = ++_lastRequest;
        int nameLength = Encoding.UTF8.GetByteCount(name);
        byte[] payload = Encoding.UTF8.GetBytes(text), region = new byte[PageProtocol.PayloadOffset(nameLength) + payload.Length];
        byte[] messageName = Encoding.UTF8.GetBytes(PageProtocol.PageToHost);
        GameWorld.Log($"the page of browser {browser} sends '{name}' (request {request}): {text}");
        fixed (byte* memory = region, process = messageName)
        {
            *(PageProtocol.Header*)memory = new PageProtocol.Header { RequestId = request, Kind = (int)PayloadKind.Text, NameLength = nameLength };
            Encoding.UTF8.GetBytes(name, new Span<byte>(memory + PageProtocol.HeaderSize, nameLength));
            payload.CopyTo(new Span<byte>(memory + PageProtocol.PayloadOffset(nameLength), payload.Length));
            if (sends(cef, process, messageName.Length, memory, (nuint)region.Length) == 0)
            {
                GameWorld.Log("the browser process refused the message");
                return;
            }
        }

        session.Frame(1 / 30f);
        var buffer = new byte[4096];
        fixed (byte* memory = buffer)
        {
            for (int size; (size = takes(cef, memory, buffer.Length)) > 0;)
            {
                PageProtocol.Read((nint)memory, (nuint)size, out var header, out var replyName, out var reply);
                GameWorld.Log($"the page of browser {browser} got '{Encoding.UTF8.GetString(replyName)}' (request {header.RequestId}, {(PayloadKind)header.Kind}): {Encoding.UTF8.GetString(reply)}");
            }
        }
    }
}
