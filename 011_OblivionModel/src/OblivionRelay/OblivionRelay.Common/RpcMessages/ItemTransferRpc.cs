using LiteNetLib.Utils;

namespace BraviLor.Relay.Common.Oblivion.Rpc;

/// <summary>
/// Describes a semantic movement or mutation of item data across holders on a single peer.
/// This is the unified atomic unit used for container access, merchant trade, examination
/// inspection, and disposal notifications.
/// </summary>
internal struct ItemTransfer : INetSerializable
{
    public ItemTransferCause Cause;
    public ItemHolder From;
    public ItemHolder To;
    public ItemStackData Stack;
    /// <summary>
    /// Used only to describe the trade counterpart while a merchant session is active.
    /// </summary>
    public uint MerchantRefId;
    /// <summary>
    /// Optional per-unit valuation used for read-only result reporting.
    /// </summary>
    public int UnitValue;
    /// <summary>
    /// Optional final trade price used for read-only result reporting.
    /// </summary>
    public int Price;
    public ItemPlacement Placement;

    public void Serialize(NetDataWriter writer)
    {
        writer.Put((byte)Cause);
        From.Serialize(writer);
        To.Serialize(writer);
        Stack.Serialize(writer);
        writer.Put(MerchantRefId);
        writer.Put(UnitValue);
        writer.Put(Price);
        Placement.Serialize(writer);
    }

    public void Deserialize(NetDataReader reader)
    {
        Cause = (ItemTransferCause)reader.GetByte();
        From.Deserialize(reader);
        To.Deserialize(reader);
        Stack.Deserialize(reader);
        MerchantRefId = reader.GetUInt();
        UnitValue = reader.GetInt();
        Price = reader.GetInt();
        Placement.Deserialize(reader);
    }
}
