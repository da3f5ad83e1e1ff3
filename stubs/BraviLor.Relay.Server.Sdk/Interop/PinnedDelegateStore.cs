// Stand-in for BraviLor.Relay.Server.Sdk.Interop.PinnedDelegateStore: keeps delegates handed to native code alive and
// gives their function pointers.
using System.Runtime.InteropServices;

namespace BraviLor.Relay.Server.Sdk.Interop;

public sealed class PinnedDelegateStore
{
    private readonly List<Delegate> _pinned = new();

    public nint PinDelegate<TDelegate>(TDelegate callback) where TDelegate : Delegate
    {
        _pinned.Add(callback);
        return Marshal.GetFunctionPointerForDelegate(callback);
    }
}
