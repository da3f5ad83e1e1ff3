// Stand-in for the relay's wire format between a client and the relay server (the native server's own protocol is not
// in the repo; the relay-server stand-in speaks this one). Every packet starts with its kind.
using BraviLor.Api.Serialization;
using LiteNetLib.Utils;

namespace BraviLor.Relay.Client.Network;

public enum RelayPacketKind : byte
{
    /// <summary>Client → server: a message for the server mods ([VarUShort code][payload]). Server → client: a message
    /// the server mods sent this player (same layout).</summary>
    Rpc,

    /// <summary>Client → server: a client RPC for the other players ([VarUShort code][byte relay mode][payload]).
    /// Server → client: one relayed from another player ([VarUShort code][byte sender][payload]).</summary>
    Relay,

    /// <summary>Server → client: the player id this client has ([byte player]).</summary>
    Welcome,

    /// <summary>Client → server: the area this client plays in ([int area], 0 = none). Server → client: the area it is
    /// in now (same layout).</summary>
    Area,

    /// <summary>Client → server: the cells to be active ([int count][uint cell]...). Server → client: the cells now
    /// active (same layout).</summary>
    ActiveCells,

    /// <summary>Server → client: a networked entity entered this client's scope or changed.</summary>
    EntityUpdate,

    /// <summary>Server → client: a networked entity left this client's scope ([uint net id]).</summary>
    EntityRemove,

    /// <summary>Client → server: what the owner wrote into components of an entity it owns ([int entity][int count] and
    /// each component as [type name][int length][bytes]).</summary>
    Components,

    /// <summary>Client → server: an entity this client made, owned by its player ([int local id][ushort archetype][int
    /// count] and its components as for <see cref="Components"/>). Server → client: the relay took it ([int local id]
    /// [uint relay id]).</summary>
    Create,
}

public static class RelayProtocol
{
    public static NetDataWriter Packet(RelayPacketKind kind)
    {
        var writer = new NetDataWriter();
        writer.Put((byte)kind);
        return writer;
    }

    public static void PutCode(this NetDataWriter writer, ushort code) => writer.PutVarUShort(code);

    public static ushort GetCode(this NetDataReader reader) => reader.GetVarUShort();
}
