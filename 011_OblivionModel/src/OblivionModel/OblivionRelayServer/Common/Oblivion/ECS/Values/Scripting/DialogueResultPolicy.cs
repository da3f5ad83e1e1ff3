/*
 * Byte policy for dialogue results: Run 0, or Block on bit 0 with value 1.
 */
namespace BraviLor.Relay.Common.Oblivion.ECS.Values.Scripting;

public enum DialogueResultPolicy : byte
{
    Run   = 0,
    Block = 1 << 0,
}
