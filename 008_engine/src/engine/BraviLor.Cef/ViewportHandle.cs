namespace BraviLor.Cef;

/// <summary>
/// <para>
/// Identifies a native host viewport that a browser can render into.
/// </para>
/// <para>
/// The zero value is no viewport.
/// </para>
/// </summary>
public readonly record struct ViewportHandle(ulong Value)
{
    public static ViewportHandle None => new(0);

    public bool IsValid => Value != 0;

    public override string ToString() => IsValid ? $"viewport#{Value}" : "viewport#none";
}

/// <summary>
/// <para>
/// Identifies a CEF <see cref="CefBrowserInstance"/>
/// </para>
/// <para>
/// A browser renders into at most one viewport at a time.
/// </para>
/// </summary>
public readonly record struct BrowserHandle(ulong Value)
{
    /// <returns>The identity in the format <c>browser#&lt;number&gt;</c>.</returns>
    public override string ToString() => $"browser#{Value}";
}
