namespace BraviLor.Cef;

/// <summary>
/// <para>
/// What the payload of a page message holds.
/// </para>
/// </summary>
public enum PayloadKind
{
    /// <summary>UTF-8 text, JSON included.</summary>
    Text,

    /// <summary>Raw bytes.</summary>
    Binary
}
