using BraviLor.Cef.Messaging;

namespace BraviLor.Cef.Rpc;

/// <summary>
/// Strongly-typed CEF RPC service that binds itself to page messaging.
/// </summary>
public interface ICefRpcHandler
{
    void BindRpc(PageMessaging messaging, PageMessageCallbackRegistry callbacks, Microsoft.Extensions.Logging.ILogger logger);
}
