// Stand-in for BraviLor.Relay.Server.Sdk.Interop.ModPointers: the plugin host's callbacks handed back to the native
// server (each a function pointer, or 0 when the host has none).
namespace BraviLor.Relay.Server.Sdk.Interop;

public struct ModPointers
{
    /// <summary><see cref="TickSystemsDelegate"/>, run every server tick.</summary>
    public nint TickSystems;

    /// <summary><see cref="PostCreateEntityInitDelegate"/>, run after the server creates an entity.</summary>
    public nint PostCreateEntityInit;

    /// <summary><see cref="EntityDeletedDelegate"/>, run before the server deletes an entity.</summary>
    public nint EntityDeleted;

    /// <summary>An array of <see cref="SeederDescriptor"/>, <see cref="SeederCount"/> long.</summary>
    public nint Seeders;

    public int SeederCount;

    /// <summary><see cref="SeedScopeDelegate"/>, run for a seeder and the world or cell it seeds.</summary>
    public nint SeedScope;
}
