// Stand-in for BraviLor.Api.Mapping.Policies.Data: whether a component's values may be read from the game into the
// ECS, or written from the ECS to the game, for one entity; a factory makes the policy of the components it covers.
namespace BraviLor.Api.Mapping.Policies.Data;

public interface IMappingDataPolicy<in TContext>
{
    bool CanLoadFromGame(TContext context);

    bool CanSyncToGame(TContext context);
}

public interface IMappingDataPolicyFactory
{
    /// <summary>The policy for a component type, or null when the factory does not cover it.</summary>
    IMappingDataPolicy<TContext>? Create<TComponent, TContext>();
}
