// Stand-in for BraviLor.Api.Multiplayer.ECS.Systems.ReceiveSystem: the first thing of each ECS tick. It applies the
// entity packets the relay connection received (an entity entering the client's scope is made with the relay's id and
// its components, a change is written in, an entity leaving scope is deleted; the relay taking an entity this client
// made gives it the relay's id), runs the component jobs of each component that arrived, then runs what was scheduled
// for the ECS thread. A component of an entity this client owns, written by its owner (ownership-based), is the
// client's word once the entity exists, as is one of its own player entity: the relay's copy of it is not applied.
// When the connection ends, the replicated entities go.
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.Loader;
using BraviLor.Api.Idents;
using BraviLor.Api.Mapping.Tags;
using BraviLor.Api.Multiplayer.ECS.Components;
using BraviLor.Api.Multiplayer.ECS.Jobs;
using BraviLor.Api.Multiplayer.ECS.Managers;
using BraviLor.Api.Multiplayer.ECS.Values;
using BraviLor.Relay.Client;
using BraviLor.Relay.Client.Network;
using BraviLor.Relay.Client.State;
using Friflo.Engine.ECS;
using Friflo.Engine.ECS.Systems;
using LiteNetLib.Utils;
using Microsoft.Extensions.Logging;

namespace BraviLor.Api.Multiplayer.ECS.Systems;

public sealed class ReceiveSystem : BaseSystem, IDisposable
{
    private static readonly MethodInfo SetMethod = typeof(ReceiveSystem).GetMethod(nameof(Set), BindingFlags.NonPublic | BindingFlags.Static)!;

    private readonly HotSwappableRelayClient _relay;
    private readonly EntityStore _store;
    private readonly ClientNetworkedEntityState _entities;
    private readonly NetworkedEntityManager _netIds;
    private readonly ClientState _state;
    private readonly NetworkedComponentJobRegistry _jobs;
    private readonly ClientOwnershipManager _ownership;
    private readonly ILogger _logger;
    private readonly Dictionary<string, Type?> _types = new();
    private readonly HashSet<int> _replicated = new();

    public ReceiveSystem(HotSwappableRelayClient relay, EntityStore store, ClientNetworkedEntityState entities,
        NetworkedEntityManager netIds, ClientState state, NetworkedComponentJobRegistry jobs, ClientOwnershipManager ownership, ILogger logger)
    {
        _relay = relay;
        _store = store;
        _entities = entities;
        _netIds = netIds;
        _state = state;
        _jobs = jobs;
        _ownership = ownership;
        _logger = logger;
        _state.OnDisconnected += DeleteReplicated;
    }

    public PendingActionScheduler<CommandBufferSynced> Scheduler { get; } = new();

    /// <summary>An entity entered the client's scope and has its components.</summary>
    public event Action<Entity>? EntityReplicated;

    public void Dispose() => _state.OnDisconnected -= DeleteReplicated;

    protected override void OnUpdateGroup()
    {
        if (_relay.Current is { } connection)
        {
            while (connection.EntityPackets.TryDequeue(out var packet))
            {
                var reader = new NetDataReader(packet.Payload);
                if (packet.Kind == RelayPacketKind.EntityUpdate)
                    ApplyUpdate(reader);
                else if (packet.Kind == RelayPacketKind.Create)
                    _entities.Adopt(reader.GetInt(), new NetworkId(reader.GetUInt()));
                else
                    Remove(new NetworkId(reader.GetUInt()));
            }
        }
        Scheduler.Run(default);
    }

    private void ApplyUpdate(NetDataReader reader)
    {
        var id = reader.GetInt();
        var scope = reader.GetInt();
        var owner = new PlayerId(reader.GetByte());
        var archetype = new ArchetypeId(reader.GetUShort());
        // An entity this client made, which the relay took, is the client's own under the relay's id.
        var own = _netIds.TryGetEntityByNetworkId(new NetworkId((uint)id), out var made) && made.Value.Id != id;
        var created = !own && !_store.IsAlive(id);
        var entity = own ? made!.Value : created ? _entities.CreateNetworkedEntity(new NetworkId((uint)id), archetype, owner) : _store.GetEntityById(id);
        if (created)
            _replicated.Add(id);
        else
            entity.GetComponent<MetadataComponent>().Owner = owner;
        if (scope != 0)
            entity.Set(new InScopeComponent { ScopeEntity = _store.GetEntityById(scope) });

        var owned = _ownership.SpeaksFor(entity);
        var components = new List<string>();
        for (var count = reader.GetInt(); count > 0; count--)
        {
            var name = reader.GetString();
            var bytes = new byte[reader.GetInt()];
            reader.GetBytes(bytes, bytes.Length);
            if (TypeNamed(name) is not { } type)
                continue;
            if (owned && !created && typeof(IOwnershipBased).IsAssignableFrom(type) && _store.Has(type, id))
                continue;
            SetMethod.MakeGenericMethod(type).Invoke(null, [entity, bytes]);
            _jobs.Run(type, entity);
            components.Add(type.Name);
        }

        if (!created)
            return;
        _logger.LogInformation("Entity {Id} entered this client's scope (archetype #{Archetype}, owner {Owner}): {Components}",
            id, archetype.Value, owner.Value, string.Join(", ", components.Order()));
        EntityReplicated?.Invoke(entity);
    }

    private void Remove(NetworkId netId)
    {
        _replicated.Remove((int)netId.Value);
        _entities.DeleteNetworkedEntity(netId);
        _logger.LogInformation("Entity {Id} left this client's scope", netId.Value);
    }

    private void DeleteReplicated()
    {
        foreach (var id in _replicated.ToList())
            Remove(new NetworkId((uint)id));
    }

    /// <summary>Writes a component the relay sent: one that reads itself from its bytes, or a plain one as its memory.</summary>
    private static void Set<T>(Entity entity, byte[] bytes) where T : struct, IComponent
    {
        entity.TryGetComponent(out T component);
        if (component is INetSerializable)
        {
            var serializable = (INetSerializable)component;
            serializable.Deserialize(new NetDataReader(bytes));
            component = (T)serializable;
        }
        else if (bytes.Length == Unsafe.SizeOf<T>())
        {
            component = Unsafe.ReadUnaligned<T>(ref bytes[0]);
        }
        else
        {
            return;
        }
        entity.Set(component);
    }

    /// <summary>A component type by its full name, from the assemblies of this client's own load context.</summary>
    private Type? TypeNamed(string name)
    {
        if (_types.TryGetValue(name, out var type))
            return type;
        var context = AssemblyLoadContext.GetLoadContext(typeof(ReceiveSystem).Assembly) ?? AssemblyLoadContext.Default;
        type = context.Assemblies.Select(a => a.GetType(name, false)).FirstOrDefault(t => t != null);
        if (type == null)
            _logger.LogWarning("The relay sent a component {Component} that no assembly here declares", name);
        return _types[name] = type;
    }
}
