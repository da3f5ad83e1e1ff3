using Friflo.Engine.ECS;
using Friflo.Engine.ECS.Systems;
using BraviLor.Api.Multiplayer.ECS.Components;
using BraviLor.Api.Multiplayer.ECS.Jobs;
using BraviLor.Relay.Client.State;
using OblivionMpCSharpMod.ECS.Components;
using OblivionMpCSharpMod.ECS.Systems;

namespace OblivionMpCSharpMod.Interpolation;

/// <summary>
/// The interpolated components: for each, an <see cref="InterpolationSystem{T}"/> to add to the world, and a job that
/// hands each value the relay sends for a remote entity to its <see cref="LocalInterpolationComponent{T}"/>.
/// </summary>
internal sealed class InterpolationSystemRegistry
{
    private readonly InterpolationSettings _settings;
    private readonly ClientOwnershipManager _ownership;
    private readonly NetworkedComponentJobRegistry _jobs;
    private readonly List<BaseSystem> _systems = [];

    public InterpolationSystemRegistry(InterpolationSettings settings, ClientOwnershipManager ownership,
        NetworkedComponentJobRegistry jobs, IEnumerable<IInterpolationRegistration> registrations)
    {
        _settings = settings;
        _ownership = ownership;
        _jobs = jobs;

        foreach (var registration in registrations)
            registration.Register(this);
    }

    /// <summary>The interpolation systems, in the order their components were added.</summary>
    public IReadOnlyList<BaseSystem> Systems => _systems;

    public void AddInterpolation<T>(IValueInterpolation<T> interpolation) where T : unmanaged, IComponent
    {
        _systems.Add(new InterpolationSystem<T>(_settings, _ownership, interpolation));
        _jobs.Add<T>(OnReceived<T>);
    }

    /// <summary>
    /// A value of <typeparamref name="T"/> arrived for the entity: it gets the interpolation component on its first, and
    /// unless this client owns the entity (whose value passes through), the value waits there to be timed.
    /// </summary>
    private void OnReceived<T>(Entity entity) where T : unmanaged, IComponent
    {
        if (!entity.TryGetComponent(out T received))
            return;

        if (!entity.HasComponent<LocalInterpolationComponent<T>>())
            entity.AddComponent(new LocalInterpolationComponent<T> { Current = received });

        if (entity.TryGetComponent(out MetadataComponent metadata) && _ownership.OwnsEntity(metadata))
            return;

        entity.GetComponent<LocalInterpolationComponent<T>>().Interpolation.PushPending(in received);
    }
}
