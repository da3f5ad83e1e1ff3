/*
 * Keeps handlers paired with the component sets an entity must carry. Run snapshots the list under
 * the lock and calls handlers outside it, so a handler added during a run waits for the next one.
 */
using BraviLor.SDK.Entities;

namespace BraviLor.SDK.Archetypes;

/// <summary>Entity handlers by the components an entity must carry for them to run.</summary>
internal sealed class EntityHandlers
{
    private readonly List<(ComponentSet Components, EntityHandler Handler)> _handlers = new();

    public void Observe(ComponentSet components, EntityHandler handler)
    {
        lock (_handlers)
            _handlers.Add((components, handler));
    }

    public void Run(in EntityHandle entity)
    {
        (ComponentSet Components, EntityHandler Handler)[] handlers;
        lock (_handlers)
            handlers = _handlers.ToArray();

        foreach (var (components, handler) in handlers)
        {
            // Liveness is checked before each handler, so one that deletes the entity stops the
            // rest.
            if (entity.IsAlive() && entity.Api.HasComponents(entity.Raw, components))
                handler(in entity);
        }
    }
}
