// Stand-in for BraviLor.Relay.Server.Sdk.Ecs.ModChangeComponentArchetypeRegistration: the archetype step of change
// tracking (change components are added on first write by the ChangeTrackingStore, so archetypes need nothing more).
using BraviLor.Api.ECS.Worlds;

namespace BraviLor.Relay.Server.Sdk.Ecs;

public sealed class ModChangeComponentArchetypeRegistration : IArchetypeRegistration
{
}
