/*
 * Byte-sized bit flags for an AI intent, with AlwaysRun on bit 0 and None meaning no flag.
 */
using System;
namespace BraviLor.Relay.Common.Oblivion.ECS.Values;
[Flags]
public enum AiIntentFlags : byte
{
    None      = 0,
    AlwaysRun = 1 << 0,
}
