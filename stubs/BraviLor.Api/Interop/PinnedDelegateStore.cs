// Stand-in for BraviLor.Api.Interop.PinnedDelegateStore: keeps delegates handed to native code alive and gives their
// function pointers, until disposed.
using System.Runtime.InteropServices;

namespace BraviLor.Api.Interop;

public sealed class PinnedDelegateStore : IDisposable
{
    private readonly List<Delegate> _pinned = new();

    public nint PinDelegate<TDelegate>(TDelegate callback) where TDelegate : Delegate
    {
        lock (_pinned)
            _pinned.Add(callback);
        return Marshal.GetFunctionPointerForDelegate(callback);
    }

    public void Dispose()
    {
        lock (_pinned)
            _pinned.Clear();
    }
}
