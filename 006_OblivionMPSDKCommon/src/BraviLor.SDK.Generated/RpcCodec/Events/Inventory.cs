/*
 * Describes a cell-scoped item transfer event that any sender may raise. Serialize writes Cause as
 * a byte and writes the other fields inline with writer.Put, without RpcEntityCodec. From, To,
 * Stack and Placement go through Put overloads for their own types, MerchantRefId as a uint, and
 * UnitValue and Price as ints.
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
[BraviLor.SDK.Attributes.NetworkedEvent(BraviLor.SDK.Attributes.EventScope.Cell, BraviLor.SDK.Attributes.Policy.Anyone)]
public struct ItemTransferEvent: INetworkedEvent{
public ItemTransferCause Cause{get;set;}
public ItemHolder From{get;set;}
public ItemHolder To{get;set;}
public ItemStackData Stack{get;set;}
public uint MerchantRefId{get;set;}
public int UnitValue{get;set;}
public int Price{get;set;}
public ItemPlacement Placement{get;set;}
public RelayMessageCode Code=>(RelayMessageCode)(18+NetworkedEventManifest.Offset);
/// <summary>
/// The wire order is Cause, From, To, Stack, MerchantRefId, UnitValue, Price, Placement. No tags or
/// lengths are written, so a reader must follow this order exactly.
/// </summary>
public void Serialize(NetDataWriter writer){writer.Put((byte)Cause);writer.Put(From);writer.Put(To);writer.Put(Stack);writer.Put(MerchantRefId);writer.Put(UnitValue);writer.Put(Price);writer.Put(Placement);}
}
}
