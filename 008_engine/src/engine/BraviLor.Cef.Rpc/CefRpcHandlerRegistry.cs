using BraviLor.Cef.Messaging;

namespace BraviLor.Cef.Rpc;

/// <summary>
/// <para>
/// The CEF RPC handlers of the client: the ones registered as <see cref="ICefRpcHandler"/> services and the ones
/// added while the client starts. <see cref="CefRpcBinder"/> binds them to page messaging.
/// </para>
/// </summary>
public sealed class CefRpcHandlerRegistry
{
    private readonly CefConfiguration _configuration;
    private readonly List<ICefRpcHandler> _handlers;

    public CefRpcHandlerRegistry(IEnumerable<ICefRpcHandler> handlers, CefConfiguration configuration)
    {
        ArgumentNullException.ThrowIfNull(handlers);
        ArgumentNullException.ThrowIfNull(configuration);
        _handlers = [.. handlers];
        _configuration = configuration;
    }

    /// <summary>The handlers, in the order they were registered.</summary>
    public IReadOnlyList<ICefRpcHandler> Handlers
    {
        get
        {
            lock (_handlers)
                return [.. _handlers];
        }
    }

    /// <summary>Adds a handler; throws once the configuration is frozen.</summary>
    public void Register(ICefRpcHandler handler)
    {
        ArgumentNullException.ThrowIfNull(handler);
        _configuration.ThrowIfFrozen();
        lock (_handlers)
        {
            if (_handlers.Contains(handler))
                throw new InvalidOperationException($"{handler.GetType().Name} is already registered.");
            _handlers.Add(handler);
        }
    }
}
