/*
 * One local inventory slot: form id, count, worn byte, health and charge.
 */
namespace OblivionMpCSharpMod.ECS.Values;

internal struct LocalInventoryEntry
{
    public uint FormId;
    public int Count;
    public byte Worn;
    public float Health;
    public float Charge;
}
