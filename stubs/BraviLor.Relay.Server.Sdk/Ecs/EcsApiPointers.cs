// Stand-in for BraviLor.Relay.Server.Sdk.Ecs.EcsApiPointers: the native server's component functions handed to the
// plugin host. Every function but GetComponentIdByName (component ids are process-wide) takes Context first.
// Entity 0 is no entity.
namespace BraviLor.Relay.Server.Sdk.Ecs;

public unsafe struct EcsApiPointers
{
    public nint Context;

    /// <summary>(utf8 name, name length) → component id.</summary>
    public delegate* unmanaged<byte*, int, int> GetComponentIdByName;

    public delegate* unmanaged<nint, int, byte> IsAlive;

    /// <summary>(context, entity, component id) → the component's memory, or null when the entity lacks it.</summary>
    public delegate* unmanaged<nint, int, int, void*> GetComponent;

    /// <summary>(context, entity, component id, size) → the component's memory, zeroed when newly added.</summary>
    public delegate* unmanaged<nint, int, int, int, void*> AddComponent;

    public delegate* unmanaged<nint, int, int, byte> RemoveComponent;

    /// <summary>(context, entity) → the entity's scope (parent), or 0.</summary>
    public delegate* unmanaged<nint, int, int> GetScope;

    /// <summary>(context, component ids, id count, scope or 0 for all, result, capacity) → how many entities match;
    /// only the first capacity are written.</summary>
    public delegate* unmanaged<nint, int*, int, int, int*, int, int> Query;
}
