/*
 * Declares RPC signatures only: every method body is empty, so calling one here does nothing. The
 * RpcContracts attribute marks the class, and a direction attribute marks each method. Only
 * NpcFoundInAnotherArea is ServerToClient; the other fifteen are ClientToServer. ServerRpcManifest
 * gives each of these sixteen names a code from 150 to 165, in alphabetical order of the name.
 */
using System.Diagnostics.CodeAnalysis;
using BraviLor.Api.Idents;
using BraviLor.Api.Multiplayer;
using BraviLor.Relay.Common.Oblivion;
using BraviLor.Relay.Common.Oblivion.Rpc;
using BraviLor.Relay.Common.Oblivion.Rpc.Values;
using BraviLor.SDK.Attributes;

namespace OblivionMp.Sdk.Common;

[SuppressMessage("ReSharper", "InconsistentNaming")]
[RpcContracts]
internal static class CoreRpcContracts
{
    [ClientToServerAttribute]
    public static void RequestWeatherChange(
        AreaId areaId,
        FormId weatherFormId,
        float transitionRatio
    ) { }

    /// <summary>
    /// The game hour, days passed and time scale travel together, so one call carries the whole
    /// time state for the area.
    /// </summary>
    [ClientToServerAttribute]
    public static void RequestTimeChange(
        AreaId areaId,
        float gameHour,
        float gameDaysPassed,
        float timeScale
    ) { }

    [ClientToServerAttribute]
    public static void MarkCellDiscovered(FullCellId cellId) { }

    [ClientToServerAttribute]
    public static void DiscoveredCellActors(FullCellId cellId, DiscoveredCellActorsData actors) { }

    [ClientToServerAttribute]
    public static void DiscoveredCellSpawners(FullCellId cellId, DiscoveredCellSpawnersData spawners) { }

    [ClientToServerAttribute]
    public static void DiscoveredLeveledLists(DiscoveredLeveledListsData lists) { }

    [ClientToServerAttribute]
    public static void DiscoveredUnmappedActor(FullCellId cellId, uint refId) { }

    [ClientToServerAttribute]
    public static void RotateCellMasters() { }

    [ClientToServerAttribute]
    public static void NpcFollowedThroughDoor(uint refId) { }

    [ClientToServerAttribute]
    public static void NpcStayedBehind(uint refId) { }

    [ClientToServerAttribute]
    public static void NpcLeftThroughDoor(uint refId, FullCellId destination) { }

    /// <summary>
    /// The only server-to-client entry; its manifest code is 157.
    /// </summary>
    [ServerToClientAttribute]
    public static void NpcFoundInAnotherArea(uint refId) { }

    /// <summary>
    /// Victim and source are each given as a player id plus a ref id.
    /// </summary>
    [ClientToServerAttribute]
    public static void HealthChanged(PlayerId victimPlayer, uint victimRefId, PlayerId sourcePlayer, uint sourceRefId, float amount) { }

    /// <summary>
    /// The master is named by player id and ref id; the request details travel in
    /// SummonRequestData.
    /// </summary>
    [ClientToServerAttribute]
    public static void SummonRequested(FullCellId cellId, PlayerId masterPlayer, uint masterRefId, SummonRequestData request) { }

    [ClientToServerAttribute]
    public static void SummonEnded(uint requestId) { }

    [ClientToServerAttribute]
    public static void RequestItemTransfer(ItemTransfer transfer) { }
}
