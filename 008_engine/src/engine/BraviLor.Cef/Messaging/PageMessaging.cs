using System.Text;

namespace BraviLor.Cef.Messaging;

/// <summary>
/// <para>
/// Sends text replies to pages over the host's transport.
/// </para>
/// </summary>
public sealed class PageMessaging
{
    private readonly IPageMessageTransport _transport;

    public PageMessaging(IPageMessageTransport transport) => _transport = transport;

    /// <summary>Answers a page's request, under the request's id.</summary>
    public void Reply(BrowserHandle page, long requestId, string name, string text) =>
        _transport.SendRaw(page, requestId, name, PayloadKind.Text, Encoding.UTF8.GetBytes(text));
}
