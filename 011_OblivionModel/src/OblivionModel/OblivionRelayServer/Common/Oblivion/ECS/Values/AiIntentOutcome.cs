/*
 * Byte-sized outcome of an AI intent: None, Completed or Failed, numbered 0 to 2.
 */
namespace BraviLor.Relay.Common.Oblivion.ECS.Values;

public enum AiIntentOutcome : byte
{
    None,
    Completed,
    Failed,
}
