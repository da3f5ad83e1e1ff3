// Stand-in for BraviLor.Api.Multiplayer.ECS.PredictionDeltaHooks<TComponent>: the hooks around one component's deltas.
namespace BraviLor.Api.Multiplayer.ECS;

public sealed class PredictionDeltaHooks<TComponent> where TComponent : struct
{
    public delegate void DeltaHook(int entityId, ref TComponent component);

    public event DeltaHook? BeforeDeltaRead;

    public event DeltaHook? AfterDeltaRead;

    public event Action? BeforeDeltaSend;
}
