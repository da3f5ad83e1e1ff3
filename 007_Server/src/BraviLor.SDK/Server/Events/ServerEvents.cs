/*
 * Bridges the relay server's native event feed to .NET events. The constructor pins itself with a
 * GCHandle and passes that handle, with the static Observe callback, to the host's subscribe
 * function. The host then calls Observe with each event record. Observe finds the instance again
 * from the handle, and Raise turns the record into typed arguments and picks the event by kind.
 * Run invokes that event's handlers one by one inside a single write context.
 */
using System.Runtime.InteropServices;
using BraviLor.Api.Idents;
using BraviLor.Api.Multiplayer;
using BraviLor.Relay.Server.Sdk.Interop;
using BraviLor.SDK.Archetypes.Core;
using BraviLor.SDK.Entities;
using BraviLor.SDK.Server.Entities;
using Friflo.Engine.ECS;
using LiteNetLib;
using Microsoft.Extensions.Logging;

namespace BraviLor.SDK.Server.Events;

/// Subscribes to the relay server's observations through its pointers and
/// raises them as events, each handler writing as the server at the current
/// network time. A failing handler is logged and the others still run.
public sealed unsafe class ServerEvents : IServerEvents, IDisposable {
    private readonly ServerEntityApi _entities;
    private readonly INetworkTime _networkTime;
    private readonly BraviLor.Api.Multiplayer.ConflictResolution.IChangeTrackingStore _changes;
    private readonly ILogger _logger;
    /// <summary>
    /// Keeps this object alive and reachable from native code while the host holds the pointer;
    /// Dispose frees it.
    /// </summary>
    private GCHandle _self;

    public ServerEvents(
        ServerEventsPointers pointers,
        ServerEntityApi entities,
        INetworkTime networkTime,
        BraviLor.Api.Multiplayer.ConflictResolution.IChangeTrackingStore changes,
        ILogger logger
    ) {
        _entities = entities;
        _networkTime = networkTime;
        _changes = changes;
        _logger = logger;
        _self = GCHandle.Alloc(this);
        var subscribe = (delegate* unmanaged<nint, nint, delegate* unmanaged<nint, ServerEventRecord*, void>, void>)pointers.Subscribe;
        // Observe must be static and UnmanagedCallersOnly to be taken as a function pointer, so
        // the instance travels through the context pointer instead.
        subscribe(pointers.Context, GCHandle.ToIntPtr(_self), &Observe);
    }

    public event Action<Player, Guid>? OnPlayerConnected;

    public event Action<Player, Guid, DisconnectReason>? OnPlayerDisconnected;

    public event Action<PlayerId, AreaId>? OnPlayerJoinedArea;

    public event Action<PlayerId, AreaId>? OnPlayerLeftArea;

    public event Action<World>? OnWorldCreated;

    public void Dispose() {
        if (_self.IsAllocated) {
            _self.Free();
        }
    }

    [UnmanagedCallersOnly]
    private static void Observe(nint listener, ServerEventRecord* record) {
        ((ServerEvents)GCHandle.FromIntPtr(listener).Target!).Raise(*record);
    }

    private void Raise(ServerEventRecord record) {
        var player = new PlayerId(record.Player);
        var area = new AreaId(record.Area);
        var entity = new EntityHandle(new RawEntity(record.Entity), _entities);
        switch (record.Kind) {
            case ServerEventRecord.PlayerConnected:
                Run(OnPlayerConnected, handler => handler(new Player(entity), record.Account));
                break;
            case ServerEventRecord.PlayerDisconnected:
                // The raw reason is cast as is; a value outside the enum's named members passes
                // through unnamed.
                var reason = (DisconnectReason)record.Reason;
                Run(OnPlayerDisconnected, handler => handler(new Player(entity), record.Account, reason));
                break;
            case ServerEventRecord.PlayerJoinedArea:
                Run(OnPlayerJoinedArea, handler => handler(player, area));
                break;
            case ServerEventRecord.PlayerLeftArea:
                Run(OnPlayerLeftArea, handler => handler(player, area));
                break;
            case ServerEventRecord.WorldCreated:
                Run(OnWorldCreated, handler => handler(new World(entity)));
                break;
            default:
                _logger.LogWarning("The relay server reported an unknown event kind {Kind}.", record.Kind);
                break;
        }
    }

    private void Run<THandler>(THandler? handlers, Action<THandler> invoke) where THandler : Delegate {
        // With no subscribers, the write context is never opened.
        if (handlers is null) {
            return;
        }

        // The network time is read once, so every handler of one event writes with the same
        // timestamp.
        using var _ = ComponentWriteContext.EnterServerAuthoring(_networkTime.GetCurrentTime(), _changes);
        // Walking the invocation list, instead of invoking the delegate once, is what lets the
        // remaining handlers run after one of them throws.
        foreach (var handler in handlers.GetInvocationList()) {
            try {
                invoke((THandler)handler);
            }
            catch (Exception ex) {
                _logger.LogError(ex, "A server event handler ({Method}) failed.", handler.Method.Name);
            }
        }
    }
}
