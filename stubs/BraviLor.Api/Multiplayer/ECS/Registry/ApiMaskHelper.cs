// Stand-in for BraviLor.Api.Multiplayer.ECS.Registry.ApiMaskHelper: clears the api flags of an entity's networked
// components (the registry's types it carries), once what the api wrote has been applied.
using System.Reflection;
using BraviLor.Api.Mapping.Tags;
using Friflo.Engine.ECS;

namespace BraviLor.Api.Multiplayer.ECS.Registry;

public sealed class ApiMaskHelper(INetworkedComponentRegistry registry)
{
    private static readonly MethodInfo ClearOne = typeof(ApiMaskHelper).GetMethod(nameof(Clear), BindingFlags.NonPublic | BindingFlags.Static)!;

    /// <summary>Clears the api flags of the entity's networked components; returns how many had any set.</summary>
    public int ClearApiFlags(Entity entity)
    {
        var cleared = 0;
        foreach (var type in ((NetworkedComponentRegistry)registry).DeliveryMethods.Keys)
        {
            if ((bool)ClearOne.MakeGenericMethod(type).Invoke(null, [entity])!)
                cleared++;
        }
        return cleared;
    }

    private static bool Clear<T>(Entity entity) where T : struct, IReadyComponent
    {
        if (!entity.HasComponent<T>())
            return false;
        ref var component = ref entity.GetComponent<T>();
        var changed = component.ChangedFromApi;
        component.ClearApiFlag();
        return changed;
    }
}
