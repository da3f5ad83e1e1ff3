using BraviLor.Api.DI;
using BraviLor.SDK.Services;
using Friflo.Engine.ECS.Systems;

namespace BraviLor.SDK.Client.Systems;

/// <summary>Ticks the mods' started updating services each ECS tick, as the plugin host does on the server.</summary>
public sealed class ModSystemUpdates(IDependencyContainer services) : BaseSystem
{
    public IDependencyContainer Services { get; } = services;

    protected override void OnUpdateGroup() => ServiceRegistry.UpdateAll(new UpdateTime(Tick.deltaTime));
}
