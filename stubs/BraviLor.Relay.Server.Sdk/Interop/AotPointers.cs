// Stand-in for BraviLor.Relay.Server.Sdk.Interop.AotPointers: the native server's functions the plugin host may call
// before the host is up (component registration).
namespace BraviLor.Relay.Server.Sdk.Interop;

public unsafe struct AotPointers
{
    public nint Context;

    /// <summary>(context, utf8 type name, name length, size in bytes, 1 when server-local) → component id.</summary>
    public delegate* unmanaged<nint, byte*, int, int, byte, int> RegisterComponent;
}
