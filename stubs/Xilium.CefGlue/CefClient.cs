// Stand-in for Xilium.CefGlue's handler base classes: CefClient (with the customised GetNativeRenderHandler),
// CefLifeSpanHandler, and the scheme handler factory and stream resource handler that serve a scheme's content.
namespace Xilium.CefGlue;

public abstract class CefClient
{
    /// <summary>The native render handler a windowless browser draws through (the customised binding's addition).</summary>
    protected virtual IntPtr GetNativeRenderHandler() => IntPtr.Zero;

    protected virtual CefLifeSpanHandler? GetLifeSpanHandler() => null;

    protected virtual bool OnProcessMessageReceived(CefBrowser browser, CefFrame frame, CefProcessId sourceProcess, CefProcessMessage message) => false;

    internal IntPtr NativeRenderHandler => GetNativeRenderHandler();

    internal CefLifeSpanHandler? LifeSpanHandler => GetLifeSpanHandler();

    internal bool ProcessMessageReceived(CefBrowser browser, CefFrame frame, CefProcessId sourceProcess, CefProcessMessage message) =>
        OnProcessMessageReceived(browser, frame, sourceProcess, message);
}

public abstract class CefLifeSpanHandler
{
    protected virtual void OnAfterCreated(CefBrowser browser)
    {
    }

    protected virtual void OnBeforeClose(CefBrowser browser)
    {
    }

    internal void AfterCreated(CefBrowser browser) => OnAfterCreated(browser);

    internal void BeforeClose(CefBrowser browser) => OnBeforeClose(browser);
}

public abstract class CefSchemeHandlerFactory
{
    protected abstract CefResourceHandler? Create(CefBrowser browser, CefFrame frame, string schemeName, CefRequest request);

    internal CefResourceHandler? CreateHandler(CefBrowser browser, CefFrame frame, string schemeName, CefRequest request) =>
        Create(browser, frame, schemeName, request);
}

/// <summary>A resource served from a stream, with its mime type.</summary>
public class CefResourceHandler(string mimeType, Stream stream)
{
    public string MimeType { get; } = mimeType;

    public Stream Stream { get; } = stream;
}
