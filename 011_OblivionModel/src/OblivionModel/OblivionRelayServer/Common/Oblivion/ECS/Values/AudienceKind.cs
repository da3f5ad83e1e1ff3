/*
 * Byte-sized audience scope, either World (0) or Player (1).
 */
namespace BraviLor.Relay.Common.Oblivion.ECS.Values;

public enum AudienceKind : byte
{
    World,

    Player,
}
