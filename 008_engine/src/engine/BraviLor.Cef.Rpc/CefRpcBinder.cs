using BraviLor.Cef.Messaging;
using Microsoft.Extensions.Logging;

namespace BraviLor.Cef.Rpc;

/// <summary>
/// <para>Binds each registered CEF RPC handler to page messaging, once.</para>
/// </summary>
internal sealed class CefRpcBinder
{
    private readonly CefRpcHandlerRegistry _registry;
    private readonly PageMessaging _messaging;
    private readonly PageMessageCallbackRegistry _callbacks;
    private readonly ILoggerFactory _loggers;
    private readonly HashSet<ICefRpcHandler> _bound = new(ReferenceEqualityComparer.Instance);

    public CefRpcBinder(CefRpcHandlerRegistry registry, PageMessaging messaging, PageMessageCallbackRegistry callbacks, ILoggerFactory loggers)
    {
        _registry = registry;
        _messaging = messaging;
        _callbacks = callbacks;
        _loggers = loggers;
    }

    /// <summary>
    /// <para>Binds every handler not bound yet, each with a logger named after it.</para>
    /// </summary>
    public void BindAll()
    {
        ILogger logger = _loggers.CreateLogger<CefRpcBinder>();
        foreach (ICefRpcHandler handler in _registry.Handlers)
        {
            if (!_bound.Add(handler))
                continue;
            handler.BindRpc(_messaging, _callbacks, _loggers.CreateLogger(handler.GetType()));
#pragma warning disable CA1848
            logger.LogInformation("Bound the CEF RPC handler {Handler}.", handler.GetType().Name);
#pragma warning restore CA1848
        }
    }
}
