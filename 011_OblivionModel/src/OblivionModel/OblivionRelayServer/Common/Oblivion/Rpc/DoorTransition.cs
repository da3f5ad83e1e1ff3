/*
 * Byte-sized door transition, Open 0 or Close 1.
 */
namespace BraviLor.Relay.Common.Oblivion.Rpc;

public enum DoorTransition : byte
{
    Open  = 0,
    Close = 1,
}
