/*
 * Declares five client-to-clients gameplay RPCs as empty static methods. They carry entity
 * NetworkIds, Vector3 directions and positions, and counters such as actionIndex and castIndex.
 * ServerRpcManifest gives them codes 13 to 17.
 */
using System.Numerics;
using BraviLor.SDK.Attributes;
using BraviLor.Api.Multiplayer.ECS.Values;
using BraviLor.Relay.Common.Oblivion.ECS.Values;
namespace OblivionMP.SDK.Common;

// Client-to-client. Server relays to all clients. Server does not read payload.
[RpcContracts]
internal static class GameplayRpcContracts
{
    [ClientToClients]
    public static void MeleeHit(NetworkId attacker, NetworkId struck, bool isPowerAttack, float critDamageMultiplier, uint actionIndex) { }

    [ClientToClients]
    public static void CharacterDied(NetworkId character) { }

    [ClientToClients]
    public static void BowRelease(NetworkId shooter, Vector3 direction, Vector3 spawnPosition, float drawDuration, bool isSwimming, uint actionIndex) { }

    [ClientToClients]
    public static void ProjectileAimUpdate(NetworkId caster, Vector3 aimDirection, Vector3 spawnPosition, uint castIndex) { }

    /// <summary>
    /// GroupTimeSkip is the only one that passes RelayMode.GlobalOthers. The other four use the
    /// attribute's default mode.
    /// </summary>
    [ClientToClients(RelayMode.GlobalOthers)]
    public static void GroupTimeSkip(float gameHour, float gameDaysPassed, float timeScale) { }
}
