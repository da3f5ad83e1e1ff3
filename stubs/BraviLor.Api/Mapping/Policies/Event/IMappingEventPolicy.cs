// Stand-in for BraviLor.Api.Mapping.Policies.Event: whether an event raised in the game goes on to the ECS, and
// whether one raised in the ECS is played in the game, for its context; a factory makes the policy of the events it covers.
namespace BraviLor.Api.Mapping.Policies.Event;

public interface IMappingEventPolicy<in TContext>
{
    bool PropagatesToEcs(TContext context);

    bool PropagatesToGame(TContext context);
}

public interface IMappingEventPolicyFactory
{
    /// <summary>The policy for an event type, or null when the factory does not cover it.</summary>
    IMappingEventPolicy<TContext>? Create<TEvent, TContext>();
}
