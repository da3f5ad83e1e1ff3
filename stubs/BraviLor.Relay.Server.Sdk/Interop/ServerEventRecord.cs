// Stand-in for BraviLor.Relay.Server.Sdk.Interop.ServerEventRecord: one thing the native server observed, handed to the
// listener registered through ServerEventsPointers.Subscribe — (context, listener,
// delegate* unmanaged<nint listener, ServerEventRecord* record, void>).
namespace BraviLor.Relay.Server.Sdk.Interop;

public struct ServerEventRecord
{
    public const byte PlayerConnected = 1;
    public const byte PlayerDisconnected = 2;
    public const byte PlayerJoinedArea = 3;
    public const byte PlayerLeftArea = 4;
    public const byte WorldCreated = 5;

    public byte Kind;

    public byte Player;

    /// <summary>The player's account id, for connect and disconnect.</summary>
    public Guid Account;

    /// <summary>The LiteNetLib disconnect reason, for disconnect.</summary>
    public byte Reason;

    public int Area;

    /// <summary>The entity concerned: the player's entity, or the world's.</summary>
    public int Entity;
}
