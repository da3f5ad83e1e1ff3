// Stand-in for BraviLor.Relay.Server.Sdk.Ecs.ModArchetypeRegistry: the mods' archetypes over the native server's
// archetype pointers, and the post-create step the native server runs on each entity it creates.
using BraviLor.Api.ECS.Worlds;

namespace BraviLor.Relay.Server.Sdk.Ecs;

public sealed class ModArchetypeRegistry(ArchetypePointers pointers, IArchetypeRegistration registration) : IArchetypeRegistry
{
    public ArchetypePointers Pointers { get; } = pointers;

    public IArchetypeRegistration Registration { get; } = registration;

    /// <summary>Initialises the mods' components on a newly created entity (entity, created locally).</summary>
    public Action<int, bool>? ExtensionInit { get; set; }

    public void RunPostCreateInit(int entity, bool local) => ExtensionInit?.Invoke(entity, local);
}
