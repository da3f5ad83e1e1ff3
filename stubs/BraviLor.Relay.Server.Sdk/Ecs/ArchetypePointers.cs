// Stand-in for BraviLor.Relay.Server.Sdk.Ecs.ArchetypePointers: the native server's entity create/delete functions
// handed to the plugin host. Every function takes Context first.
namespace BraviLor.Relay.Server.Sdk.Ecs;

public unsafe struct ArchetypePointers
{
    public nint Context;

    /// <summary>(context, scope or 0) → the new entity.</summary>
    public delegate* unmanaged<nint, int, int> CreateEntity;

    public delegate* unmanaged<nint, int, byte> DeleteEntity;
}
