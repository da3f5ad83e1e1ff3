using System.Runtime.InteropServices;
using System.Text;
using Xilium.CefGlue;

namespace BraviLor.Cef;

/// <summary>
/// <para>
/// The host's side towards the game: the native table the game binds, the CEF runtime it loads or adopts, and the
/// browsers and viewports it creates and tells the game about.
/// </para>
/// </summary>
public sealed partial class CefHost
{
    private NativeBinding _native;

    /// <summary>The game's CEF functions. Each takes <see cref="Target"/> first; ids are browser and viewport handles.</summary>
    [StructLayout(LayoutKind.Sequential)]
    internal unsafe partial struct NativeBinding
    {
        public void* Target;
        public delegate* unmanaged<void*, byte> IsRuntimeRunning;

        /// <summary>Writes the UTF-8 path of the CEF library into a buffer of a capacity; returns its length.</summary>
        public delegate* unmanaged<void*, byte*, int, int> GetRuntimeLibraryPath;
        public delegate* unmanaged<void*, ulong, IntPtr> CreateRenderHandler;
        public delegate* unmanaged<void*, ulong, int, void> AttachBrowser;
        public delegate* unmanaged<void*, ulong, nint*, nuint*, byte> TakeMessageSlot;
        public delegate* unmanaged<void*, ulong, void> BrowserClosed;
        public delegate* unmanaged<void*, ulong, int, void> CreateViewport;
        public delegate* unmanaged<void*, ulong, void> DestroyViewport;

        /// <summary>Shows a browser in a viewport; browser 0 shows none.</summary>
        public delegate* unmanaged<void*, ulong, ulong, void> AttachBrowserToViewport;
        public delegate* unmanaged<void*, ulong, byte, void> SetViewportVisible;
        public delegate* unmanaged<void*, ulong, void> SetViewportFocus;
        public delegate* unmanaged<void*, ulong, byte, void> SetViewportFocusable;
        public delegate* unmanaged<void*, int, void> SetUiInputMode;
        public delegate* unmanaged<void*, byte, void> SetCursorVisible;
        public delegate* unmanaged<void*, ulong, ViewportPlacement*, void> SetViewportPlacement;
        public delegate* unmanaged<void*, ulong, int, void> SetViewportInputMode;
    }

    private unsafe bool IsBound => _native.Target != null;

    /// <summary>
    /// <para>
    /// Takes the game's table. When the game runs CEF the host adopts it; otherwise, unless CEF is planned by the
    /// game, the host loads CEF from the path the game gives. Either way it then serves its scheme.
    /// </para>
    /// </summary>
    internal unsafe void BindNative(NativeBinding binding)
    {
        ThrowIfDisposed();
        binding.EnsureValid();
        _native = binding;
        if (binding.IsAbsent)
            return;

        if (binding.IsRuntimeRunning(binding.Target) != 0)
        {
            IsAdopted = true;
        }
        else if (_glue.Mode != CefGlueMode.Planned)
        {
            byte* buffer = stackalloc byte[1024];
            string path = Encoding.UTF8.GetString(buffer, binding.GetRuntimeLibraryPath(binding.Target, buffer, 1024));
            CefRuntime.Load(Path.GetDirectoryName(path) ?? path);
            CefRuntime.Initialize(new CefMainArgs([]), new CefSettings
            {
                MultiThreadedMessageLoop = _glue.Mode == CefGlueMode.BackgroundThread,
                WindowlessRenderingEnabled = true,
            }, null, IntPtr.Zero);
            RuntimeLibraryPath = path;
        }
        else
        {
            return;
        }

        CefRuntime.RegisterSchemeHandlerFactory(SchemeName, null, Root(new ContentSchemeHandlerFactory(_content)));
        IsSchemeInstalled = true;
    }

    /// <summary>Creates a viewport at a z-order; it starts hidden, full screen, in the default input mode.</summary>
    public unsafe ViewportHandle CreateViewport(int zOrder)
    {
        ThrowIfDisposed();
        ViewportHandle viewport = new(++_nextId);
        _viewports[viewport] = new ViewportEntry(zOrder) { InputMode = _defaultInputMode };
        if (IsBound)
        {
            _native.CreateViewport(_native.Target, viewport.Value, zOrder);
            _native.SetViewportInputMode(_native.Target, viewport.Value, (int)_defaultInputMode);
        }
        return viewport;
    }

    /// <summary>Removes a viewport; the browser it showed keeps running.</summary>
    public unsafe void DestroyViewport(ViewportHandle viewport)
    {
        ThrowIfDisposed();
        Viewport(viewport);
        _viewports.Remove(viewport);
        if (IsBound)
            _native.DestroyViewport(_native.Target, viewport.Value);
    }

    /// <summary>Creates a windowless browser that loads a URL, drawing through a render handler the game makes.</summary>
    public unsafe CefBrowserInstance CreateBrowser(string url)
    {
        ThrowIfDisposed();
        BrowserHandle browser = new(++_nextId);
        IntPtr renderHandler = IsBound ? _native.CreateRenderHandler(_native.Target, browser.Value) : IntPtr.Zero;
        BrowserClient client = Root(new BrowserClient(this, browser, renderHandler));
        _browsers[browser] = new BrowserEntry { Client = client };
        CefWindowInfo window = CefWindowInfo.Create();
        window.SetAsWindowless(IntPtr.Zero, transparent: true);
        CefBrowserHost.CreateBrowser(window, client, new CefBrowserSettings(), url);
        return new CefBrowserInstance(this, browser);
    }

    public unsafe void SetVisible(ViewportHandle viewport, bool visible)
    {
        ThrowIfDisposed();
        Viewport(viewport).Visible = visible;
        if (IsBound)
            _native.SetViewportVisible(_native.Target, viewport.Value, visible ? (byte)1 : (byte)0);
    }

    public unsafe void SetFocusable(ViewportHandle viewport, bool focusable)
    {
        ThrowIfDisposed();
        Viewport(viewport).Focusable = focusable;
        if (IsBound)
            _native.SetViewportFocusable(_native.Target, viewport.Value, focusable ? (byte)1 : (byte)0);
    }

    public unsafe void SetPlacement(ViewportHandle viewport, ViewportPlacement placement)
    {
        ThrowIfDisposed();
        Viewport(viewport).Placement = placement;
        if (IsBound)
            _native.SetViewportPlacement(_native.Target, viewport.Value, &placement);
    }

    /// <summary>Sets how input moves between the game and CEF for one viewport.</summary>
    public unsafe void SetInputMode(ViewportHandle viewport, CefInputMode mode)
    {
        ThrowIfDisposed();
        RequireNamed(mode);
        Viewport(viewport).InputMode = mode;
        if (IsBound)
            _native.SetViewportInputMode(_native.Target, viewport.Value, (int)mode);
    }

    private ref ViewportEntry Viewport(ViewportHandle viewport)
    {
        ref ViewportEntry entry = ref CollectionsMarshal.GetValueRefOrNullRef(_viewports, viewport);
        if (System.Runtime.CompilerServices.Unsafe.IsNullRef(ref entry))
            throw new ArgumentException($"{viewport} is not a viewport of this host.", nameof(viewport));
        return ref entry;
    }

    private BrowserEntry Browser(BrowserHandle browser) =>
        _browsers.TryGetValue(browser, out BrowserEntry entry)
            ? entry
            : throw new ArgumentException($"{browser} is not a browser of this host.", nameof(browser));

    private unsafe void TellEngineViewportShows(ViewportHandle viewport, BrowserHandle? browser)
    {
        if (IsBound)
            _native.AttachBrowserToViewport(_native.Target, viewport.Value, browser?.Value ?? 0);
    }

    /// <summary>CEF created the browser: its client runs what waited for it, and the game draws it.</summary>
    private unsafe void OnBrowserCreated(BrowserHandle handle, CefBrowser browser)
    {
        if (!_browsers.TryGetValue(handle, out BrowserEntry entry))
            return;
        entry.Client?.Adopt(browser);
        if (IsBound)
            _native.AttachBrowser(_native.Target, handle.Value, browser.Identifier);
    }

    /// <summary>CEF closed the browser: no viewport shows it any more, and the game lets go of it.</summary>
    private unsafe void OnBrowserClosed(BrowserHandle handle)
    {
        if (_disposed)
            return;
        foreach (ViewportHandle viewport in _viewports.Keys.ToArray())
        {
            if (Viewport(viewport).Browser == handle)
            {
                Viewport(viewport).Browser = null;
                TellEngineViewportShows(viewport, null);
            }
        }
        _browsers.Remove(handle);
        if (IsBound)
            _native.BrowserClosed(_native.Target, handle.Value);
    }

    /// <summary>A message a page sent: read from its shared region and handed to the sink; malformed ones are refused.</summary>
    private unsafe bool OnPageMessage(BrowserHandle browser, CefProcessMessage message)
    {
        if (message.Name != PageProtocol.PageToHost)
            return false;
        CefSharedMemoryRegion? region = message.GetSharedMemoryRegion();
        if (region is not { IsValid: true }
            || !PageProtocol.Read(region.Memory, region.Size, out PageProtocol.Header header, out ReadOnlySpan<byte> name, out ReadOnlySpan<byte> payload))
            return false;

        Span<char> chars = stackalloc char[PageProtocol.MaxNameBytes];
        int length = Encoding.UTF8.GetChars(name, chars);
        _sink.Deliver(browser, new PageMessage(header.RequestId, (PayloadKind)header.Kind, chars[..length], payload));
        return true;
    }

    private sealed partial class BrowserClient
    {
        protected override bool OnProcessMessageReceived(CefBrowser browser, CefFrame frame, CefProcessId sourceProcess, CefProcessMessage message) =>
            _host.OnPageMessage(_handle, message);
    }

    /// <summary>Serves <c>bravilor://&lt;host&gt;/&lt;path&gt;</c> from the registered content.</summary>
    private sealed class ContentSchemeHandlerFactory : CefSchemeHandlerFactory
    {
        private readonly Content.CefContentSettings _content;

        public ContentSchemeHandlerFactory(Content.CefContentSettings content) => _content = content;

        protected override CefResourceHandler? Create(CefBrowser browser, CefFrame frame, string schemeName, CefRequest request)
        {
            Uri url = new(request.Url);
            string? file = _content.Resolve(url.Host, url.AbsolutePath);
            return file == null ? null : new CefResourceHandler(MimeTypeOf(file), File.OpenRead(file));
        }

        private static string MimeTypeOf(string file) => Path.GetExtension(file).ToLowerInvariant() switch
        {
            ".html" or ".htm" => "text/html",
            ".js" or ".mjs" => "text/javascript",
            ".css" => "text/css",
            ".json" => "application/json",
            ".svg" => "image/svg+xml",
            ".png" => "image/png",
            _ => "application/octet-stream",
        };
    }
}
