// Stand-in for BraviLor.Api.Mapping.Events.IMappedEventManager: game events as the ECS sees them. Handlers registered
// for an event type run on the ECS thread when the game raises one that its policy hands to the ECS; an event the ECS
// invokes reaches the game when its policy says so for the context.
using BraviLor.Api.Interop.Registry;

namespace BraviLor.Api.Mapping.Events;

public interface IMappedEventManager
{
    void RegisterEcsEventHandler<TEvent>(Action<TEvent> handler) where TEvent : unmanaged, IInteropType;

    void RegisterEcsEventHandler<TEvent, TState>(Action<TEvent, TState> handler, TState state) where TEvent : unmanaged, IInteropType;

    /// <returns>Whether the event was handed to the game.</returns>
    bool InvokeInGameIfApplicable<TEvent, TContext>(TEvent @event, TContext context) where TEvent : unmanaged, IInteropType;
}
