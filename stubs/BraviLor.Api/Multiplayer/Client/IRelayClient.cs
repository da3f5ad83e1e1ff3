// Stand-in for BraviLor.Api.Multiplayer.Client.IRelayClient: the client's relay connection as mods see it: the RPC
// client, the cells it asked to be active in, and a scheduler whose actions run on the thread that sends.
using BraviLor.Api.Idents;
using BraviLor.Api.Multiplayer.ECS.Managers;

namespace BraviLor.Api.Multiplayer.Client;

/// <summary>The moment the relay client sends what was scheduled.</summary>
public readonly struct RelaySendTick;

public interface IRelayClient : IRpcClient
{
    /// <summary>The active cells asked for and not yet confirmed, or null.</summary>
    IReadOnlyList<CellId>? RequestedActiveCells { get; }

    PendingActionScheduler<RelaySendTick> Scheduler { get; }

    void RequestSetActiveCells(CellId[] cells);
}
