/*
 * Byte code for the kind of script event, numbered 0 to 6 from Activation to DialogueResult, with
 * no gaps.
 */
namespace BraviLor.Relay.Common.Oblivion.Rpc;

public enum ScriptEventKind : byte
{
    Activation      = 0,
    TriggerEntered  = 1,
    TriggerLeft     = 2,
    Hit             = 3,
    HitWith         = 4,
    ButtonChosen    = 5,
    DialogueResult  = 6,
}
