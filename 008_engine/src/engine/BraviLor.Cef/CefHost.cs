using System.Collections.Concurrent;
using System.Runtime.InteropServices;
using BraviLor.Cef.Content;
using Xilium.CefGlue;

namespace BraviLor.Cef;

/// <summary>
/// <para>
/// The CEF host. It keeps the browsers and the viewports they render into, serves content through its scheme
/// and sends messages to pages.
/// </para>
/// </summary>
public sealed partial class CefHost : IDisposable, Messaging.IPageMessageTransport
{
    /// <summary>The scheme that serves game assets. The registered host names the content that gets served.</summary>
    private const string SchemeName = "bravilor";

    private readonly PageMessageSink _sink;
    private readonly Content.CefContentSettings _content;
    private readonly CefGlueSettings _glue;
    private GCHandle _self;
    private ulong _nextId;
    private bool _disposed;

    // Keeps every CEF handler and client handed to CEF alive until Dispose.
    private readonly List<object> _roots = [];
    private readonly Dictionary<ViewportHandle, ViewportEntry> _viewports = [];
    private readonly Dictionary<BrowserHandle, BrowserEntry> _browsers = [];
    private CefInputMode _defaultInputMode = CefInputMode.Bubbling;

    internal CefHost(Content.CefContentSettings content, CefGlueSettings glue, PageMessageSink sink)
    {
        ArgumentNullException.ThrowIfNull(content);
        ArgumentNullException.ThrowIfNull(glue);
        ArgumentNullException.ThrowIfNull(sink);
        _content = content;
        _glue = glue;
        _sink = sink;
    }

    /// <summary>Serves a request to <c>bravilor://&lt;host&gt;/&lt;path&gt;</c> out of a directory.</summary>
    public void RegisterFolder(string host, string directory)
    {
        ThrowIfDisposed();
        _content.RegisterFolder(host, directory);
    }

    /// <summary>Serves a request to <c>bravilor://&lt;host&gt;/&lt;path&gt;</c> with one file.</summary>
    public void RegisterFile(string host, string path, string file)
    {
        ThrowIfDisposed();
        _content.RegisterFile(host, path, file);
    }

    /// <summary>Removes the registration for a host.</summary>
    public void Unregister(string host)
    {
        ThrowIfDisposed();
        _content.Unregister(host);
    }

    /// <summary>The viewports currently known to the host.</summary>
    public IReadOnlyCollection<ViewportHandle> Viewports
    {
        get
        {
            ThrowIfDisposed();
            return [.. _viewports.Keys];
        }
    }

    /// <summary>    The CEF browsers currently known to the host.            </summary>
    public IReadOnlyCollection<BrowserHandle> Browsers
    {
        get
        {
            ThrowIfDisposed();
            return [.. _browsers.Keys];
        }
    }
    /// <summary>
    /// <para>
    /// Loads a URL in a browser's main frame.
    /// </para>
    /// </summary>
    public void Navigate(BrowserHandle browser, string url)
    {
        ThrowIfDisposed();
        ArgumentException.ThrowIfNullOrWhiteSpace(url);
        Do(browser, cef => cef.GetMainFrame().LoadUrl(url));
    }

    public void SendRaw(BrowserHandle browser, long requestId, string name, PayloadKind kind, ReadOnlySpan<byte> payload)
    {
        ThrowIfDisposed();
        if (!PageProtocol.IsValidName(name))
            throw new ArgumentException($"A message name must be 1 to {PageProtocol.MaxNameBytes} UTF-8 bytes.", nameof(name));

        byte[] bytes = payload.ToArray();
        int nameLength = System.Text.Encoding.UTF8.GetByteCount(name);
        Do(browser, cef =>
        {
            CefSharedProcessMessageBuilder builder = CefSharedProcessMessageBuilder.Create(
                PageProtocol.HostToPage,
                PageProtocol.SizeFor(nameLength, bytes.Length));
            PageProtocol.Write(builder.Memory(), requestId, kind, name, bytes);
            cef.GetMainFrame().SendProcessMessage(CefProcessId.Renderer, builder.Build());
        });
    }

    /// <summary>
    /// <para>Sets how keyboard, mouse, wheel and touch move between the game and CEF, for every viewport
    /// and as the default.</para>
    /// </summary>
    public void SetInputMode(CefInputMode mode)
    {
        ThrowIfDisposed();
        RequireNamed(mode);
        _defaultInputMode = mode;
        foreach (ViewportHandle viewport in _viewports.Keys)
            SetInputMode(viewport, mode);
    }

    /// <summary>    The input mode of a single viewport.          </summary>
    public CefInputMode InputModeOf(ViewportHandle viewport)
    {
        ThrowIfDisposed();
        return Viewport(viewport).InputMode;
    }
    private static void RequireNamed(CefInputMode mode)
    {
        if (!Enum.IsDefined(mode))
            throw new ArgumentOutOfRangeException(nameof(mode), mode, "Not one of the three input modes.");
    }

    /// <summary>Moves CEF's focus into or out of the page.</summary>
    public void SetPageFocused(BrowserHandle browser, bool focused)
    {
        ThrowIfDisposed();
        Do(browser, cef => cef.GetHost().SetFocus(focused));
    }

    /// <summary>Reloads the page.</summary>
    public void Reload(BrowserHandle browser)
    {
        ThrowIfDisposed();
        Do(browser, cef => cef.Reload());
    }

    /// <summary>Reloads every known browser, ignoring the cache. Returns how many it asked.</summary>
    public int ReloadAll()
    {
        ThrowIfDisposed();
        BrowserHandle[] browsers = [.. _browsers.Keys];
        foreach (BrowserHandle browser in browsers)
            Do(browser, cef => cef.ReloadIgnoreCache());
        return browsers.Length;
    }

    private void Do(BrowserHandle browser, Action<CefBrowser> operation) =>
        Browser(browser).Client?.Do(operation);

    /// <summary>
    /// <para>
    /// Renders a browser inside a viewport and/or stops doing so.
    /// </para>
    /// </summary>
    /// <remarks>
    /// <para>
    /// A browser renders into at most one viewport: assigning it to a viewport takes it out of any other
    /// viewport that showed it.
    /// </para>
    /// </remarks>
    public void Assign(ViewportHandle viewport, BrowserHandle? browser)
    {
        ThrowIfDisposed();

        // The zero handle is no viewport; there is nothing to assign.
        if (!viewport.IsValid)
            return;

        ref ViewportEntry entry = ref Viewport(viewport);
        if (browser is null)
        {
            entry.Browser = null;
            TellEngineViewportShows(viewport, null);
            return;
        }

        // Validate before mutating, so a bad handle leaves the host as it was.
        Browser(browser.Value);

        foreach (ViewportHandle other in _viewports.Keys.ToArray())
        {
            if (Viewport(other).Browser == browser)
            {
                Viewport(other).Browser = null;
                TellEngineViewportShows(other, null);
            }
        }
        entry.Browser = browser;
        TellEngineViewportShows(viewport, browser);
    }

    /// <summary>The browser currently rendering into a viewport, or null.</summary>
    public BrowserHandle? BrowserIn(ViewportHandle viewport)
    {
        ThrowIfDisposed();
        return viewport.IsValid ? Viewport(viewport).Browser : null;
    }

    /// <summary>True when a viewport is shown.</summary>
    public bool IsVisible(ViewportHandle viewport)
    {
        ThrowIfDisposed();
        return viewport.IsValid && Viewport(viewport).Visible;
    }

    /// <summary>Where a viewport is put.</summary>
    public ViewportPlacement PlacementOf(ViewportHandle viewport)
    {
        ThrowIfDisposed();
        return viewport.IsValid ? Viewport(viewport).Placement : ViewportPlacement.FullScreen;
    }

    /// <summary>Whether a viewport can take the focus.</summary>
    public bool IsFocusable(ViewportHandle viewport)
    {
        ThrowIfDisposed();
        return viewport.IsValid && Viewport(viewport).Focusable;
    }

    /// <summary>The z-order a viewport holds, or 0 for the zero handle.</summary>
    public int ZOrderOf(ViewportHandle viewport)
    {
        ThrowIfDisposed();
        return viewport.IsValid ? Viewport(viewport).ZOrder : 0;
    }

    /// <summary>
    /// <para>
    /// Closes a browser and takes it out of every viewport that showed it.
    /// </para>
    /// </summary>
    public void DestroyBrowser(BrowserHandle browser)
    {
        ThrowIfDisposed();
        BrowserClient? client = Browser(browser).Client;
        foreach (ViewportHandle viewport in _viewports.Keys.ToArray())
        {
            if (Viewport(viewport).Browser == browser)
            {
                Viewport(viewport).Browser = null;
                TellEngineViewportShows(viewport, null);
            }
        }

        _browsers.Remove(browser);
        client?.Close();
    }

    /// <summary>
    /// <para>Closes every browser and releases the callback handle.</para>
    /// </summary>
    public void Dispose()
    {
        // Frees the callback handle on every call, also when the host is already disposed.
        if (_self.IsAllocated)
            _self.Free();
        if (_disposed)
            return;

        _disposed = true;
        _viewports.Clear();
        foreach (BrowserEntry entry in _browsers.Values)
            entry.Client?.Close();
        _browsers.Clear();

        lock (_roots)
            _roots.Clear();    // the browsers above are closed, so nothing still calls into these

    }

    /// <summary>Whether this host adopted a CEF runtime.</summary>
    internal bool IsAdopted { get; private set; }

    /// <summary>True once this host has installed the <c>bravilor://</c> scheme handler.</summary>
    internal bool IsSchemeInstalled { get; private set; }

    /// <summary>The path CEF was loaded from, or null when this host did not load it.</summary>
    internal string? RuntimeLibraryPath { get; private set; }

    internal ManagedBinding GetManagedBinding()
    {
        if (!_self.IsAllocated)
            _self = GCHandle.Alloc(this);
        return new ManagedBinding { ManagedTarget = GCHandle.ToIntPtr(_self) };
    }

    private void ThrowIfDisposed() => ObjectDisposedException.ThrowIf(_disposed, this);

    /// <summary>Keeps a handler alive until <see cref="Dispose"/> and returns it.</summary>
    private T Root<T>(T handler) where T : class
    {
        lock (_roots)
        {
            ObjectDisposedException.ThrowIf(_disposed, this);
            _roots.Add(handler);
        }
        return handler;
    }

    /// <summary>A <see cref="CefClient"/> that hands CEF a browser's render handler, once it has one.</summary>
    private sealed partial class BrowserClient : CefClient
    {
        private readonly CefHost _host;
        private readonly BrowserHandle _handle;
        private readonly IntPtr _renderHandler;
        private readonly object _gate = new();
        private readonly LifeSpanHandler _lifeSpan;
        private CefBrowser? _browser;
        private List<Action<CefBrowser>>? _pending;

        public BrowserClient(CefHost host, BrowserHandle handle, IntPtr renderHandler)
        {
            _host = host;
            _handle = handle;
            _renderHandler = renderHandler;
            _lifeSpan = host.Root(new LifeSpanHandler(host, handle));
        }

        protected override IntPtr GetNativeRenderHandler() => _renderHandler;

        /// <summary>
        /// <para>Supplies the browser's life-span handler, through which CEF reports creation and closing.</para>
        /// </summary>
        protected override CefLifeSpanHandler? GetLifeSpanHandler() => _lifeSpan;

        /// <summary>
        /// <para>
        /// Runs an operation on the browser now, or as soon as CEF hands this client its browser.
        /// </para>
        /// </summary>
        public void Do(Action<CefBrowser> operation)
        {
            CefBrowser? browser;
            lock (_gate)
            {
                browser = _browser;
                if (browser is null)
                {
                    _pending ??= [];
                    _pending.Add(operation);
                    return;
                }
            }
            operation(browser);
        }

        public void Adopt(CefBrowser browser)
        {
            List<Action<CefBrowser>>? pending;
            lock (_gate)
            {
                _browser = browser;
                pending = _pending;
                _pending = null;
            }
            if (pending is not null)
                foreach (Action<CefBrowser> operation in pending)
                    operation(browser);
        }

        public void Close()
        {
            CefBrowser? browser;
            lock (_gate)
                browser = _browser;
            // Force-closes the browser, if CEF has created it yet.
            browser?.GetHost()?.CloseBrowser(forceClose: true);
        }
    }

    /// <summary>
    /// <para>Tells the host when CEF has created a browser and when it closes it.</para>
    /// </summary>
    private sealed class LifeSpanHandler : CefLifeSpanHandler
    {
        private readonly CefHost _host;
        private readonly BrowserHandle _handle;

        public LifeSpanHandler(CefHost host, BrowserHandle handle)
        {
            _host = host;
            _handle = handle;
        }

        protected override void OnAfterCreated(CefBrowser browser) => _host.OnBrowserCreated(_handle, browser);

        protected override void OnBeforeClose(CefBrowser browser) => _host.OnBrowserClosed(_handle);
    }

    /// <summary>A viewport, and what is in it.</summary>
    private struct ViewportEntry
    {
        public ViewportEntry(int zOrder)
        {
            ZOrder = zOrder;
            Browser = null;
            Visible = false;
            Focusable = true;
            Placement = ViewportPlacement.FullScreen;
            InputMode = CefInputMode.Bubbling;
        }

        public int ZOrder;

        /// <summary>
        /// <para>
        /// The one browser this viewport renders, or none.
        /// </para>
        /// </summary>
        public BrowserHandle? Browser;
        public bool Visible;
        public bool Focusable;

        /// <summary>
        /// <para>
        /// Where the viewport is placed.
        /// </para>
        /// </summary>
        public ViewportPlacement Placement;

        /// <summary>How keyboard, mouse and touch travel between the game and CEF for this viewport.</summary>
        public CefInputMode InputMode;
    }

    /// <summary>A browser's client.</summary>
    private struct BrowserEntry
    {
        public BrowserEntry() => Client = null;

        public BrowserClient? Client;
    }

    [StructLayout(LayoutKind.Sequential)]
    internal struct ManagedBinding
    {
        public IntPtr ManagedTarget;
    }
}
