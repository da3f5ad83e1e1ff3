/*
 * Setting enums for event attributes: scope, permission policy, delivery guarantee and relay
 * target; RelayMode is stored as a byte.
 */
namespace BraviLor.SDK.Attributes;

public enum EventScope { Server, Global, Single, Area, Cell }
public enum Policy { Anyone, SubjectOwner, CellMaster, AreaMaster, ServerAuthoritative }
public enum Delivery { Reliable, Unreliable }
public enum RelayMode : byte { AreaOfInterestOthers, AreaOfInterestAll, GlobalOthers, GlobalAll }
