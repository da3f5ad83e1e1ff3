/*
 * Nine single-bit character states packed into a ushort, so any of them can be combined with
 * bitwise OR.
 */
using System;
namespace BraviLor.Relay.Common.Oblivion.ECS.Values;

[Flags]
public enum CharacterStateFlags : ushort
{
    None                = 0,
    IsRunning           = 1 << 0,
    IsSneaking          = 1 << 1,
    IsSwimming          = 1 << 2,
    IsJumping           = 1 << 3,
    IsBlocking          = 1 << 4,
    IsStaggered         = 1 << 5,
    IsFalling           = 1 << 6,
    IsDodging           = 1 << 7,
    /// <summary>
    /// Bit 8 equals 256, which a byte cannot hold, so the ushort backing type is needed.
    /// </summary>
    HasTorchEquipped    = 1 << 8,
}
