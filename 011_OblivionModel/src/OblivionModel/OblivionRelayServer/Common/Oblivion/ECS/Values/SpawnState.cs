/*
 * Byte-sized spawn state, Unspawned 0 or Spawned 1, hidden from editor browsing.
 */
using System.ComponentModel;
namespace BraviLor.Relay.Common.Oblivion.ECS.Values;

[EditorBrowsable(EditorBrowsableState.Never)]
public enum SpawnState : byte
{
    Unspawned = 0,
    Spawned   = 1,
}
