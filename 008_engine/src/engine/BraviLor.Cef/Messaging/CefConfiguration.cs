using BraviLor.Cef.Content;

namespace BraviLor.Cef.Messaging;

/// <summary>
/// <para>
/// What the pages may call and what the <c>bravilor://</c> scheme serves, registered while the client starts.
/// </para>
/// </summary>
/// <remarks>
/// <para>
/// Once the client has started (<see cref="Freeze"/>, at the end of its Unreal initialization) nothing more can be
/// registered, so the handlers and content the pages see do not change under them.
/// </para>
/// </remarks>
public sealed class CefConfiguration
{
    private readonly PageMessageCallbackRegistry _callbacks;
    private readonly CefContentSettings _content;
    private volatile bool _frozen;

    public CefConfiguration(PageMessageCallbackRegistry callbacks, CefContentSettings content)
    {
        ArgumentNullException.ThrowIfNull(callbacks);
        ArgumentNullException.ThrowIfNull(content);
        _callbacks = callbacks;
        _content = content;
    }

    /// <summary>True once no more registrations are taken.</summary>
    public bool IsFrozen => _frozen;

    /// <summary>Registers the one handler of a page message name.</summary>
    public void RegisterMessage(string name, PageMessageCallback callback)
    {
        ThrowIfFrozen();
        _callbacks.Register(name, callback);
    }

    /// <summary>Serves <c>bravilor://&lt;host&gt;/&lt;path&gt;</c> out of a directory.</summary>
    public void RegisterFolder(string host, string directory)
    {
        ThrowIfFrozen();
        _content.RegisterFolder(host, directory);
    }

    /// <summary>Serves <c>bravilor://&lt;host&gt;/&lt;path&gt;</c> with one file.</summary>
    public void RegisterFile(string host, string path, string file)
    {
        ThrowIfFrozen();
        _content.RegisterFile(host, path, file);
    }

    /// <summary>Ends the registrations; later ones throw.</summary>
    public void Freeze() => _frozen = true;

    internal void ThrowIfFrozen()
    {
        if (_frozen)
            throw new InvalidOperationException("The CEF configuration is frozen: register page messages, content and RPC handlers before the client has started.");
    }
}
