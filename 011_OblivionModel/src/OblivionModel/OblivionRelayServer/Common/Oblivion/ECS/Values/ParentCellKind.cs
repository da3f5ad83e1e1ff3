/*
 * Byte-sized parent cell kind: Unknown 0, Interior 1, Exterior 2.
 */
namespace BraviLor.Relay.Common.Oblivion.ECS.Values;

public enum ParentCellKind : byte
{
    Unknown  = 0,
    Interior = 1,
    Exterior = 2,
}
