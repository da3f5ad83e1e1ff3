// Stand-in for BraviLor.Relay.Server.Sdk.Ecs.Systems.UpdateTick: one server tick as a system sees it.
namespace BraviLor.Relay.Server.Sdk.Ecs.Systems;

public readonly record struct UpdateTick(float DeltaTime, double Time);
