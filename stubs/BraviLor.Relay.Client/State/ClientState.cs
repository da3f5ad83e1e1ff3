// Stand-in for BraviLor.Relay.Client.State.ClientState: what the relay has told this client: its player, the area it is
// in and the cells active around it. The relay connection sets it; mods read it and hear when it changes.
using BraviLor.Api.Idents;

namespace BraviLor.Relay.Client.State;

public sealed class ClientState
{
    private readonly object _gate = new();
    private CellId[] _activeCells = [];

    public PlayerId? LocalPlayerId { get; private set; }

    public AreaId? CurrentAreaId { get; private set; }

    public bool IsConnected => LocalPlayerId.HasValue;

    public IReadOnlyCollection<CellId> ActiveCells
    {
        get
        {
            lock (_gate)
                return _activeCells;
        }
    }

    public event Action<PlayerId>? OnConnected;

    public event Action? OnDisconnected;

    public event Action<AreaId>? OnJoinedArea;

    public event Action<AreaId>? OnLeftArea;

    /// <summary>A cell that became active around the local player.</summary>
    public event Action<FullCellId>? OnActivatedCell;

    public void SetConnected(PlayerId player)
    {
        LocalPlayerId = player;
        OnConnected?.Invoke(player);
    }

    /// <summary>The connection ended: the area is left and no cell is active any more.</summary>
    public void SetDisconnected()
    {
        if (CurrentAreaId.HasValue)
            LeaveArea();
        LocalPlayerId = null;
        OnDisconnected?.Invoke();
    }

    public void JoinArea(AreaId area)
    {
        if (CurrentAreaId == area)
            return;
        if (CurrentAreaId.HasValue)
            LeaveArea();
        CurrentAreaId = area;
        OnJoinedArea?.Invoke(area);
    }

    public void LeaveArea()
    {
        if (CurrentAreaId is not { } area)
            return;
        lock (_gate)
            _activeCells = [];
        CurrentAreaId = null;
        OnLeftArea?.Invoke(area);
    }

    /// <summary>The relay confirmed the active cells; each cell that was not active before is announced.</summary>
    public void SetActiveCells(IReadOnlyCollection<CellId> cells)
    {
        CellId[] added;
        lock (_gate)
        {
            added = cells.Except(_activeCells).ToArray();
            _activeCells = cells.ToArray();
        }
        if (CurrentAreaId is not { } area)
            return;
        foreach (var cell in added)
            OnActivatedCell?.Invoke(new FullCellId(area, cell));
    }
}
