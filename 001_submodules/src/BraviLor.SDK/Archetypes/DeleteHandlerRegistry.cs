using BraviLor.SDK.Entities;

namespace BraviLor.SDK.Archetypes;

/// <summary>Handlers run on each entity about to be deleted that carries their archetype's components.</summary>
public static class DeleteHandlerRegistry
{
    private static readonly EntityHandlers Handlers = new();

    public static void Observe(ComponentSet components, EntityHandler handler) => Handlers.Observe(components, handler);

    internal static void Run(in EntityHandle entity) => Handlers.Run(entity);
}
