namespace BraviLor.Cef;

/// <summary>A browser of a <see cref="CefHost"/>, addressed by its handle.</summary>
public readonly struct CefBrowserInstance
{
    private readonly CefHost _host;

    internal CefBrowserInstance(CefHost host, BrowserHandle handle)
    {
        _host = host;
        Handle = handle;
    }

    public BrowserHandle Handle { get; }

    public void Navigate(string url) => _host.Navigate(Handle, url);

    public void Reload() => _host.Reload(Handle);
}
