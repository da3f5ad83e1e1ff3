/*
 * Gathers every registered world or cell seeder from the container and exposes a native array of
 * descriptors whose positions match the gathered list. It then dispatches the native server's seed
 * calls by that position. Collect must run before Seed, which needs the entity api that Collect
 * resolves.
 */
using System.Runtime.InteropServices;
using BraviLor.Api.DI;
using BraviLor.Relay.Server.Sdk.Interop;
using BraviLor.SDK.Archetypes.Core;
using BraviLor.SDK.Entities;
using BraviLor.SDK.Server.Entities;
using BraviLor.SDK.Server.Seeding;
using Friflo.Engine.ECS;

namespace BraviLor.Relay.Server.PluginHost;

/// The started services that seed the world or a cell, in registration order,
/// and the descriptors the native server reads to call them.
internal sealed unsafe class ModSeeders
{
    private readonly List<object> _seeders = new();
    private ServerEntityApi? _entities;
    private SeederDescriptor* _descriptors;

    public int Count => _seeders.Count;

    public void Collect(DependencyContainerBase services)
    {
        _entities = services.Resolve<ServerEntityApi>();
        foreach (var registration in services.Container.GetServiceRegistrations())
        {
            if (!typeof(IWorldSeeder).IsAssignableFrom(registration.ImplementationType)
                && !typeof(ICellSeeder).IsAssignableFrom(registration.ImplementationType))
            {
                continue;
            }

            var seeder = services.Container.Resolve(registration.ServiceType);
            // One instance can be registered under several service types; it is kept only once.
            if (!_seeders.Contains(seeder))
            {
                _seeders.Add(seeder);
            }
        }
    }

    public nint Descriptors()
    {
        if (_descriptors != null)
        {
            NativeMemory.Free(_descriptors);
        }

        // At least one element is allocated, so an empty list still yields a valid zeroed block;
        // any earlier block was freed just above.
        _descriptors = (SeederDescriptor*)NativeMemory.AllocZeroed((nuint)Math.Max(Count, 1), (nuint)sizeof(SeederDescriptor));
        for (var i = 0; i < Count; i++)
        {
            _descriptors[i].Scope = _seeders[i] is IWorldSeeder ? SeederScope.World : SeederScope.Cell;
        }
        return (nint)_descriptors;
    }

    public void Seed(int seeder, int scope)
    {
        var handle = new EntityHandle(new RawEntity(scope), _entities!);
        // The scope id becomes an entity handle. A seeder that implements both interfaces is
        // treated as a world seeder, both here and in Descriptors.
        switch (_seeders[seeder])
        {
            case IWorldSeeder world:
                world.Seed(new World(handle));
                break;
            case ICellSeeder cell:
                cell.Seed(new Cell(handle));
                break;
        }
    }
}
