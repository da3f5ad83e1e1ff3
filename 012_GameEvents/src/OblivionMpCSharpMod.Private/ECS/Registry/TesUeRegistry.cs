/*
 * Connects the registry with native code in both directions: BindNative stores native function
 * pointers after EnsureValid checks them, while GetManagedBinding hands out a pointer to this
 * instance that the static FindBaseId and FindOwner turn back into the object before forwarding
 * the reference id.
 */
using System;
using System.Runtime.InteropServices;
using BraviLor.Api.Attributes;

namespace OblivionMpCSharpMod.ECS.Registry;

#pragma warning disable CS0612, CS0618

internal partial class TesUeRegistry
{
    [DeriveNativeBinding]
    public partial struct NativeBinding
    {
        public nint Target;
        public unsafe delegate* unmanaged<nint, uint, uint> FindBaseId;
        public unsafe delegate* unmanaged<nint, uint, nint> FindOwner;
    }

    public void BindNative(NativeBinding binding)
    {
        binding.EnsureValid();

        _binding = binding;
    }
    
    public ManagedBinding GetManagedBinding()
    {
        // The GCHandle keeps this instance reachable while the handle exists, so the static entry
        // points can resolve the pointer.
        nint handle = GCHandle.ToIntPtr(GCHandle.Alloc(this));

        return new ManagedBinding
        {
            ManagedTarget = handle
        };
    }

    public static uint FindBaseId(nint registryPtr, uint refId)
    {
        try
        {
            GCHandle handle = GCHandle.FromIntPtr(registryPtr);
            return ((TesUeRegistry)handle.Target!).FindBaseId(refId);
        }
        catch (Exception exception)
        {
            // Exceptions are logged and turned into 0 instead of propagating to the caller, so 0
            // signals failure for both lookups.
            Console.WriteLine($"Exception in FindBaseId: {exception}");
            return 0;
        }
    }

    public static nint FindOwner(nint registryPtr, uint refId)
    {
        try
        {
            GCHandle handle = GCHandle.FromIntPtr(registryPtr);
            return ((TesUeRegistry)handle.Target!).FindOwner(refId);
        }
        catch (Exception exception)
        {
            Console.WriteLine($"Exception in FindOwner: {exception}");
            return 0;
        }
    }
}
