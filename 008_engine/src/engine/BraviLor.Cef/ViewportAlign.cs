namespace BraviLor.Cef;

/// <summary>
/// <para>
/// Where a pinned viewport sits along one axis of its parent.
/// </para>
/// </summary>
public enum ViewportAlign
{
    Start,

    Center,

    End
}
