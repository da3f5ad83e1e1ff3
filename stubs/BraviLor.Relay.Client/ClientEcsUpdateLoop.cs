// Stand-in for BraviLor.Relay.Client.ClientEcsUpdateLoop: the client's ECS loop, ticked by the game each frame. A tick
// polls the relay connection, runs the receive system, updates the world's systems, then sends what was scheduled.
using BraviLor.Api.ECS.Worlds;
using BraviLor.Api.Multiplayer.Client;
using BraviLor.Api.Multiplayer.ECS.Systems;
using Friflo.Engine.ECS.Systems;

namespace BraviLor.Relay.Client;

public sealed class ClientEcsUpdateLoop(Store world, HotSwappableRelayClient relay, ReceiveSystem receive)
{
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
}
