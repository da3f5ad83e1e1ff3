/*
 * Describes a viewport rectangle as anchor points, given as fractions of the parent, plus edge
 * offsets measured from those anchors. Stretch spans the anchors from 0 to 1 on both axes, while
 * Pinned, Centered and the two bar factories put both anchors of a fixed axis at one fraction
 * chosen by AnchorOf and take that axis's offsets from PinnedAxis. Equality compares all eight
 * floats field by field, and the operators and the hash follow it.
 */
namespace BraviLor.Cef;

/// <summary>
/// <para>
/// Where a viewport sits: anchors as fractions of its parent, and edge offsets from those anchors.
/// </para>
/// </summary>
public struct ViewportPlacement : IEquatable<ViewportPlacement>
{
    /// <summary>
    /// Stretch sets min to 0 and max to 1; Pinned sets min and max to the same fraction on both
    /// axes.
    /// </summary>
    public float AnchorMinX;
    public float AnchorMinY;
    public float AnchorMaxX;
    public float AnchorMaxY;
    /// <summary>
    /// Right and Bottom are signed offsets from the max anchors, so Stretch(10, 10, 10, 10) stores
    /// Right and Bottom as -10.
    /// </summary>
    public float Left;
    public float Top;
    public float Right;
    public float Bottom;

    /// <summary>Covers the whole parent.</summary>
    public static ViewportPlacement FullScreen => Stretch(0f, 0f, 0f, 0f);

    /// <summary>Stretches over the parent, inset by the given edges.</summary>
    public static ViewportPlacement Stretch(float left, float top, float right, float bottom) => new()
    {
        AnchorMinX = 0f,
        AnchorMinY = 0f,
        AnchorMaxX = 1f,
        AnchorMaxY = 1f,
        Left = left,
        Top = top,
        Right = 0f - right,
        Bottom = 0f - bottom,
    };

    /// <summary>A fixed-size box pinned to a side, corner or centre of the parent.</summary>
    public static ViewportPlacement Pinned(ViewportAlign horizontal, ViewportAlign vertical, float width, float height, float margin = 0f)
    {
        (float left, float right) = PinnedAxis(horizontal, width, margin);
        (float top, float bottom) = PinnedAxis(vertical, height, margin);
        // Example: Pinned(End, Start, 200, 100, 8) anchors x at 1 with left -208 and right -8, and
        // y at 0 with top 8 and bottom 108.
        float anchorX = AnchorOf(horizontal);
        float anchorY = AnchorOf(vertical);
        return new ViewportPlacement
        {
            AnchorMinX = anchorX,
            AnchorMinY = anchorY,
            AnchorMaxX = anchorX,
            AnchorMaxY = anchorY,
            Left = left,
            Top = top,
            Right = right,
            Bottom = bottom,
        };
    }

    /// <summary>A fixed-size box in the centre of the parent.</summary>
    public static ViewportPlacement Centered(float width, float height) =>
        Pinned(ViewportAlign.Center, ViewportAlign.Center, width, height);

    /// <summary>A full-height bar of a fixed width.</summary>
    public static ViewportPlacement VerticalBar(ViewportAlign side, float width)
    {
        (float left, float right) = PinnedAxis(side, width, 0f);
        // Only x is pinned; y keeps anchors 0 to 1 with zero offsets, so the bar takes the full
        // height.
        float anchor = AnchorOf(side);
        return new ViewportPlacement
        {
            AnchorMinX = anchor,
            AnchorMinY = 0f,
            AnchorMaxX = anchor,
            AnchorMaxY = 1f,
            Left = left,
            Top = 0f,
            Right = right,
            Bottom = 0f,
        };
    }

    /// <summary>A full-width bar of a fixed height.</summary>
    public static ViewportPlacement HorizontalBar(ViewportAlign side, float height)
    {
        (float top, float bottom) = PinnedAxis(side, height, 0f);
        // Only y is pinned; x spans anchors 0 to 1 with zero offsets.
        float anchor = AnchorOf(side);
        return new ViewportPlacement
        {
            AnchorMinX = 0f,
            AnchorMinY = anchor,
            AnchorMaxX = 1f,
            AnchorMaxY = anchor,
            Left = 0f,
            Top = top,
            Right = 0f,
            Bottom = bottom,
        };
    }

    /// <summary>
    /// An undefined align value falls back to Start's anchor of 0.
    /// </summary>
    private static float AnchorOf(ViewportAlign align) => align switch
    {
        ViewportAlign.Start => 0f,
        ViewportAlign.Center => 0.5f,
        ViewportAlign.End => 1f,
        _ => 0f,
    };

    /// <summary>
    /// Center ignores the margin: size 300 gives -150 to 150. An undefined value gives (0, size)
    /// without the margin, unlike Start.
    /// </summary>
    private static (float Near, float Far) PinnedAxis(ViewportAlign align, float size, float margin) => align switch
    {
        ViewportAlign.Start => (margin, margin + size),
        ViewportAlign.Center => (0f - size / 2f, size / 2f),
        ViewportAlign.End => (0f - (margin + size), 0f - margin),
        _ => (0f, size),
    };

    /// <summary>
    /// Uses float.Equals, so NaN fields count as equal here.
    /// </summary>
    public bool Equals(ViewportPlacement other) =>
        AnchorMinX.Equals(other.AnchorMinX) && AnchorMinY.Equals(other.AnchorMinY)
        && AnchorMaxX.Equals(other.AnchorMaxX) && AnchorMaxY.Equals(other.AnchorMaxY)
        && Left.Equals(other.Left) && Top.Equals(other.Top)
        && Right.Equals(other.Right) && Bottom.Equals(other.Bottom);

    public override bool Equals(object? obj) => obj is ViewportPlacement other && Equals(other);

    public override int GetHashCode() =>
        HashCode.Combine(AnchorMinX, AnchorMinY, AnchorMaxX, AnchorMaxY, Left, Top, Right, Bottom);

    /// <summary>
    /// Goes through Equals, so NaN fields compare equal, unlike raw float ==.
    /// </summary>
    public static bool operator ==(ViewportPlacement left, ViewportPlacement right) => left.Equals(right);

    public static bool operator !=(ViewportPlacement left, ViewportPlacement right) => !left.Equals(right);

    /// <summary>
    /// The floats are formatted with the current culture.
    /// </summary>
    public override string ToString() =>
        $"anchors {AnchorMinX},{AnchorMinY} -> {AnchorMaxX},{AnchorMaxY} edges {Left},{Top},{Right},{Bottom}";
}
