// Stand-in for BraviLor.Relay.Client.Mapping.Policies' directories: the policy of a component or event type is the one
// the first registered factory makes for it, kept once made. A type no factory covers neither loads nor syncs.
// NativeMappingPolicyDirectory hands the game a handle to the directory.
using System.Runtime.InteropServices;
using BraviLor.Api.Mapping;
using BraviLor.Api.Mapping.Policies.Data;
using BraviLor.Api.Mapping.Policies.Event;
using BraviLor.Api.Mapping.Tags;
using Friflo.Engine.ECS;

namespace BraviLor.Relay.Client.Mapping.Policies;

public class MappingPolicyDirectory : IMappingPolicyDirectory
{
    private readonly List<IMappingDataPolicyFactory> _dataFactories = new();
    private readonly List<IMappingEventPolicyFactory> _eventFactories = new();
    private readonly Dictionary<(Type, Type), object> _policies = new();

    public void RegisterDefaultData(IMappingDataPolicyFactory factory) => _dataFactories.Add(factory);

    public void RegisterDefaultEvent(IMappingEventPolicyFactory factory) => _eventFactories.Add(factory);

    public IMappingDataPolicy<TContext> DataPolicy<TComponent, TContext>() =>
        Policy((typeof(TComponent), typeof(TContext)),
            () => _dataFactories.Select(f => f.Create<TComponent, TContext>()).FirstOrDefault(p => p != null) ?? new None<TContext>());

    public IMappingEventPolicy<TContext> EventPolicy<TEvent, TContext>() =>
        Policy((typeof(TEvent), typeof(TContext)),
            () => _eventFactories.Select(f => f.Create<TEvent, TContext>()).FirstOrDefault(p => p != null) ?? new None<TContext>());

    public IMappingDataPolicy<Entity> ForData<TComponent>() where TComponent : struct, IMappingContext<Entity> =>
        DataPolicy<TComponent, Entity>();

    public IMappingDataPolicy<TContext> ForData<TComponent, TContext>() where TComponent : struct, IMappingContext<TContext> =>
        DataPolicy<TComponent, TContext>();

    public IMappingEventPolicy<Entity> ForEvent<TEvent>() where TEvent : struct, IEquatable<TEvent>, IMappingContext<Entity> =>
        EventPolicy<TEvent, Entity>();

    public IMappingEventPolicy<TContext> ForEvent<TEvent, TContext>()
        where TEvent : struct, IEquatable<TEvent>, IMappingContext<TContext> where TContext : struct =>
        EventPolicy<TEvent, TContext>();

    private T Policy<T>((Type, Type) key, Func<T> make) where T : class
    {
        lock (_policies)
        {
            if (!_policies.TryGetValue(key, out var policy))
                _policies[key] = policy = make();
            return (T)policy;
        }
    }

    private sealed class None<TContext> : IMappingDataPolicy<TContext>, IMappingEventPolicy<TContext>
    {
        public bool CanLoadFromGame(TContext context) => false;

        public bool CanSyncToGame(TContext context) => false;

        public bool PropagatesToEcs(TContext context) => false;

        public bool PropagatesToGame(TContext context) => false;
    }
}

public sealed class NativeMappingPolicyDirectory : MappingPolicyDirectory
{
    [StructLayout(LayoutKind.Sequential)]
    public struct ManagedBinding
    {
        public nint ManagedTarget;
    }

    private GCHandle _self;

    public ManagedBinding GetManagedBinding()
    {
        if (!_self.IsAllocated)
            _self = GCHandle.Alloc(this);
        return new ManagedBinding { ManagedTarget = GCHandle.ToIntPtr(_self) };
    }
}
