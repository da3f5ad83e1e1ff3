// Stand-in for BraviLor.Relay.Client.NativeMappedEventManager: game events between the game and the ECS, by the class
// id each interop event type was registered with. The game raises an event through the managed binding's RaiseEvent;
// when the event's policy hands it to the ECS, the handlers registered for its type run. An event the ECS invokes is
// queued for the game when its policy says so for the context, and the game takes it with TakeGameEvent.
using System.Runtime.InteropServices;
using BraviLor.Api.Interop.Registry;
using BraviLor.Api.Mapping;
using BraviLor.Api.Mapping.Events;
using BraviLor.Api.Mapping.Tags;
using BraviLor.Relay.Client.Mapping.Policies;
using Microsoft.Extensions.Logging;

namespace BraviLor.Relay.Client;

public sealed unsafe class NativeMappedEventManager(IMappingPolicyDirectory directory, ILogger logger) : IMappedEventManager
{
    private readonly MappingPolicyDirectory policies = (MappingPolicyDirectory)directory;
    private readonly Dictionary<Type, List<Action<object>>> _handlers = new();
    private readonly Dictionary<Type, Func<bool>> _toEcs = new();
    private readonly Queue<(int ClassId, object Event)> _toGame = new();
    private readonly ILogger _logger = logger;
    private GCHandle _self;

    [StructLayout(LayoutKind.Sequential)]
    public struct ManagedBinding
    {
        public nint ManagedTarget;

        /// <summary>(target, class id, event, size) → 1 when the event reached the ECS.</summary>
        public delegate* unmanaged<nint, int, void*, int, byte> RaiseEvent;

        /// <summary>(target, out class id, buffer, capacity) → the size of the event taken, 0 when none is queued,
        /// -1 when the buffer is too small for the next one.</summary>
        public delegate* unmanaged<nint, int*, void*, int, int> TakeGameEvent;
    }

    public int PendingForGame => _toGame.Count;

    public ManagedBinding GetManagedBinding()
    {
        if (!_self.IsAllocated)
            _self = GCHandle.Alloc(this);
        return new ManagedBinding { ManagedTarget = GCHandle.ToIntPtr(_self), RaiseEvent = &RaiseEventNative, TakeGameEvent = &TakeGameEventNative };
    }

    public void RegisterEcsEventHandler<TEvent>(Action<TEvent> handler) where TEvent : unmanaged, IInteropType =>
        Add<TEvent>(e => handler((TEvent)e));

    public void RegisterEcsEventHandler<TEvent, TState>(Action<TEvent, TState> handler, TState state) where TEvent : unmanaged, IInteropType =>
        Add<TEvent>(e => handler((TEvent)e, state));

    public bool InvokeInGameIfApplicable<TEvent, TContext>(TEvent @event, TContext context) where TEvent : unmanaged, IInteropType
    {
        if (!policies.EventPolicy<TEvent, TContext>().PropagatesToGame(context))
            return false;
        var classId = @event.GetClassId();
        if (classId <= 0)
            throw new InvalidOperationException($"{typeof(TEvent).Name} was never registered as an interop type.");
        _toGame.Enqueue((classId, @event));
        return true;
    }

    /// <summary>An event the game raised: handed to the ECS handlers when its policy says so.</summary>
    public bool Raise(int classId, object @event)
    {
        var type = @event.GetType();
        if (!_toEcs.TryGetValue(type, out var toEcs) || !toEcs())
            return false;
        foreach (var handler in _handlers[type].ToArray())
            handler(@event);
        return true;
    }

    private void Add<TEvent>(Action<object> handler) where TEvent : unmanaged, IInteropType
    {
        if (!_handlers.TryGetValue(typeof(TEvent), out var list))
        {
            _handlers[typeof(TEvent)] = list = new();
            _toEcs[typeof(TEvent)] = () => policies.EventPolicy<TEvent, EmptyContext>().PropagatesToEcs(default);
        }
        list.Add(handler);
    }

    [UnmanagedCallersOnly]
    private static byte RaiseEventNative(nint target, int classId, void* data, int size)
    {
        var manager = (NativeMappedEventManager)GCHandle.FromIntPtr(target).Target!;
        try
        {
            var type = InteropTypes.TypeOf(classId);
            if (type == null || Marshal.SizeOf(type) != size)
            {
                manager._logger.LogError("The game raised event class {ClassId} of {Size} bytes, which no interop type matches", classId, size);
                return 0;
            }
            return manager.Raise(classId, Marshal.PtrToStructure((nint)data, type)!) ? (byte)1 : (byte)0;
        }
        catch (Exception e)
        {
            manager._logger.LogError(e, "Handling game event class {ClassId} failed", classId);
            return 0;
        }
    }

    [UnmanagedCallersOnly]
    private static int TakeGameEventNative(nint target, int* classId, void* buffer, int capacity)
    {
        var manager = (NativeMappedEventManager)GCHandle.FromIntPtr(target).Target!;
        if (!manager._toGame.TryPeek(out var next))
            return 0;
        var size = Marshal.SizeOf(next.Event.GetType());
        if (size > capacity)
            return -1;
        manager._toGame.Dequeue();
        Marshal.StructureToPtr(next.Event, (nint)buffer, false);
        *classId = next.ClassId;
        return size;
    }
}
