/*
 * Describes a global docking event as a struct whose Serialize writes its fields to a LiteNetLib
 * NetDataWriter in a fixed order. The Character and Furniture entity references go first, through
 * RpcEntityCodec. SitSleepState follows as one byte, then MarkerNumber, MarkerIndex and
 * HorseEntryPoint as uints, and a reader must consume them in that same order.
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
[BraviLor.SDK.Attributes.NetworkedEvent(BraviLor.SDK.Attributes.EventScope.Global, BraviLor.SDK.Attributes.Policy.SubjectOwner)]
public struct DockEvent: INetworkedEvent{
[BraviLor.SDK.Attributes.Subject]
public OblivionMP.SDK.Common.Archetypes.Character Character{get;set;}
public global::OblivionMP.SDK.Common.Archetypes.Furniture Furniture{get;set;}
public SitSleepState SitSleepState{get;set;}
public uint MarkerNumber{get;set;}
public uint MarkerIndex{get;set;}
public uint HorseEntryPoint{get;set;}
/// <summary>
/// The wire code is 13 plus NetworkedEventManifest.Offset, read on each access; with an offset of
/// 100 the event travels as 113.
/// </summary>
public RelayMessageCode Code=>(RelayMessageCode)(13+NetworkedEventManifest.Offset);
/// <summary>
/// Entity properties are copied into locals because the codec takes them by ref, and a property
/// cannot be passed by ref. The byte cast keeps only the low eight bits of SitSleepState.
/// </summary>
public void Serialize(NetDataWriter writer){var w=writer;var characterCfg=Character;RpcEntityCodec.Write(w,ref characterCfg,"Character");var furnitureCfg=Furniture;RpcEntityCodec.Write(w,ref furnitureCfg,"Furniture");writer.Put((byte)SitSleepState);writer.Put(MarkerNumber);writer.Put(MarkerIndex);writer.Put(HorseEntryPoint);}
}
}
