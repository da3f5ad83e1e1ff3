using BraviLor.Cef.Rpc;
using Microsoft.Extensions.Logging;

namespace BraviLor.Cef.Messaging;

/// <summary>
/// <para>
/// Takes the messages pages send on CEF's UI thread and runs their handlers on the game thread.
/// </para>
/// </summary>
internal sealed class PageMessageDispatcher
{
    private readonly PageMessageCallbackRegistry _callbacks;
    private readonly GameThreadQueue _queue;
    private readonly ILogger<PageMessageDispatcher> _logger;

    public PageMessageDispatcher(PageMessageCallbackRegistry callbacks, GameThreadQueue queue, ILogger<PageMessageDispatcher> logger)
    {
        _callbacks = callbacks;
        _queue = queue;
        _logger = logger;
    }

    /// <summary>
    /// <para>Copies the message out of its spans, which live only for this call, and queues its handler.</para>
    /// </summary>
    public void CefUiDeliver(BrowserHandle page, in PageMessage message)
    {
        string name = message.Name.ToString();
        long requestId = message.RequestId;
        PayloadKind kind = message.Kind;
        byte[] payload = message.Payload.ToArray();
        _queue.Enqueue(() =>
        {
            if (_callbacks.TryGet(name, out PageMessageCallback callback))
                callback(page, requestId, kind, payload);
            else
#pragma warning disable CA1848
                _logger.LogWarning("{Page} sent '{Name}', which has no handler.", page, name);
#pragma warning restore CA1848
        });
    }
}
