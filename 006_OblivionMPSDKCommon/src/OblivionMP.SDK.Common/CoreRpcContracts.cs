/*
 * Declares the core RPCs as empty static methods tagged with direction attributes. Because the
 * bodies are empty, only the names, parameter lists and attributes carry meaning. Eleven contracts
 * go from client to server and one from server to client. Each one's code appears in
 * ServerRpcManifest under its name followed by "Code".
 */
using System.Numerics;
using BraviLor.SDK.Attributes;
using BraviLor.Api.Multiplayer.ECS.Values;
using BraviLor.Api.Idents;
using BraviLor.Relay.Common.Oblivion.ECS.Values;
using BraviLor.Relay.Common.Oblivion.Rpc;
using BraviLor.Relay.Common.Oblivion.Rpc.Values;
using OblivionMP.SDK.Common.Archetypes;
namespace OblivionMP.SDK.Common;

[RpcContracts]
internal static class CoreRpcContracts
{
    [ClientToServer]
    public static void MarkCellDiscovered(FullCellId cellId) { }
    [ClientToServer]
    public static void DiscoveredCellActors(FullCellId cellId, DiscoveredCellActorsData actors) { }
    [ClientToServer]
    public static void DiscoveredCellSpawners(FullCellId cellId, DiscoveredCellSpawnersData spawners) { }
    [ClientToServer]
    public static void DiscoveredLeveledLists(DiscoveredLeveledListsData lists) { }
    [ClientToServer]
    public static void DiscoveredUnmappedActor(FullCellId cellId, uint refId) { }
    [ClientToServer]
    public static void RotateCellMasters() { }
    [ClientToServer]
    public static void NpcFollowedThroughDoor(uint refId) { }
    [ClientToServer]
    public static void NpcStayedBehind(uint refId) { }
    [ClientToServer]
    public static void NpcLeftThroughDoor(uint refId, FullCellId destination) { }
    /// <summary>
    /// NpcFoundInAnotherArea is the only server-to-client contract here, and it carries nothing but
    /// the reference id.
    /// </summary>
    [ServerToClient]
    public static void NpcFoundInAnotherArea(uint refId) { }
    /// <summary>
    /// SummonRequested carries the cell, the master's PlayerId and reference id, and the request
    /// data. SummonEnded takes only a uint requestId.
    /// </summary>
    [ClientToServer]
    public static void SummonRequested(FullCellId cellId, PlayerId masterPlayer, uint masterRefId, SummonRequestData request) { }
    [ClientToServer]
    public static void SummonEnded(uint requestId) { }
}
