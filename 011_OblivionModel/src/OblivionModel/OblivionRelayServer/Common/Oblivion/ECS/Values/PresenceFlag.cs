/*
 * Byte codes for presence flags, Disabled 0 and Destroyed 1.
 */
namespace BraviLor.Relay.Common.Oblivion.ECS.Values;

public enum PresenceFlag : byte
{
    Disabled                    = 0,
    Destroyed                   = 1,
}
