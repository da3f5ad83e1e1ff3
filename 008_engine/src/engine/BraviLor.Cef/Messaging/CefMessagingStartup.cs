using BraviLor.Cef.Rpc;

namespace BraviLor.Cef.Messaging;

/// <summary>
/// <para>
/// The page-messaging steps of the client's start, in their order: every RPC handler registered so far binds its
/// messages, then the configuration is frozen, so no handler or content is added once pages can call.
/// </para>
/// </summary>
internal sealed class CefMessagingStartup
{
    private readonly CefRpcBinder _binder;
    private readonly CefConfiguration _configuration;

    public CefMessagingStartup(CefRpcBinder binder, CefConfiguration configuration)
    {
        _binder = binder;
        _configuration = configuration;
    }

    public void Run()
    {
        _binder.BindAll();
        _configuration.Freeze();
    }
}
