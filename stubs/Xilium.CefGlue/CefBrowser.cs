// Stand-in for Xilium.CefGlue's browser objects: CefBrowserHost (creating and closing browsers), CefBrowser and its main
// CefFrame. Browsers are kept by identifier (GetBrowser); a browser keeps its URL and the content its scheme served; what the host sends the renderer is kept in
// RendererInbox, and RendererSends plays the page sending a process message to the host.
namespace Xilium.CefGlue;

public sealed class CefBrowserHost
{
    private static int _nextIdentifier;
    private static readonly Dictionary<int, CefBrowser> Created = [];
    private readonly CefBrowser _browser;

    private CefBrowserHost(CefBrowser browser) => _browser = browser;

    public bool HasFocus { get; private set; }

    /// <summary>A browser by its identifier, as the renderer process knows it.</summary>
    public static CefBrowser? GetBrowser(int identifier)
    {
        lock (Created)
            return Created.GetValueOrDefault(identifier);
    }

    /// <summary>Creates the browser, tells the client's life-span handler, then loads the URL, as CEF does.</summary>
    public static void CreateBrowser(CefWindowInfo windowInfo, CefClient client, CefBrowserSettings settings, string url)
    {
        var browser = new CefBrowser(client, Interlocked.Increment(ref _nextIdentifier));
        browser.Host = new CefBrowserHost(browser);
        lock (Created)
            Created[browser.Identifier] = browser;
        client.LifeSpanHandler?.AfterCreated(browser);
        if (!string.IsNullOrEmpty(url))
            browser.GetMainFrame().LoadUrl(url);
    }

    public void SetFocus(bool focus) => HasFocus = focus;

    public void CloseBrowser(bool forceClose = false)
    {
        if (_browser.IsClosed)
            return;
        _browser.IsClosed = true;
        _browser.Client.LifeSpanHandler?.BeforeClose(_browser);
    }
}

public sealed class CefBrowser
{
    private readonly CefFrame _mainFrame;

    internal CefBrowser(CefClient client, int identifier)
    {
        Client = client;
        Identifier = identifier;
        _mainFrame = new CefFrame(this);
    }

    internal CefClient Client { get; }

    internal CefBrowserHost Host { get; set; } = null!;

    public int Identifier { get; }

    public bool IsClosed { get; internal set; }

    /// <summary>How many times the page was loaded again, and how many of those ignored the cache.</summary>
    public int Reloads { get; private set; }

    public int ReloadsIgnoringCache { get; private set; }

    /// <summary>The messages the host sent the renderer, oldest first.</summary>
    public List<CefProcessMessage> RendererInbox { get; } = [];

    public CefFrame GetMainFrame() => _mainFrame;

    public CefBrowserHost GetHost() => Host;

    public void Reload()
    {
        Reloads++;
        _mainFrame.LoadUrl(_mainFrame.Url);
    }

    public void ReloadIgnoreCache()
    {
        ReloadsIgnoringCache++;
        _mainFrame.LoadUrl(_mainFrame.Url);
    }

    /// <summary>The page sends a process message to the browser process: the client takes it or not.</summary>
    public bool RendererSends(CefProcessMessage message) =>
        !IsClosed && Client.ProcessMessageReceived(this, _mainFrame, CefProcessId.Renderer, message);
}

public sealed class CefFrame
{
    private readonly CefBrowser _browser;

    internal CefFrame(CefBrowser browser) => _browser = browser;

    public string Url { get; private set; } = "";

    /// <summary>What the scheme handler served for the URL, or null when nothing did.</summary>
    public byte[]? Content { get; private set; }

    public string? MimeType { get; private set; }

    /// <summary>Loads a URL: the factory registered for its scheme is asked for the resource.</summary>
    public void LoadUrl(string url)
    {
        Url = url;
        Content = null;
        MimeType = null;
        if (!Uri.TryCreate(url, UriKind.Absolute, out var uri))
            return;
        var handler = CefRuntime.FactoryFor(uri.Scheme)?.CreateHandler(_browser, this, uri.Scheme, new CefRequest(url));
        if (handler == null)
            return;
        using var stream = new MemoryStream();
        handler.Stream.CopyTo(stream);
        handler.Stream.Dispose();
        Content = stream.ToArray();
        MimeType = handler.MimeType;
    }

    public void SendProcessMessage(CefProcessId target, CefProcessMessage message)
    {
        if (target == CefProcessId.Renderer && !_browser.IsClosed)
            _browser.RendererInbox.Add(message);
    }
}

public sealed class CefWindowInfo
{
    private CefWindowInfo()
    {
    }

    public bool Windowless { get; private set; }

    public static CefWindowInfo Create() => new();

    public void SetAsWindowless(IntPtr parentHandle, bool transparent) => Windowless = true;
}

public sealed class CefBrowserSettings;

public sealed class CefRequest(string url)
{
    public string Url { get; } = url;
}
