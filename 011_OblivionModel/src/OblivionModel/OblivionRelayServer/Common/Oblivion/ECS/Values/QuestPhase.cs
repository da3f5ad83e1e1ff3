/*
 * Byte-sized quest phase numbered 0 to 2: Active, Completed, Failed.
 */
namespace BraviLor.Relay.Common.Oblivion.ECS.Values;

public enum QuestPhase : byte
{
    Active,
    Completed,
    Failed
}
