// Stand-in for BraviLor.Relay.Server.Sdk.Ecs.Components.ModChangeComponentRegistration: on the server, each registered
// component that tracks changes (it declares a nested ChangeComponent struct) gets that change component registered too.
namespace BraviLor.Relay.Server.Sdk.Ecs.Components;

public sealed class ModChangeComponentRegistration(ServerSideSettings settings)
{
    public const string ChangeComponentName = "ChangeComponent";

    public void Register(ModComponentRegistry registry)
    {
        if (!settings.IsServer)
            return;
        registry.AddRegistrationStep(component =>
        {
            var change = component.GetNestedType(ChangeComponentName);
            if (change is { IsValueType: true })
                registry.Register(change, true);
        });
    }
}
