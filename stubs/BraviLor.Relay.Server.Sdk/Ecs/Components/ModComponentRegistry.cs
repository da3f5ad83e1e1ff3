// Stand-in for BraviLor.Relay.Server.Sdk.Ecs.Components.ModComponentRegistry: registers mod component types with the
// native server (through the AOT pointers) and records them in the ModComponentManager; registration steps run on
// each registered type.
using System.Runtime.CompilerServices;
using System.Text;
using BraviLor.Relay.Server.Sdk.Interop;
using Friflo.Engine.ECS;
using Microsoft.Extensions.Logging;

namespace BraviLor.Relay.Server.Sdk.Ecs.Components;

public sealed unsafe class ModComponentRegistry(AotPointers pointers, ModComponentManager manager, ILogger logger) : IComponentRegistry
{
    private readonly List<Action<Type>> _steps = new();

    public void RegisterLocalComponent<T>() where T : struct, IComponent => Register<T>(true);

    public void AddRegistrationStep(Action<Type> step) => _steps.Add(step);

    public void Register(Type component, bool local) =>
        typeof(ModComponentRegistry).GetMethod(nameof(Register), 1, [typeof(bool)])!
            .MakeGenericMethod(component).Invoke(this, [local]);

    public void Register<T>(bool local) where T : struct
    {
        if (manager.Components.Any(c => c.Type == typeof(T)))
            return;
        var name = Encoding.UTF8.GetBytes(typeof(T).FullName ?? typeof(T).Name);
        int id;
        fixed (byte* bytes = name)
            id = pointers.RegisterComponent(pointers.Context, bytes, name.Length, Unsafe.SizeOf<T>(), local ? (byte)1 : (byte)0);
        manager.Add(new ModComponent(typeof(T), id, local));
        logger.LogDebug("Registered component {Component} as {Id}", typeof(T).FullName, id);
        foreach (var step in _steps)
            step(typeof(T));
    }
}
