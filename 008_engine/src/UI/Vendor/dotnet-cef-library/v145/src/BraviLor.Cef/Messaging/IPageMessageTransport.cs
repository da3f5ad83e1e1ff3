using System;

namespace BraviLor.Cef.Messaging;

/// <summary>
/// Transport seam for raw page-message replies and events.
/// </summary>
public interface IPageMessageTransport
{
    void SendRaw(BrowserHandle page, long requestId, string name, PayloadKind kind, ReadOnlySpan<byte> payload);
}
