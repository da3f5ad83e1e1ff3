namespace BraviLor.Cef;

/// <summary>
/// <para>
/// How CEF is loaded.
/// </para>
/// </summary>
public enum CefGlueMode
{
    Planned,
    Standalone,
    BackgroundThread
}

/// <summary>
/// <para>
/// Runtime CEF configuration supplied by each consumer.
/// </para>
/// </summary>
internal sealed class CefGlueSettings
{
    public CefGlueSettings(CefGlueMode mode)
        => Mode = mode;

    public readonly CefGlueMode Mode;
}
