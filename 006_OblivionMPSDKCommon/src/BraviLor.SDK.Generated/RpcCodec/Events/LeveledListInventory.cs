/*
 * Describes a cell-scoped event, open to any sender, that reports a new LinkedPathPoints state for
 * the reference RefId, with LinkedPathPointsChangeReject as its reject type. Serialize writes
 * RefId as a uint and then State as one byte.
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
[BraviLor.SDK.Attributes.NetworkedEvent(BraviLor.SDK.Attributes.EventScope.Cell, BraviLor.SDK.Attributes.Policy.Anyone, Reject=typeof(LinkedPathPointsChangeReject))]
public struct LinkedPathPointsChangeEvent: INetworkedEvent{
public uint RefId{get;set;}
public LinkedPathPoints State{get;set;}
/// <summary>
/// The code is 19 plus the manifest offset.
/// </summary>
public RelayMessageCode Code=>(RelayMessageCode)(19+NetworkedEventManifest.Offset);
public void Serialize(NetDataWriter writer){writer.Put(RefId);writer.Put((byte)State);}
}
}
