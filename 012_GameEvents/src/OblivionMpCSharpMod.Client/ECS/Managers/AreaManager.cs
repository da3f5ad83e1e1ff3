/*
 * Lets native code drive level start and end through this object. GetManagedBinding hands out a
 * GCHandle pointer to the instance, and native code passes that pointer back to the static
 * BeginPlay and EndPlay, which resolve the instance and forward to the event bus. While alive, the
 * instance also listens to the client state's area join and leave events, and Dispose removes
 * those listeners. BindNative keeps a validated table of native function pointers.
 */
using System;
using System.Runtime.InteropServices;
using Friflo.Engine.ECS;
using BraviLor.Api.Attributes;
using BraviLor.Api.Idents;
using BraviLor.Relay.Client.State;
using BraviLor.Native.Container;
using OblivionMpCSharpMod.Logging;
using OblivionMpCSharpMod.State;

namespace OblivionMpCSharpMod.ECS.Managers;

#pragma warning disable CS0612, CS0618

internal partial class AreaManager : IDisposable
{
    [DeriveNativeBinding]
    public partial struct NativeBinding
    {
        public nint Target;
        public unsafe delegate* unmanaged<nint, uint, void> OnJoinedArea;
        public unsafe delegate* unmanaged<nint, uint, void> OnLeftArea;
    }

    public AreaManager(
        OblivionMpEventBus eventBus,
        ClientState client,
        OblivionMpAreaState areaState
    )
    {
        _eventBus = eventBus;
        _clientState = client;
        _areaState = areaState;

        // The client state now holds a reference to this instance until Dispose unsubscribes.
        _clientState.OnJoinedArea += OnJoinedArea;
        _clientState.OnLeftArea += OnLeftArea;
    }

    public void Dispose()
    {
        _clientState.OnJoinedArea -= OnJoinedArea;
        _clientState.OnLeftArea -= OnLeftArea;
    }

    public ManagedBinding GetManagedBinding()
    {
        // The allocated handle keeps this instance alive while native code may call back with the
        // pointer, and this pointer is what the static BeginPlay and EndPlay expect.
        nint handle = GCHandle.ToIntPtr(GCHandle.Alloc(this));

        return new ManagedBinding
        {
            ManagedTarget = handle
        };
    }

    public static void BeginPlay(nint areaManagerPtr, NativeString256 areaId)
    {
        try
        {
            Logging.Logging.LogInformation("BeginPlay called in C#");
            // A zero pointer throws here, and the catch turns it into a log entry so no exception
            // leaves the call.
            GCHandle handle = GCHandle.FromIntPtr(areaManagerPtr);
            AreaManager manager = (AreaManager)handle.Target!;
            manager.BeginPlay(areaId);
        }
        catch (Exception exception)
        {
            Logging.Logging.LogException(exception, "Exception in BeginPlay");
        }
    }
    
    protected void BeginPlay(NativeString256 areaId)
    {
        _eventBus.TryInvokeBeginPlayGameplayLevel(areaId);
    }

    public static void EndPlay(nint areaManagerPtr)
    {
        try
        {
            Logging.Logging.LogInformation("EndPlay called in C#");
            GCHandle handle = GCHandle.FromIntPtr(areaManagerPtr);
            AreaManager manager = (AreaManager)handle.Target!;
            manager.EndPlay();
        }
        catch (Exception exception)
        {
            Logging.Logging.LogException(exception, "Exception in EndPlay");
        }
    }

    protected void EndPlay()
    {
        _eventBus.TryInvokeEndPlayGameplayLevel();
    }

    public void BindNative(NativeBinding binding)
    {
        binding.EnsureValid();

        _binding = binding;
    }
}
