// Stand-in for BraviLor.Relay.Client.ClientEcsUpdateLoop: the client's ECS loop, ticked by the game each frame. A tick
// polls the relay connection, runs the receive system, updates the world's systems, sends what changed in the
// ownership-based components of the entities this client owns and of its player entity (its word) and, once, each
// entity it made, then what was scheduled.
using System.Reflection;
using BraviLor.Api.ECS.Worlds;
using BraviLor.Api.Mapping.Tags;
using BraviLor.Api.Multiplayer.Client;
using BraviLor.Api.Multiplayer.ECS.Components;
using BraviLor.Api.Multiplayer.ECS.Systems;
using BraviLor.Relay.Client.Network;
using BraviLor.Relay.Client.State;
using Friflo.Engine.ECS;
using Friflo.Engine.ECS.Systems;
using LiteNetLib.Utils;

namespace BraviLor.Relay.Client;

public sealed class ClientEcsUpdateLoop(Store world, HotSwappableRelayClient relay, ReceiveSystem receive, ClientState state,
    ClientNetworkedEntityState entities, ClientOwnershipManager ownership)
{
    private readonly HashSet<int> _announced = new();

    private static readonly MethodInfo TakeMethod = typeof(ClientEcsUpdateLoop).GetMethod(nameof(TakeChanged), BindingFlags.NonPublic | BindingFlags.Static)!;

    private float _time;

    public bool IsRunning { get; private set; }

    public long Ticks { get; private set; }

    public void Start() => IsRunning = true;

    public void Stop() => IsRunning = false;

    public void Tick(float deltaTime)
    {
        if (!IsRunning)
            return;
        if (world.Thread != null && world.Thread != Thread.CurrentThread)
            throw new InvalidOperationException("The ECS loop is ticked off the world's thread.");
        _time += deltaTime;
        var tick = new UpdateTick(deltaTime, _time);
        relay.Current?.Poll();
        receive.Update(tick);
        world.SystemRoot.Update(tick);
        SendOwnedChanges();
        relay.Scheduler.Run(default(RelaySendTick));
        Ticks++;
    }

    /// <summary>Waits for a task on the ECS thread, polling the relay meanwhile (its answer may be what the task awaits).</summary>
    public T Wait<T>(Task<T> task)
    {
        while (!task.IsCompleted)
        {
            relay.Current?.Poll();
            Thread.Sleep(1);
        }
        return task.GetAwaiter().GetResult();
    }

    private void SendOwnedChanges()
    {
        if (state.LocalPlayerId is null || relay.Current is not { IsConnected: true } connection)
            return;
        var store = world.Entities;
        foreach (var entity in world.Query<MetadataComponent>().Entities)
        {
            var metadata = entity.GetComponent<MetadataComponent>();
            if (!ownership.SpeaksFor(entity) || !_announced.Add(entity.Id) && entities.IsUnannounced(entity))
                continue;
            // One this client made goes to the relay whole, once; afterwards, as any it owns, what changed.
            var create = entities.IsUnannounced(entity);
            var changed = new List<(string Type, byte[] Bytes)>();
            foreach (var type in store.ComponentTypesOf(entity.Id).Where(t => create ? typeof(INetworkedComponent).IsAssignableFrom(t) : typeof(IOwnershipBased).IsAssignableFrom(t)))
            {
                if (TakeMethod.MakeGenericMethod(type).Invoke(null, [entity, create]) is byte[] bytes)
                    changed.Add((type.FullName!, bytes));
            }
            if (changed.Count == 0 && !create)
                continue;
            var packet = RelayProtocol.Packet(create ? RelayPacketKind.Create : RelayPacketKind.Components);
            packet.Put(create ? entity.Id : (int)metadata.NetId.Value);
            if (create)
                packet.Put(metadata.Archetype.Value);
            packet.Put(changed.Count);
            foreach (var (type, bytes) in changed)
            {
                packet.Put(type);
                packet.Put(bytes.Length);
                packet.Put(bytes);
            }
            connection.Send(packet, LiteNetLib.DeliveryMethod.ReliableOrdered);
        }
    }

    /// <summary>A component's bytes (what it writes of itself, or its memory) when it changed since it was last taken, or
    /// in any case when all are asked for (its dirty marks are cleared); else null.</summary>
    private static byte[]? TakeChanged<T>(Entity entity, bool all) where T : struct, IComponent
    {
        object component = entity.GetComponent<T>();
        if (!all && typeof(T).GetProperty("IsDirty")?.GetValue(component) is not true)
            return null;
        var writer = new NetDataWriter();
        if (component is INetSerializable serializable)
            serializable.Serialize(writer);
        typeof(T).GetMethod("ClearDirty", Type.EmptyTypes)?.Invoke(component, null);
        entity.Set((T)component);
        if (component is INetSerializable)
            return writer.CopyData();
        // A plain one goes as its memory, as the relay sends it.
        var value = (T)component;
        return System.Runtime.InteropServices.MemoryMarshal.AsBytes(new ReadOnlySpan<T>(ref value)).ToArray();
    }
}
