/*
 * Each frame during a gameplay level, finds the owned main character and records its cell kind and
 * coordinates. It then asks the relay to make the surrounding cells active: the 3×3 exterior block
 * around the character or the single interior cell. The request is sent only when that set differs
 * from the client's current active cells. While a request is outstanding the update does nothing
 * and ChangingCells reports true. Other code reads the recorded cell through
 * TryGetLocalPlayerCharacterCellId and IsInActiveCell.
 */
using Friflo.Engine.ECS;
using Friflo.Engine.ECS.Systems;
using BraviLor.Api;
using BraviLor.Api.Multiplayer.Client;
using BraviLor.Api.Multiplayer.ECS.Components;
using BraviLor.Api.Idents;
using BraviLor.Relay.Common.Oblivion;
using BraviLor.Relay.Common.Oblivion.ECS.Components;
using BraviLor.Relay.Common.Oblivion.ECS.Values;
using BraviLor.Relay.Client.State;
using Microsoft.Extensions.Logging;
using System;
using System.Linq;

namespace OblivionMpCSharpMod.ECS.Systems;

/// <summary>
/// Tracks the local-owned main character cell and subscribes BraviLor to that active cell set.
/// </summary>
internal class LocalPlayerCellTrackingSystem(
    OblivionMpEventBus eventBus,
    ClientOwnershipManager clientOwnershipManager,
    IRelayClient relayClient,
    ClientState state,
    ILogger logger)
    : QuerySystem<MetadataComponent, ParentCellComponent, MainCharacterComponent>
{
    /// <summary>
    /// Every interior maps to this one ID, so the tracking records only whether the character is
    /// inside, not which interior.
    /// </summary>
    readonly CellId _interiorCellId = OblivionCellIds.Interior;
    ParentCellKind _localKind;
    int _localX;
    int _localY;

    /// <summary>
    /// Reused arrays, rewritten in place each time a new cell set is built.
    /// </summary>
    readonly CellId[] _newExteriorActiveCells = new CellId[9];
    readonly CellId[] _newInteriorActiveCell = new CellId[1];

    public bool TryGetLocalPlayerCharacterCellId(out CellId cellId)
    {
        switch (_localKind)
        {
            case ParentCellKind.Exterior:
                cellId = OblivionCellIds.Exterior(_localX, _localY);
                return true;
            case ParentCellKind.Interior:
                cellId = _interiorCellId;
                return true;
            case ParentCellKind.Unknown:
                cellId = default;
                return false;
            default:
                throw new ArgumentOutOfRangeException(nameof(_localKind), _localKind, "Unhandled parent cell kind.");
        }
    }

    /// <summary>
    /// True outside gameplay, while an active-cell request is pending, or when the last update
    /// found no owned main character.
    /// </summary>
    public bool ChangingCells => !eventBus.IsGameplayLevel || relayClient.RequestedActiveCells is not null || !HasMainCharacter;

    public bool HasMainCharacter { get; private set; }


    protected override void OnUpdate()
    {
        // Returning here also leaves HasMainCharacter and the recorded cell at their previous
        // values.
        if (!eventBus.IsGameplayLevel || relayClient.RequestedActiveCells is not null)
            return;

        int mainCharacterCount = 0;
        // The kind is reset before the query, so if no owned main character is found the cell
        // lookups fail; the X and Y fields keep their old values.
        _localKind = ParentCellKind.Unknown;
        Query.ForEachEntity((ref meta, ref parentCell, ref _, entity) =>
        {
            if (!clientOwnershipManager.OwnsEntity(meta))
                return;

            mainCharacterCount++;
            // If several owned main characters exist, the last one visited wins.
            _localKind = parentCell.Kind;
            _localX = parentCell.X;
            _localY = parentCell.Y;
        });

        HasMainCharacter = mainCharacterCount > 0;

        if (mainCharacterCount <= 0)
            return;

        if (mainCharacterCount > 1)
            logger.LogError($"Found {mainCharacterCount} main character entities, expected one.");

        var prevCells = state.ActiveCells;
        CellId[] newCells;

        switch (_localKind)
        {
            case ParentCellKind.Exterior:
                // Row-major fill: a character at (5, -2) yields x 4..6 for each y from -3 to -1.
                for (int dy = 0; dy < 3; dy++)
                {
                    for (int dx = 0; dx < 3; dx++)
                        _newExteriorActiveCells[dy * 3 + dx] = OblivionCellIds.Exterior(_localX + dx - 1, _localY + dy - 1);
                }
                newCells = _newExteriorActiveCells;
                break;
            case ParentCellKind.Interior:
                _newInteriorActiveCell[0] = _interiorCellId;
                newCells = _newInteriorActiveCell;
                break;
            // A character whose cell kind is unknown causes no request.
            case ParentCellKind.Unknown:
                return;
            default:
                throw new ArgumentOutOfRangeException(nameof(_localKind), _localKind, "Unhandled parent cell kind.");
        }

        // Only count and membership are compared, so the same cells in another order are not a
        // change.
        var cellsChanged = prevCells.Count != newCells.Length;
        for (int i = 0; !cellsChanged && i < newCells.Length; i++)
            cellsChanged = !prevCells.Contains(newCells[i]);

        if (cellsChanged)
            relayClient.RequestSetActiveCells(newCells);
    }

    /// <summary>
    /// Interior positions match whenever the character is inside, since all interiors share one ID.
    /// </summary>
    public bool IsInActiveCell(ParentCellKind kind, int x, int y) => kind switch
    {
        ParentCellKind.Exterior => _localKind == ParentCellKind.Exterior && IsCellActive(x, y),
        ParentCellKind.Interior => _localKind == ParentCellKind.Interior,
        ParentCellKind.Unknown => false,
        _ => throw new ArgumentOutOfRangeException(nameof(kind), kind, "Unhandled parent cell kind."),
    };

    /// <summary>
    /// Both axes must be within one cell: with the character at (5, -2), (6, -3) is active and (7,
    /// -2) is not.
    /// </summary>
    bool IsCellActive(int x, int y) => Math.Abs(x - _localX) <= 1 && Math.Abs(y - _localY) <= 1;
}
