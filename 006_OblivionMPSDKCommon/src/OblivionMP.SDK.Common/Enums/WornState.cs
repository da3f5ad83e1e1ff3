namespace OblivionMP.SDK.Common.Enums;

/// <summary>Values of the byte <c>InventoryEntry.Worn</c> flag.</summary>
public static class WornState
{
    public const byte NotWorn = 0;
}
