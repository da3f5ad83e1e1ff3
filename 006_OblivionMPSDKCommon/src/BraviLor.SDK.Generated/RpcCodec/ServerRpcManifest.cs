/*
 * Lists RelayMessageCode constants for the RPCs declared in CoreRpcContracts and
 * GameplayRpcContracts, under the Id "OblivionMP.SDK.Common". The twelve core codes run from 13 to
 * 24 in alphabetical order of name, which matches TotalEventCount. The five client-to-clients
 * codes reuse 13 to 17, which matches TotalClientEventCount. Offset and ClientOffset are settable
 * statics kept apart from these constants, so the constants stay at their base values.
 */
using BraviLor.Api.Multiplayer.ECS.Values;
using BraviLor.Api.Multiplayer.Protocol.Enums;
namespace OblivionMP.SDK.Common{
/// <summary>
/// The two sets overlap in number: DiscoveredCellActorsCode and BowReleaseCode are both 13, so a
/// code alone does not tell which set it belongs to.
/// </summary>
[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
public static class ServerRpcManifest { public const string Id="OblivionMP.SDK.Common";public const ushort TotalEventCount=12;public const ushort TotalClientEventCount=5; public static ushort Offset{get;set;} public static ushort ClientOffset{get;set;} public const RelayMessageCode DiscoveredCellActorsCode=(RelayMessageCode)13;
public const RelayMessageCode DiscoveredCellSpawnersCode=(RelayMessageCode)14;
public const RelayMessageCode DiscoveredLeveledListsCode=(RelayMessageCode)15;
public const RelayMessageCode DiscoveredUnmappedActorCode=(RelayMessageCode)16;
public const RelayMessageCode MarkCellDiscoveredCode=(RelayMessageCode)17;
public const RelayMessageCode NpcFollowedThroughDoorCode=(RelayMessageCode)18;
public const RelayMessageCode NpcFoundInAnotherAreaCode=(RelayMessageCode)19;
public const RelayMessageCode NpcLeftThroughDoorCode=(RelayMessageCode)20;
public const RelayMessageCode NpcStayedBehindCode=(RelayMessageCode)21;
public const RelayMessageCode RotateCellMastersCode=(RelayMessageCode)22;
public const RelayMessageCode SummonEndedCode=(RelayMessageCode)23;
/// <summary>
/// The client codes are also in alphabetical order: BowRelease 13, CharacterDied 14, GroupTimeSkip
/// 15, MeleeHit 16, ProjectileAimUpdate 17.
/// </summary>
public const RelayMessageCode SummonRequestedCode=(RelayMessageCode)24;public const RelayMessageCode BowReleaseCode=(RelayMessageCode)13; public const RelayMessageCode CharacterDiedCode=(RelayMessageCode)14; public const RelayMessageCode GroupTimeSkipCode=(RelayMessageCode)15; public const RelayMessageCode MeleeHitCode=(RelayMessageCode)16; public const RelayMessageCode ProjectileAimUpdateCode=(RelayMessageCode)17;}
}
