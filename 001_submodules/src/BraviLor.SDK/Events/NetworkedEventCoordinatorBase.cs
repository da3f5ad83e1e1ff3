/*
 * Shared dispatch for networked events. Handlers are ordered once at construction, and RunStage
 * runs every handler for a stage in that order. In Validate and Filter, an already-cancelled
 * context skips the stage, and a cancellation by one handler stops the rest. Apply, Observe and
 * Rejected always run every handler. The current stage and mod are recorded on the cancellation so
 * Cancel can check the stage and name the mod.
 */
using BraviLor.Api.Attributes;
using BraviLor.Api.Multiplayer.ECS.Managers;
using BraviLor.SDK.Attributes;
using BraviLor.Api;
using System.Collections.Generic;
using System.Linq;
using BraviLor.SDK.Archetypes;

namespace BraviLor.SDK.Events;

internal abstract class NetworkedEventCoordinatorBase<T> where T : struct, INetworkedEvent
{
    private readonly IReadOnlyList<INetworkedEventHandlers<T>> _handlers;

    protected NetworkedEventCoordinatorBase(IEnumerable<INetworkedEventHandlers<T>> handlers)
    {
        _handlers = SortByAfter(handlers.ToList());
    }

    protected void RunStage(Stage stage, ref T networkEvent, EventContext context)
    {
        bool canCancel = CanCancel(stage);
        if (canCancel && context.IsCancelled)
            return;

        context.Cancellation.SetCurrentStage(stage);
        try
        {
            foreach (INetworkedEventHandlers<T> mod in _handlers)
            {
                context.Cancellation.SetCurrentMod(mod.Mod);

                mod.Run(stage, ref networkEvent, context);

                if (canCancel && context.IsCancelled)
                    return;
            }
        }
        finally
        {
            // Cleared in finally so that, even after a handler throws, a later Cancel outside any
            // stage is not judged against a stale stage.
            context.Cancellation.SetCurrentStage(null);
        }
    }

    private static bool CanCancel(Stage stage) => stage switch
    {
        Stage.Validate => true,
        Stage.Filter => true,
        Stage.Apply => false,
        Stage.Observe => false,
        Stage.Rejected => false,
        _ => throw new ArgumentOutOfRangeException(nameof(stage), stage, "Unhandled networked event stage."),
    };

    /// <summary>
    /// Depth-first topological sort that places each mod after the mods it names in After. Names in
    /// After that have no handler are ignored. Roots are visited in ordinal name order, so the
    /// result does not depend on input order. Duplicate mod names make ToDictionary throw.
    /// </summary>
    internal static List<INetworkedEventHandlers<T>> SortByAfter(List<INetworkedEventHandlers<T>> mods)
    {
        var byName = mods.ToDictionary(mod => mod.Mod);

        var sorted = new List<INetworkedEventHandlers<T>>(mods.Count);
        var visited = new HashSet<string>();
        var visiting = new HashSet<string>();

        foreach (string name in byName.Keys.OrderBy(name => name, StringComparer.Ordinal))
            Visit(name);

        return sorted;

        void Visit(string name)
        {
            if (visited.Contains(name))
                return;

            // visiting holds the current depth-first path, so meeting a name already on it means a
            // cycle. For example, if A names B and B names A, then Visit A leads to Visit B, which
            // reaches A again and throws.
            if (!visiting.Add(name))
                throw new InvalidOperationException(
                    $"Mods {string.Join(", ", visiting.OrderBy(mod => mod, StringComparer.Ordinal))} name " +
                    "each other in After, so their handlers have no order to run in.");

            foreach (string dependency in byName[name].After.Where(byName.ContainsKey))
                Visit(dependency);

            visiting.Remove(name);
            visited.Add(name);
            sorted.Add(byName[name]);
        }
    }
}
