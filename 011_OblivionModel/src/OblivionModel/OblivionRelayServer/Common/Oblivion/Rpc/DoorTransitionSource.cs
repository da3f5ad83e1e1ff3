/*
 * Byte code for what started a door transition, Activation 0 or Script 1.
 */
namespace BraviLor.Relay.Common.Oblivion.Rpc;

public enum DoorTransitionSource : byte
{
    Activation = 0,
    Script     = 1,
}
