namespace BraviLor.Cef;

/// <summary>Takes a message a page sent. Called on CEF's UI thread, with spans valid only for the call.</summary>
internal delegate void PageMessageDelivery(BrowserHandle page, in PageMessage message);

/// <summary>
/// <para>
/// Where the host hands the messages that pages send it.
/// </para>
/// </summary>
internal sealed class PageMessageSink
{
    private readonly PageMessageDelivery _deliver;

    public PageMessageSink(PageMessageDelivery deliver)
    {
        ArgumentNullException.ThrowIfNull(deliver);
        _deliver = deliver;
    }

    public void Deliver(BrowserHandle page, in PageMessage message) => _deliver(page, message);
}
