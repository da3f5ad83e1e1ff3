using System.Runtime.InteropServices;
using System.Text;
using BraviLor.Cef.Content;
using BraviLor.Cef.Messaging;
using BraviLor.Cef.Rpc;
using Microsoft.Extensions.Logging.Abstractions;
using Xilium.CefGlue;

namespace BraviLor.Cef.Tests;

// Drives CefHost as the client mod and the game do: the game's native table (functions here that log what the host
// asked), content, browsers, viewports, and page messages through the CEF stand-in.
public unsafe class CefHostTests : IDisposable
{
    /// <summary>
    /// These are static because UnmanagedCallersOnly functions must be static, so every fake
    /// reaches the same list.
    /// </summary>
    private static readonly List<string> Calls = [];
    /// <summary>
    /// IsRuntimeRunning returns this value. 1 means the game already runs CEF and the host adopts
    /// it; 0 makes the host load CEF itself.
    /// </summary>
    private static byte _running = 1;
    private static readonly Dictionary<ulong, int> _attached = [];
    /// <summary>
    /// Each test instance gets its own temporary folder, deleted with its contents in Dispose.
    /// </summary>
    private readonly string _folder = Directory.CreateTempSubdirectory("cef-content").FullName;

    public CefHostTests() => Calls.Clear();

    public void Dispose() => Directory.Delete(_folder, true);

    [UnmanagedCallersOnly] private static byte IsRuntimeRunning(void* target) => _running;
    /// <summary>
    /// Returns the number of UTF-8 bytes written. Encoding.GetBytes throws if the path does not fit
    /// in capacity.
    /// </summary>
    [UnmanagedCallersOnly] private static int LibraryPath(void* target, byte* buffer, int capacity) =>
        Encoding.UTF8.GetBytes("/game/cef/libcef.so", new Span<byte>(buffer, capacity));
    /// <summary>
    /// Returns a nonzero handle so that the host has a render handler to give CEF.
    /// </summary>
    [UnmanagedCallersOnly] private static IntPtr RenderHandler(void* target, ulong browser) { Calls.Add($"render handler {browser}"); return 0x100; }
    [UnmanagedCallersOnly] private static void AttachBrowser(void* target, ulong browser, int cef) { _attached[browser] = cef; Calls.Add($"attach {browser}"); }
    [UnmanagedCallersOnly] private static byte TakeMessageSlot(void* target, ulong browser, nint* region, nuint* size) => 0;
    [UnmanagedCallersOnly] private static void BrowserClosed(void* target, ulong browser) => Calls.Add($"closed {browser}");
    [UnmanagedCallersOnly] private static void CreateViewport(void* target, ulong viewport, int z) => Calls.Add($"viewport {viewport} z {z}");
    [UnmanagedCallersOnly] private static void DestroyViewport(void* target, ulong viewport) => Calls.Add($"destroy {viewport}");
    [UnmanagedCallersOnly] private static void Shows(void* target, ulong viewport, ulong browser) => Calls.Add($"viewport {viewport} shows {browser}");
    [UnmanagedCallersOnly] private static void Visible(void* target, ulong viewport, byte on) => Calls.Add($"visible {viewport} {on}");
    [UnmanagedCallersOnly] private static void Focus(void* target, ulong viewport) { }
    [UnmanagedCallersOnly] private static void Focusable(void* target, ulong viewport, byte on) { }
    [UnmanagedCallersOnly] private static void UiInputMode(void* target, int mode) { }
    [UnmanagedCallersOnly] private static void CursorVisible(void* target, byte on) { }
    /// <summary>
    /// Logs the placement's ToString, so the expected call list can embed the same value.
    /// </summary>
    [UnmanagedCallersOnly] private static void Placement(void* target, ulong viewport, ViewportPlacement* placement) => Calls.Add($"place {viewport} {*placement}");
    [UnmanagedCallersOnly] private static void InputMode(void* target, ulong viewport, int mode) => Calls.Add($"input {viewport} {(CefInputMode)mode}");

    /// <summary>
    /// Target is a nonzero token that the host hands back to every function; the fakes ignore it.
    /// </summary>
    private static CefHost.NativeBinding Game() => new()
    {
        Target = (void*)1,
        IsRuntimeRunning = &IsRuntimeRunning,
        GetRuntimeLibraryPath = &LibraryPath,
        CreateRenderHandler = &RenderHandler,
        AttachBrowser = &AttachBrowser,
        TakeMessageSlot = &TakeMessageSlot,
        BrowserClosed = &BrowserClosed,
        CreateViewport = &CreateViewport,
        DestroyViewport = &DestroyViewport,
        AttachBrowserToViewport = &Shows,
        SetViewportVisible = &Visible,
        SetViewportFocus = &Focus,
        SetViewportFocusable = &Focusable,
        SetUiInputMode = &UiInputMode,
        SetCursorVisible = &CursorVisible,
        SetViewportPlacement = &Placement,
        SetViewportInputMode = &InputMode,
    };

    /// <summary>
    /// Binding the native table right after construction lets the host read the runtime state and
    /// library path before any test call.
    /// </summary>
    private static CefHost Host(PageMessageDelivery deliver, CefGlueMode mode = CefGlueMode.BackgroundThread)
    {
        CefHost host = new(new CefContentSettings(), new CefGlueSettings(mode), new PageMessageSink(deliver));
        host.BindNative(Game());
        return host;
    }

    // The game is told the CEF browser's identifier when CEF has created it; the renderer side finds it by that.
    private static CefBrowser Cef(CefBrowserInstance browser) => CefBrowserHost.GetBrowser(_attached[browser.Handle.Value])!;

    [Fact]
    public void Content_is_served_under_its_host_name()
    {
        File.WriteAllText(Path.Combine(_folder, "index.html"), "<p>hud</p>");
        File.WriteAllText(Path.Combine(_folder, "other.js"), "run()");
        using CefHost host = Host(delegate { });
        // RegisterFolder serves a whole folder under the host name "ui"; RegisterFile serves one
        // file at "/main.js" under "app".
        host.RegisterFolder("ui", _folder);
        host.RegisterFile("app", "/main.js", Path.Combine(_folder, "other.js"));
        // The host adopts the game's CEF because _running is 1, and the scheme is installed
        // anyway.
        Assert.True(host.IsAdopted && host.IsSchemeInstalled);

        CefBrowser page = Cef(host.CreateBrowser("bravilor://ui/index.html"));
        Assert.Equal("<p>hud</p>", Encoding.UTF8.GetString(page.GetMainFrame().Content!));
        Assert.Equal("text/html", page.GetMainFrame().MimeType);

        page.GetMainFrame().LoadUrl("bravilor://app/main.js");
        Assert.Equal("run()", Encoding.UTF8.GetString(page.GetMainFrame().Content!));

        // Once "ui" is unregistered, the frame's load finds no handler, so Content stays null.
        host.Unregister("ui");
        page.GetMainFrame().LoadUrl("bravilor://ui/index.html");
        Assert.Null(page.GetMainFrame().Content);
    }

    [Fact]
    public void The_host_loads_CEF_itself_unless_the_game_runs_or_plans_it()
    {
        // The value is reset in finally because _running is static and every other test expects a
        // running game.
        _running = 0;
        try
        {
            using CefHost loads = Host(delegate { }, CefGlueMode.BackgroundThread);
            // The host loads CEF from the path the game reports. BackgroundThread mode turns on
            // CEF's multi-threaded message loop.
            Assert.Equal("/game/cef/libcef.so", loads.RuntimeLibraryPath);
            Assert.False(loads.IsAdopted);
            Assert.True(loads.IsSchemeInstalled && CefRuntime.MultiThreadedMessageLoop);

            using CefHost planned = Host(delegate { }, CefGlueMode.Planned);
            // In Planned mode the host neither asks for the path nor installs the scheme.
            Assert.Null(planned.RuntimeLibraryPath);
            Assert.False(planned.IsSchemeInstalled);
        }
        finally
        {
            _running = 1;
        }
    }

    [Fact]
    public void A_browser_is_placed_in_a_viewport_navigated_and_closed()
    {
        using CefHost host = Host(delegate { });
        // The argument is the z order, read back by ZOrderOf and logged as "z 2".
        ViewportHandle hud = host.CreateViewport(2);
        CefBrowserInstance browser = host.CreateBrowser("about:blank");
        CefBrowser page = Cef(browser);
        ViewportPlacement bar = ViewportPlacement.HorizontalBar(ViewportAlign.End, 40f);

        host.SetPlacement(hud, bar);
        host.SetVisible(hud, true);
        host.Assign(hud, browser.Handle);
        // Navigate loads the URL in the main frame. The https scheme has no factory here, so only
        // the URL is kept.
        browser.Navigate("https://example.invalid/lobby");

        Assert.Equal(browser.Handle, host.BrowserIn(hud));
        Assert.Equal(bar, host.PlacementOf(hud));
        Assert.Equal(2, host.ZOrderOf(hud));
        Assert.Equal("https://example.invalid/lobby", page.GetMainFrame().Url);

        // Another viewport takes the browser from the first.
        ViewportHandle menu = host.CreateViewport(1);
        // Assigning a browser to a second viewport first clears the first one, which is logged as
        // "shows 0".
        host.Assign(menu, browser.Handle);
        Assert.Null(host.BrowserIn(hud));

        // Destroying the browser detaches it from its viewport, closes the CEF browser and forgets
        // its handle. Assigning that handle again then throws.
        host.DestroyBrowser(browser.Handle);
        Assert.True(page.IsClosed);
        Assert.Null(host.BrowserIn(menu));
        Assert.Empty(host.Browsers);
        Assert.Throws<ArgumentException>(() => host.Assign(menu, browser.Handle));
        // Creating a viewport logs its z order, then its default Bubbling input mode. The render
        // handler is requested before the browser is attached. A viewport is cleared before its
        // browser is reported closed.
        Assert.Equal(
        [
            $"viewport {hud.Value} z 2", $"input {hud.Value} Bubbling", $"render handler {browser.Handle.Value}",
            $"attach {browser.Handle.Value}", $"place {hud.Value} {bar}", $"visible {hud.Value} 1",
            $"viewport {hud.Value} shows {browser.Handle.Value}", $"viewport {menu.Value} z 1", $"input {menu.Value} Bubbling",
            $"viewport {hud.Value} shows 0", $"viewport {menu.Value} shows {browser.Handle.Value}",
            $"viewport {menu.Value} shows 0", $"closed {browser.Handle.Value}",
        ], Calls);
    }

    [Fact]
    public void The_input_mode_is_kept_per_viewport()
    {
        using CefHost host = Host(delegate { });
        ViewportHandle hud = host.CreateViewport(0), menu = host.CreateViewport(1);

        // Setting the mode on one viewport leaves the others at Bubbling.
        host.SetInputMode(menu, CefInputMode.Focused);
        Assert.Equal(CefInputMode.Bubbling, host.InputModeOf(hud));
        Assert.Equal(CefInputMode.Focused, host.InputModeOf(menu));

        // The overload without a viewport sets every existing viewport, and viewports created
        // later start in that mode too, as the new z 2 viewport shows.
        host.SetInputMode(CefInputMode.Capturing);
        Assert.Equal(CefInputMode.Capturing, host.InputModeOf(hud));
        Assert.Equal(CefInputMode.Capturing, host.InputModeOf(host.CreateViewport(2)));
        // An enum value outside the defined modes, and a handle that was never created, are both
        // refused.
        Assert.Throws<ArgumentOutOfRangeException>(() => host.SetInputMode(hud, (CefInputMode)7));
        Assert.Throws<ArgumentException>(() => host.InputModeOf(new ViewportHandle(99)));
    }

    [Fact]
    public void A_page_message_is_pumped_to_its_handler_on_the_game_thread_and_answered()
    {
        // The dispatcher delivers messages into the queue, and the pump runs them later on the
        // calling thread, standing in for the game thread.
        GameThreadQueue queue = new();
        PageMessageCallbackRegistry callbacks = new();
        PageMessageDispatcher dispatcher = new(callbacks, queue, NullLogger<PageMessageDispatcher>.Instance);
        using CefHost host = Host(dispatcher.CefUiDeliver);
        PageMessaging messaging = new(host);
        CefMessagePump pump = new(queue, NullLogger<CefMessagePump>.Instance);
        List<string> handled = [];
        // The handler answers with the request id it was given, so the page can match the reply to
        // request 7.
        callbacks.Register("lobby.join", (page, requestId, kind, payload) =>
        {
            handled.Add($"{requestId} {kind} {Encoding.UTF8.GetString(payload)}");
            messaging.Reply(page, requestId, "lobby.joined", "ok");
        });
        CefBrowser page = Cef(host.CreateBrowser("about:blank"));

        // True means the client accepted the message. The handler itself waits in the queue until
        // Pump runs it.
        Assert.True(page.RendererSends(PageToHost(7, "lobby.join", "{\"name\":\"Ann\"}")));
        Assert.Empty(handled);  // not on CEF's thread
        pump.Pump();
        Assert.Equal(["7 Text {\"name\":\"Ann\"}"], handled);

        // The reply lands in the renderer inbox, and PageProtocol.Read must parse its header, name
        // and payload from the region.
        CefSharedMemoryRegion reply = Assert.Single(page.RendererInbox).GetSharedMemoryRegion()!;
        Assert.True(PageProtocol.Read(reply.Memory, reply.Size, out PageProtocol.Header header, out var name, out var payload));
        Assert.Equal((7L, "lobby.joined", "ok"), (header.RequestId, Encoding.UTF8.GetString(name), Encoding.UTF8.GetString(payload)));

        // A region too short for the name it declares is refused before it reaches the sink.
        CefSharedProcessMessageBuilder truncated = CefSharedProcessMessageBuilder.Create(PageProtocol.PageToHost, PageProtocol.HeaderSize);
        *(PageProtocol.Header*)truncated.Memory() = new PageProtocol.Header { RequestId = 8, NameLength = 10 };
        // The header declares a 10-byte name, but the region holds only the header. The client
        // rejects it, so nothing is queued.
        Assert.False(page.RendererSends(truncated.Build()));
        Assert.Equal(0, queue.Count);
        // A 65-character name is refused with ArgumentException before anything is sent.
        Assert.Throws<ArgumentException>(() => host.SendRaw(new BrowserHandle(1), 0, new string('x', 65), PayloadKind.Text, []));
    }

    /// <summary>
    /// The region is sized by SizeFor from the UTF-8 byte counts of the name and payload, then
    /// Write fills it. For "lobby.join" the name takes 10 bytes.
    /// </summary>
    private static CefProcessMessage PageToHost(long requestId, string name, string text)
    {
        byte[] payload = Encoding.UTF8.GetBytes(text);
        CefSharedProcessMessageBuilder builder = CefSharedProcessMessageBuilder.Create(PageProtocol.PageToHost,
            PageProtocol.SizeFor(Encoding.UTF8.GetByteCount(name), payload.Length));
        PageProtocol.Write(builder.Memory(), requestId, PayloadKind.Text, name, payload);
        return builder.Build();
    }
}
