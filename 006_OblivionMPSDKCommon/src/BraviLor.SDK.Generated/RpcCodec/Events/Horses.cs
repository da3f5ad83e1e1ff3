/*
 * Describes a cell-scoped dismount event owned by its Rider subject. Serialize writes Rider and
 * then Horse, both as required entity references through RpcEntityCodec.Write, and adds no other
 * payload.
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
using OblivionMP.SDK.Common.Events;
namespace OblivionMP.SDK.Common.Events{
[BraviLor.SDK.Attributes.NetworkedEvent(BraviLor.SDK.Attributes.EventScope.Cell, BraviLor.SDK.Attributes.Policy.SubjectOwner)]
public struct HorseDismountedEvent: INetworkedEvent{
[BraviLor.SDK.Attributes.Subject]
public Character Rider{get;set;}
public Npc Horse{get;set;}
/// <summary>
/// The code is 16 plus the offset. No event here uses 17, and ItemTransferEvent picks up at 18.
/// </summary>
public RelayMessageCode Code=>(RelayMessageCode)(16+NetworkedEventManifest.Offset);
public void Serialize(NetDataWriter writer){var w=writer;var riderCfg=Rider;RpcEntityCodec.Write(w,ref riderCfg,"Rider");var horseCfg=Horse;RpcEntityCodec.Write(w,ref horseCfg,"Horse");}
}
}
