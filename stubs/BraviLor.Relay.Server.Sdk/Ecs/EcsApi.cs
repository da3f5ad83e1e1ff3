// Stand-in for BraviLor.Relay.Server.Sdk.Ecs.EcsApi: component access on the native server's entities, through its
// pointers.
using System.Runtime.CompilerServices;

namespace BraviLor.Relay.Server.Sdk.Ecs;

public sealed unsafe class EcsApi(EcsApiPointers pointers, ModComponentIds componentIds)
{
    /// <summary>The component's memory on the entity, or null when the entity lacks it.</summary>
    public void* GetComponent(int entity, int componentId) => pointers.GetComponent(pointers.Context, entity, componentId);

    /// <summary>The entity's component of type T, added zeroed when missing.</summary>
    public ref T GetOrAddComponent<T>(int entity) where T : struct
    {
        var memory = pointers.AddComponent(pointers.Context, entity, componentIds.IdOf(typeof(T)), Unsafe.SizeOf<T>());
        if (memory == null)
            throw new InvalidOperationException($"Entity {entity} does not exist.");
        return ref Unsafe.AsRef<T>(memory);
    }
}
