// Stand-in for BraviLor.Api.Multiplayer.ECS.Managers.CommandBufferSynced: the ECS-thread moment after the
// command buffer was played back, when scheduled actions run.
namespace BraviLor.Api.Multiplayer.ECS.Managers;

public readonly struct CommandBufferSynced
{
}
