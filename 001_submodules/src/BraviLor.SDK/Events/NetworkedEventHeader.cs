/*
 * Prefix of each networked event message: one kind byte, then the origin player id. TryRead reads
 * the fields in the same order that Write puts them.
 */
using BraviLor.Api.Idents;
using LiteNetLib.Utils;

namespace BraviLor.SDK.Events;

internal readonly struct NetworkedEventHeader
{
    private const byte AcceptedKind = 0;
    private const byte RefusedKind = 1;

    public NetworkedEventHeader(bool refused, PlayerId origin)
    {
        Refused = refused;
        Origin = origin;
    }

    public bool Refused { get; }

    public PlayerId Origin { get; }

    public void Write(NetDataWriter writer)
    {
        writer.Put(Refused ? RefusedKind : AcceptedKind);
        writer.Put(Origin);
    }

    public static bool TryRead(NetDataReader reader, out NetworkedEventHeader header)
    {
        header = default;

        // The header must have at least two bytes available; otherwise TryRead returns false with
        // a default header.
        if (reader.AvailableBytes < 2)
            return false;

        // Any kind byte other than RefusedKind is read as accepted.
        bool refused = reader.GetByte() == RefusedKind;
        PlayerId origin = reader.Get<PlayerId>();
        header = new NetworkedEventHeader(refused, origin);
        return true;
    }
}
