namespace BraviLor.Cef.Messaging;

/// <summary>Handles a message a page sent. Runs on the game thread.</summary>
public delegate void PageMessageCallback(BrowserHandle page, long requestId, PayloadKind kind, ReadOnlySpan<byte> payload);

/// <summary>
/// <para>
/// The handler of each page message name.
/// </para>
/// </summary>
public sealed class PageMessageCallbackRegistry
{
    private readonly Dictionary<string, PageMessageCallback> _callbacks = new(StringComparer.Ordinal);

    /// <summary>Registers the one handler of a message name.</summary>
    public void Register(string name, PageMessageCallback callback)
    {
        ArgumentNullException.ThrowIfNull(callback);
        if (!PageProtocol.IsValidName(name))
            throw new ArgumentException($"A message name must be 1 to {PageProtocol.MaxNameBytes} UTF-8 bytes.", nameof(name));
        if (!_callbacks.TryAdd(name, callback))
            throw new InvalidOperationException($"The page message '{name}' already has a handler.");
    }

    public bool TryGet(string name, out PageMessageCallback callback) => _callbacks.TryGetValue(name, out callback!);
}
