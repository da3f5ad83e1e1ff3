namespace BraviLor.Cef;

/// <summary>
/// <para>
/// Who owns keyboard and mouse while a viewport is shown.
/// </para>
/// </summary>
public enum CefInputMode
{
    Bubbling,

    Capturing,

    Focused
}
