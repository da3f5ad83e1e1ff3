/*
 * Describes a cell-scoped health change event that any sender may raise, as its Policy.Anyone
 * attribute sets, and that names no Subject. Serialize writes the optional Attacker, then the
 * required Victim through RpcEntityCodec.Write, then Amount as a float.
 */
using LiteNetLib.Utils;
using BraviLor.Api.Multiplayer.ECS.Values;
using BraviLor.Api.Multiplayer.Protocol.Enums;
using BraviLor.Relay.Common.Oblivion.ECS.Values;
using BraviLor.Relay.Common.Oblivion.Rpc;
using BraviLor.SDK.Entities;
using BraviLor.SDK.Events;
using BraviLor.SDK.Generated;
using OblivionMP.SDK.Common.Archetypes;
using OblivionMP.SDK.Common.Archetypes.Mixins;
using OblivionMP.SDK.Common.Events;
namespace OblivionMP.SDK.Common.Events{
[BraviLor.SDK.Attributes.NetworkedEvent(BraviLor.SDK.Attributes.EventScope.Cell, BraviLor.SDK.Attributes.Policy.Anyone)]
public struct HealthChangedEvent: INetworkedEvent{
public Character? Attacker{get;set;}
public Vitals Victim{get;set;}
public float Amount{get;set;}
/// <summary>
/// The code is 15 plus the manifest offset, one above DoorTransitionEvent's 14.
/// </summary>
public RelayMessageCode Code=>(RelayMessageCode)(15+NetworkedEventManifest.Offset);
public void Serialize(NetDataWriter writer){var w=writer;var attackerCfg=Attacker;RpcEntityCodec.WriteOptional(w,ref attackerCfg,"Attacker");var victimCfg=Victim;RpcEntityCodec.Write(w,ref victimCfg,"Victim");writer.Put(Amount);}
}
}
