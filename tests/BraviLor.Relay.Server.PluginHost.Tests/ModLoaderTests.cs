/*
 * Loads the fixture mods folder with a fresh loader and checks how message codes are numbered.
 * Each manifest set gets an offset, sets are ordered by id, RPC sets are counted before event
 * sets, and a global code is the declared code plus the offset. The offsets live in static
 * properties on the manifest types, so these tests run one at a time in the Host collection.
 * TryReadMessageNames is also called directly on small classes of constants.
 */
using System.Reflection;
using BraviLor.Api.Multiplayer.Protocol.Enums;
using BraviLor.Api.Multiplayer.RPC;
using BraviLor.Relay.Server.Sdk.Ecs.Components;
using Microsoft.Extensions.Logging;

namespace BraviLor.Relay.Server.PluginHost.Tests;

[Collection("Host")]
public class ModLoaderTests
{
    /// <summary>
    /// ModHostTests also hands this path to the host as its mod directory.
    /// </summary>
    internal static readonly string ModsPath = Path.Combine(AppContext.BaseDirectory, "mods");

    private static (ModLoader Loader, ListLogger Logger) Load()
    {
        var logger = new ListLogger();
        var loader = new ModLoader(new ModComponentRegistry(default, new ModComponentManager(), logger), logger);
        var services = new Services();
        services.Container.Register<RpcOffsetProvider>();
        loader.LoadFrom(ModsPath, services);
        return (loader, logger);
    }

    private static Assembly FixtureMod =>
        AppDomain.CurrentDomain.GetAssemblies().Single(a => a.GetName().Name == "PluginHostFixtureMod");

    [Fact]
    public void Loads_the_server_package_and_gives_each_manifest_set_its_codes_in_id_order()
    {
        var (loader, _) = Load();

        var package = loader.PackageOf(FixtureMod);
        Assert.Equal((0, "Fixture.Mod"), (package!.Value.Index, package.Value.Package.Manifest.UniqueId));

        // "A.Local" (1 code) sorts before "Fixture.Mod" (2 codes); the event sets are counted after the RPC sets.
        Assert.Equal(0, LocalManifests.ServerRpcManifest.Offset);
        // Fixture.Mod sorts after A.Local, so its offset is 1, past A.Local's single code.
        Assert.Equal((ushort)1, FixtureMod.GetType("PluginHostFixtureMod.ServerRpcManifest")!.GetProperty("Offset")!.GetValue(null));
        // Global code is declared code plus offset: Ping 13 + 0 = 13, Deliver 13 + 1 = 14, Submit
        // 14 + 1 = 15.
        Assert.Equal(
            [((RelayMessageCode)13, "Ping (A.Local)"), ((RelayMessageCode)14, "Deliver (Fixture.Mod)"), ((RelayMessageCode)15, "Submit (Fixture.Mod)")],
            loader.MessageNames.Take(3));
    }

    [Fact]
    public void One_manifest_set_loaded_in_two_sizes_is_reported_and_both_copies_share_one_offset()
    {
        var (_, logger) = Load();

        // Both copies of Fixture.Events share an id but declare different totals; the local copy
        // declares 2.
        Assert.Contains(logger.Entries, e => e.Level == LogLevel.Error && e.Message.Contains("Fixture.Events is loaded in two sizes"));
        // Event sets come after the 1 + 2 = 3 RPC codes, so both copies get offset 3.
        Assert.Equal((ushort)3, LocalManifests.NetworkedEventManifest.Offset);
        Assert.Equal((ushort)3, FixtureMod.GetType("PluginHostFixtureMod.NetworkedEventManifest")!.GetProperty("Offset")!.GetValue(null));
    }

    [Fact]
    public void Message_names_need_every_code_declared_in_order_from_13()
    {
        // With a count of 2 and an offset of 5, codes 13 and 14 become 18 and 19. The expected
        // names drop the Code suffix and add the id in parentheses.
        Assert.True(ModLoader.TryReadMessageNames(typeof(InOrder), "X", 2, 5, out var names));
        Assert.Equal([((RelayMessageCode)18, "First (X)"), ((RelayMessageCode)19, "Second (X)")], names);

        // The read fails when the constants are declared out of order, and when the count asks for
        // 3 codes but only 2 are declared.
        Assert.False(ModLoader.TryReadMessageNames(typeof(OutOfOrder), "X", 2, 5, out _));
        Assert.False(ModLoader.TryReadMessageNames(typeof(InOrder), "X", 3, 5, out _));
    }

    private static class InOrder
    {
        public const RelayMessageCode FirstCode = (RelayMessageCode)13;
        public const RelayMessageCode SecondCode = (RelayMessageCode)14;
    }

    private static class OutOfOrder
    {
        /// <summary>
        /// The same two codes as InOrder, declared in reverse.
        /// </summary>
        public const RelayMessageCode SecondCode = (RelayMessageCode)14;
        public const RelayMessageCode FirstCode = (RelayMessageCode)13;
    }
}
