using BraviLor.Relay.Client;

namespace OblivionMpCSharpMod.ECS.Managers;

/// <summary>
/// When the game's level stops playing, this client cannot simulate the cells it is master of any more: it asks the
/// server to hand them to other players (RotateCellMasters).
/// </summary>
internal sealed class CellMasterRotationService(OblivionMpEventBus eventBus, RpcHandlers rpc, HotSwappableRelayClient relay)
{
    private bool _registered;

    public void Register()
    {
        if (_registered)
            return;
        _registered = true;
        eventBus.EndPlayGameplayLevel += () => relay.Scheduler.Schedule(static (_, handlers) => handlers.SendRotateCellMasters(), rpc);
    }
}
