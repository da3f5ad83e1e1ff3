/*
 * Byte-sized way of consuming an item, Drink 0 or Eat 1.
 */
namespace BraviLor.Relay.Common.Oblivion.ECS.Values;

public enum ConsumeKind : byte
{
    Drink = 0,
    Eat   = 1,
}
