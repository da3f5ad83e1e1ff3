// Stand-in for BraviLor.Relay.Server.Sdk.Ecs.Components.ModComponent: one mod component type registered with the
// native server.
namespace BraviLor.Relay.Server.Sdk.Ecs.Components;

public sealed record ModComponent(Type Type, int Id, bool Local);
