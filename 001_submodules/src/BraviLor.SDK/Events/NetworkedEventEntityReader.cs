/*
 * Adapts RpcEntities to INetworkedEventEntityReader by forwarding each read together with the
 * event and member names. The optional variant yields a nullable shape.
 */
using BraviLor.SDK.Entities;
using BraviLor.SDK.Archetypes;
using LiteNetLib.Utils;

namespace BraviLor.SDK.Events;

internal sealed class NetworkedEventEntityReader : INetworkedEventEntityReader
{
    private readonly RpcEntities _entities;

    public NetworkedEventEntityReader(RpcEntities entities)
    {
        _entities = entities;
    }

    public bool TryRead<T>(NetDataReader reader, out T shape, string networkEvent, string member)
        where T : struct, IArchetypeQueryable =>
        _entities.TryRead(reader, out shape, networkEvent, member);

    public bool TryReadOptional<T>(NetDataReader reader, out T? shape, string networkEvent, string member)
        where T : struct, IArchetypeQueryable =>
        _entities.TryReadOptional(reader, out shape, networkEvent, member);
}
