// Stand-in for BraviLor.Relay.Server.Sdk.Interop.AotInitParams: what the native server passes to
// ModHost.InitializeAotManaged (the mods folder, empty for the host's own "mods" folder).
using BraviLor.Native.Container;

namespace BraviLor.Relay.Server.Sdk.Interop;

public struct AotInitParams
{
    public AotPointers AotPointers;

    public NativeString256 ModDirectory;
}
