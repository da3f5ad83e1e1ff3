// Stand-in for BraviLor.Api.Multiplayer.RPC's RPC bases: RpcBase holds what the container hands every RPC class (the
// relay client, the serializer, the ECS scheduler); a ClientRpcHandler takes a range of client RPC codes from the
// client offset provider, registers its message handler when its scope starts and removes it when disposed, and runs
// what it receives on the game thread.
using BraviLor.Api.DI;
using BraviLor.Api.Multiplayer.Client;
using BraviLor.Api.Multiplayer.ECS.Managers;
using BraviLor.Api.Multiplayer.Serialization;

namespace BraviLor.Api.Multiplayer.RPC;

public abstract class RpcBase
{
    public IRpcClient RelayClient { get; set; } = null!;

    public IRelaySerializer Serializer { get; set; } = null!;

    public PendingActionScheduler<CommandBufferSynced> Scheduler { get; set; } = null!;
}

public abstract class ClientRpcHandler : RpcBase, IHostedService, IDisposable
{
    private bool _initialized;
    private bool _started;

    /// <summary>The code of this class's first RPC.</summary>
    public ushort Offset { get; private set; }

    protected abstract byte EventsCount { get; }

    public void Initialize(RpcOffsetProvider offsets)
    {
        if (_initialized)
            throw new InvalidOperationException($"{GetType().Name} already has its codes");
        Offset = offsets.GetNextOffset(EventsCount);
        _initialized = true;
    }

    public virtual void OnScopeStart()
    {
        if (_started)
            return;
        _started = true;
        InitRpc();
    }

    public virtual void Dispose()
    {
        if (!_started)
            return;
        _started = false;
        DeInitRpc();
    }

    protected abstract void InitRpc();

    protected abstract void DeInitRpc();

    /// <summary>Runs an action on the game (ECS) thread, after the next command buffer sync.</summary>
    protected void RunOnGameThread(Action action) => Scheduler.Schedule(static (_, run) => run(), action);
}
