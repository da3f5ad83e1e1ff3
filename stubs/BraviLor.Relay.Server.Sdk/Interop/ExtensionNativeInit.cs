// Stand-in for BraviLor.Relay.Server.Sdk.Interop.ExtensionNativeInit: after the native server creates an entity, the
// mod components on it that hold native containers (INativeInit) create them.
using System.Runtime.CompilerServices;
using BraviLor.Api.ECS.Components;
using BraviLor.Native.LowLevel;
using BraviLor.Relay.Server.Sdk.Ecs;
using BraviLor.Relay.Server.Sdk.Ecs.Components;

namespace BraviLor.Relay.Server.Sdk.Interop;

public static unsafe class ExtensionNativeInit
{
    [ThreadStatic] private static Dictionary<int, EcsComponentsById>? _initialized;

    /// <summary>The entities initialised here, so that ExtensionNativeDelete can release them.</summary>
    internal static Dictionary<int, EcsComponentsById> Initialized => _initialized ??= new();

    public static void Run(int entity, EcsComponentsById components, bool local)
    {
        foreach (var component in ModComponentManager.Current?.Components ?? [])
        {
            if (!typeof(INativeInit).IsAssignableFrom(component.Type))
                continue;
            var memory = components.Get(entity, component.Id);
            if (memory != null)
                typeof(ExtensionNativeInit).GetMethod(nameof(InitAt), System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static)!
                    .MakeGenericMethod(component.Type).Invoke(null, [(nint)memory]);
        }
        Initialized[entity] = components;
    }

    private static void InitAt<T>(nint memory) where T : struct, INativeInit =>
        Unsafe.AsRef<T>((void*)memory).Init(AllocatorKind.Persistent);
}
