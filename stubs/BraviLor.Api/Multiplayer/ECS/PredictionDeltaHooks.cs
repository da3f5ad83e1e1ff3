// Stand-in for BraviLor.Api.Multiplayer.ECS.PredictionDeltaHooks: the per-component hooks the client's delta
// reader and sender call around server deltas.
namespace BraviLor.Api.Multiplayer.ECS;

public sealed class PredictionDeltaHooks
{
    private readonly Dictionary<Type, object> _hooks = new();

    public PredictionDeltaHooks<TComponent> For<TComponent>() where TComponent : struct
    {
        if (!_hooks.TryGetValue(typeof(TComponent), out object? hooks))
            _hooks[typeof(TComponent)] = hooks = new PredictionDeltaHooks<TComponent>();

        return (PredictionDeltaHooks<TComponent>)hooks;
    }
}
