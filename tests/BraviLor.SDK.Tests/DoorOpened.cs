/*
 * Defines the DoorOpened test event, its contract and a handler that records stages. Serialize and
 * the contract's TryRead must agree on the field order: area int, cell uint, door int. The
 * contract scopes the event to its cell, requires the cell master, and takes the cell straight
 * from the event. Reasons travel as strings. RecordingHandlers appends "mod:stage" to a shared
 * list, keeps the Rejected context and can cancel at one chosen stage.
 */
using BraviLor.Api.Idents;
using BraviLor.Api.Multiplayer.Protocol.Enums;
using BraviLor.SDK.Attributes;
using BraviLor.SDK.Entities;
using BraviLor.SDK.Events;
using LiteNetLib.Utils;

namespace BraviLor.SDK.Tests;

/// <summary>A cell-scoped event only the cell's master client may raise.</summary>
internal struct DoorOpened : INetworkedEvent
{
    public FullCellId Cell;
    public int Door;

    /// <summary>
    /// Must equal the contract's Code; the client test raises under (RelayMessageCode)20 directly.
    /// </summary>
    public RelayMessageCode Code => (RelayMessageCode)20;

    public void Serialize(NetDataWriter writer)
    {
        // Three 4-byte values, 12 bytes in all. For area 7, cell 3, door 42 they are read back by
        // TryRead in the same order.
        writer.Put(Cell.AreaId.Value);
        writer.Put(Cell.CellId.Value);
        writer.Put(Door);
    }
}

internal sealed class DoorOpenedContract : INetworkedEventContract<DoorOpened>
{
    public RelayMessageCode Code => (RelayMessageCode)20;

    /// <summary>
    /// init-settable so a test can switch this one contract to EventScope.Global.
    /// </summary>
    public EventScope Scope { get; init; } = EventScope.Cell;

    public Policy Policy => Policy.CellMaster;

    /// <summary>
    /// No subject entity and no area: this event is located only by its cell.
    /// </summary>
    public EntityHandle? Subject(in DoorOpened networkEvent) => null;

    public bool TryArea(in DoorOpened networkEvent, out AreaId area)
    {
        area = default;
        return false;
    }

    public bool TryCell(in DoorOpened networkEvent, out FullCellId cell)
    {
        cell = networkEvent.Cell;
        return true;
    }

    /// <summary>
    /// PlayerId.Invalid: the event names no single target player.
    /// </summary>
    public PlayerId Target(in DoorOpened networkEvent) => PlayerId.Invalid;

    /// <summary>
    /// Reads without checking length and always returns true, so the entity reader argument is
    /// never used and tests pass null for it.
    /// </summary>
    public bool TryRead(INetworkedEventEntityReader entities, NetDataReader reader, out DoorOpened networkEvent)
    {
        networkEvent = new DoorOpened
        {
            Cell = new FullCellId(new AreaId(reader.GetInt()), new CellId(reader.GetUInt())),
            Door = reader.GetInt(),
        };
        return true;
    }

    /// <summary>
    /// A reason that is not a string is written as an empty string, so ReadReason always yields a
    /// string.
    /// </summary>
    public void WriteReason(NetDataWriter writer, object reason) => writer.Put(reason as string ?? "");

    public object ReadReason(NetDataReader reader) => reader.GetString();
}

/// <summary>Notes each stage it runs in; cancels when asked to at a stage.</summary>
internal sealed class RecordingHandlers(string mod, List<string> log, params string[] after) : INetworkedEventHandlers<DoorOpened>
{
    public string Mod => mod;

    public IReadOnlyList<string> After => after;

    public Stage? CancelAt { get; init; }

    public EventContext? Rejected { get; private set; }

    /// <summary>
    /// Logs before acting. Rejected is stored before any cancel. With CancelAt left null, the
    /// lifted comparison stage == CancelAt is false at every stage, so no cancel happens.
    /// </summary>
    public void Run(Stage stage, ref DoorOpened networkEvent, EventContext context)
    {
        log.Add($"{mod}:{stage}");
        if (stage == Stage.Rejected)
            Rejected = context;
        if (stage == CancelAt)
            context.Cancel("door is barred");
    }
}
