// Stand-in for the relay client library's default registrations: the framework's own native components, networked
// components, component jobs and scope archetypes, which a client mod registers beside its own.
using BraviLor.Api.ECS.Components;
using BraviLor.Api.ECS.Registry;
using BraviLor.Api.ECS.Worlds;
using BraviLor.Api.Idents;
using BraviLor.Api.Multiplayer.ECS.Components;
using BraviLor.Api.Multiplayer.ECS.Registry;
using Friflo.Engine.ECS;

namespace BraviLor.Api.ECS.Registry
{
    /// <summary>The framework's components the game knows: an entity's metadata and the game object it maps to.</summary>
    public sealed class DefaultNativeComponentRegistration : INativeComponentRegistration
    {
        public void Register(INativeComponentRegistry registry)
        {
            registry.RegisterComponent<MetadataComponent>();
            registry.RegisterComponent<MappingComponent<nint>>();
        }
    }
}

namespace BraviLor.Api.Multiplayer.ECS.Registry
{
    /// <summary>The framework replicates no component of its own: scope components come with the scope entities.</summary>
    public sealed class DefaultNetworkedComponentRegistration : INetworkedComponentRegistration
    {
        public void Register(INetworkedComponentRegistry registry)
        {
        }
    }
}

namespace BraviLor.Api.Multiplayer.ECS.Jobs
{
    /// <summary>Work to run on an entity when a networked component of a type arrives for it.</summary>
    public interface INetworkedComponentJobRegistration
    {
        void Register(NetworkedComponentJobRegistry registry);
    }

    public sealed class NetworkedComponentJobRegistry
    {
        private readonly Dictionary<Type, List<Action<Entity>>> _jobs = new();

        public NetworkedComponentJobRegistry(IEnumerable<INetworkedComponentJobRegistration> registrations)
        {
            foreach (var registration in registrations)
                registration.Register(this);
        }

        public void Add<TComponent>(Action<Entity> job) where TComponent : struct, IComponent
        {
            if (!_jobs.TryGetValue(typeof(TComponent), out var jobs))
                _jobs[typeof(TComponent)] = jobs = new();
            jobs.Add(job);
        }

        /// <summary>Runs the jobs of a component type that just arrived for an entity.</summary>
        public void Run(Type component, Entity entity)
        {
            if (_jobs.TryGetValue(component, out var jobs))
                foreach (var job in jobs)
                    job(entity);
        }
    }

    /// <summary>The framework adds no job of its own.</summary>
    public sealed class DefaultNetworkedComponentJobRegistration : INetworkedComponentJobRegistration
    {
        public void Register(NetworkedComponentJobRegistry registry)
        {
        }
    }
}

namespace BraviLor.Api.Multiplayer.ECS.Archetypes
{
    /// <summary>The scope archetypes every client knows, by their ids.</summary>
    public sealed class DefaultAreaArchetypeRegistration : IArchetypeRegistration
    {
        public ArchetypeId Archetype => ArchetypeId.Of("Area");
    }

    public sealed class DefaultPlayerArchetypeRegistration : IArchetypeRegistration
    {
        public ArchetypeId Archetype => ArchetypeId.Of("Player");
    }

    public sealed class DefaultCellArchetypeRegistration : IArchetypeRegistration
    {
        public ArchetypeId Archetype => ArchetypeId.Of("Cell");
    }

    public sealed class DefaultWorldArchetypeRegistration : IArchetypeRegistration
    {
        public ArchetypeId Archetype => ArchetypeId.Of("World");
    }
}
