// Stand-in for BraviLor.Api.Multiplayer.Protocol.Enums.RelayMessageCode: the wire code a relay message starts with.
namespace BraviLor.Api.Multiplayer.Protocol.Enums;

public enum RelayMessageCode : ushort
{
    // The OblivionMP server RPCs, by the codes of OblivionMP.SDK.Common's ServerRpcManifest (before its offset).
    DiscoveredCellActors = 13,
    DiscoveredCellSpawners = 14,
    DiscoveredLeveledLists = 15,
    DiscoveredUnmappedActor = 16,
    MarkCellDiscovered = 17,
    NpcFollowedThroughDoor = 18,
    NpcFoundInAnotherArea = 19,
    NpcLeftThroughDoor = 20,
    NpcStayedBehind = 21,
    RotateCellMasters = 22,
    SummonEnded = 23,
    SummonRequested = 24,
}
