using LiteNetLib.Utils;
using BraviLor.Api.Idents;

namespace BraviLor.Relay.Common.Oblivion.Rpc;

/// <summary>
/// Who holds items on one side of an <see cref="ItemTransfer"/>: a player by id, or a ref (actor, container,
/// world item) by its server ref id.
/// </summary>
public struct ItemHolder : INetSerializable
{
    public ItemHolderKind Kind;
    public uint RefId;
    public PlayerId Player;

    public static ItemHolder Of(ItemHolderKind kind, uint refId) => new() { Kind = kind, RefId = refId };

    public static ItemHolder OfPlayer(PlayerId player) => new() { Kind = ItemHolderKind.Player, Player = player };

    public void Serialize(NetDataWriter writer)
    {
        writer.Put((byte)Kind);
        writer.Put(RefId);
        Player.Serialize(writer);
    }

    public void Deserialize(NetDataReader reader)
    {
        Kind = (ItemHolderKind)reader.GetByte();
        RefId = reader.GetUInt();
        Player.Deserialize(reader);
    }
}
