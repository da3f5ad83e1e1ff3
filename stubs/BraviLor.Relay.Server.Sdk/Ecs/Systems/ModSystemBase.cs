// Stand-in for BraviLor.Relay.Server.Sdk.Ecs.Systems.ModSystemBase: a mod system the plugin host ticks.
namespace BraviLor.Relay.Server.Sdk.Ecs.Systems;

public abstract class ModSystemBase
{
    public void Update(float deltaTime, double time) => OnUpdate(new UpdateTick(deltaTime, time));

    protected abstract void OnUpdate(UpdateTick tick);
}
