/*
 * Describes a cell-scoped door transition event whose subject is an optional Actor, with
 * DoorTransitionReject named as its reject type. Serialize writes the Actor, then RefId as a uint,
 * then Transition and Source as one byte each.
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
[BraviLor.SDK.Attributes.NetworkedEvent(BraviLor.SDK.Attributes.EventScope.Cell, BraviLor.SDK.Attributes.Policy.SubjectOwner, Reject=typeof(DoorTransitionReject))]
public struct DoorTransitionEvent: INetworkedEvent{
[BraviLor.SDK.Attributes.Subject]
public MainCharacter? Actor{get;set;}
public uint RefId{get;set;}
public DoorTransition Transition{get;set;}
public DoorTransitionSource Source{get;set;}
public RelayMessageCode Code=>(RelayMessageCode)(14+NetworkedEventManifest.Offset);
/// <summary>
/// Actor is nullable, so it goes through WriteOptional instead of Write, which lets a transition be
/// sent with no actor.
/// </summary>
public void Serialize(NetDataWriter writer){var w=writer;var actorCfg=Actor;RpcEntityCodec.WriteOptional(w,ref actorCfg,"Actor");writer.Put(RefId);writer.Put((byte)Transition);writer.Put((byte)Source);}
}
}
