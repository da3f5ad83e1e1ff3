// Stand-in for BraviLor.Api.Multiplayer.ECS.Systems.ReceiveSystem: the first thing of each ECS tick. It applies the
// entity packets the relay connection received, then runs what was scheduled for the ECS thread.
using BraviLor.Api.Multiplayer.ECS.Managers;
using BraviLor.Relay.Client;
using Friflo.Engine.ECS.Systems;
using Microsoft.Extensions.Logging;

namespace BraviLor.Api.Multiplayer.ECS.Systems;

using Network = BraviLor.Relay.Client.Network;

public sealed class ReceiveSystem(HotSwappableRelayClient relay, ILogger logger) : BaseSystem
{
    public PendingActionScheduler<CommandBufferSynced> Scheduler { get; } = new();

    /// <summary>Applies one entity packet; set by the part of the relay client that knows the entity wire format.</summary>
    public Action<Network.RelayPacketKind, byte[]>? ApplyEntityPacket { get; set; }

    protected override void OnUpdateGroup()
    {
        if (relay.Current is { } connection)
        {
            while (connection.EntityPackets.TryDequeue(out var packet))
            {
                if (ApplyEntityPacket == null)
                    logger.LogDebug("An entity packet ({Kind}) arrived and nothing applies it", packet.Kind);
                else
                    ApplyEntityPacket(packet.Kind, packet.Payload);
            }
        }
        Scheduler.Run(default);
    }
}
