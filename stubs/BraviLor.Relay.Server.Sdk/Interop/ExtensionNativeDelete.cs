// Stand-in for BraviLor.Relay.Server.Sdk.Interop.ExtensionNativeDelete: before the native server deletes an entity
// that ExtensionNativeInit initialised, the mod components on it that own native containers (IDisposable) release them.
using System.Reflection;
using System.Runtime.CompilerServices;
using BraviLor.Relay.Server.Sdk.Ecs.Components;

namespace BraviLor.Relay.Server.Sdk.Interop;

public static unsafe class ExtensionNativeDelete
{
    public static void Run(int entity)
    {
        if (!ExtensionNativeInit.Initialized.Remove(entity, out var components))
            return;
        foreach (var component in ModComponentManager.Current?.Components ?? [])
        {
            if (!typeof(IDisposable).IsAssignableFrom(component.Type))
                continue;
            var memory = components.Get(entity, component.Id);
            if (memory != null)
                typeof(ExtensionNativeDelete).GetMethod(nameof(DisposeAt), BindingFlags.NonPublic | BindingFlags.Static)!
                    .MakeGenericMethod(component.Type).Invoke(null, [(nint)memory]);
        }
    }

    private static void DisposeAt<T>(nint memory) where T : struct, IDisposable => Unsafe.AsRef<T>((void*)memory).Dispose();
}
