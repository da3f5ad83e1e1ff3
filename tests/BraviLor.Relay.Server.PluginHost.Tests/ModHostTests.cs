/*
 * Boots the plugin host the way native code would: InitializeAotManaged with the mod directory,
 * then InitializeManaged with function pointers for the ECS store, network time and RPC naming,
 * which returns the tick entry point. Calling that pointer must run the registered mod systems
 * inside a server write whose time is the host's network time. The loader used at AOT init must
 * also have named each mod message code through the supplied callback.
 */
using System.Runtime.InteropServices;
using System.Text;
using BraviLor.Api.Multiplayer;
using BraviLor.Native.Container;
using BraviLor.Relay.Server.Sdk;
using BraviLor.Relay.Server.Sdk.Ecs;
using BraviLor.Relay.Server.Sdk.Ecs.Systems;
using BraviLor.Relay.Server.Sdk.Interop;
using BraviLor.Relay.Server.Sdk.Rpc;

namespace BraviLor.Relay.Server.PluginHost.Tests;

[Collection("Host")]
public unsafe class ModHostTests
{
    private const uint Now = 4200;
    /// <summary>
    /// This dictionary is static and filled from a native-callable callback, so it is shared across
    /// tests; the Host collection runs them one at a time.
    /// </summary>
    private static readonly Dictionary<ushort, string> Named = new();

    /// <summary>
    /// UnmanagedCallersOnly lets &amp;CurrentTime be passed as an unmanaged function pointer; it
    /// ignores the context and returns the fixed 4200.
    /// </summary>
    [UnmanagedCallersOnly]
    private static uint CurrentTime(nint context) => Now;

    [UnmanagedCallersOnly]
    private static void NameMessageCode(nint context, ushort code, byte* name, int length) =>
        Named[code] = Encoding.UTF8.GetString(name, length);

    public sealed class CountingSystem : ModSystemBase
    {
        public List<(UpdateTick Tick, uint WriteTime)> Updates { get; } = new();

        /// <summary>
        /// Records the tick along with the write time in effect during the update.
        /// </summary>
        protected override void OnUpdate(UpdateTick tick) => Updates.Add((tick, ComponentWriteContext.Current.LastObservedTime));
    }

    [Fact]
    public void InitializeManaged_returns_a_tick_callback_that_ticks_the_mod_systems()
    {
        using var store = new InMemoryEntityStore();
        var mods = Encoding.UTF8.GetBytes(ModLoaderTests.ModsPath);
        var aot = new AotInitParams();
        // The mod path is passed as narrow UTF-8 bytes.
        fixed (byte* path = mods)
            aot.ModDirectory = new NativeString256(path, mods.Length, false);

        ModHost.InitializeAotManaged(aot);
        // The system is registered after AOT init has created Services and before
        // InitializeManaged runs.
        ModHost.Services!.RegisterSystem<CountingSystem>();
        var pointers = ModHost.InitializeManaged(new HostInitParams
        {
            EcsApiPointers = store.EcsApiPointers,
            ArchetypePointers = store.ArchetypePointers,
            NetworkTimePointers = new NetworkTimePointers { GetCurrentTime = &CurrentTime },
            RpcApiPointers = new RpcApiPointers { NameMessageCode = &NameMessageCode },
        });

        // The returned pointer is turned into a managed delegate and called once with 0.05 and
        // 2.0.
        Marshal.GetDelegateForFunctionPointer<TickSystemsDelegate>(pointers.TickSystems)(0.05f, 2.0);

        // Systems tick as server writes at the network time.
        Assert.Equal([(new UpdateTick(0.05f, 2.0), Now)], ModHost.Services.Resolve<CountingSystem>().Updates);
        // The loader that read the manifests before InitializeManaged is the one that names their codes.
        Assert.Equal("Deliver (Fixture.Mod)", Named[14]);
    }
}
