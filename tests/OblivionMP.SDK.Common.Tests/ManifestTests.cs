/*
 * Checks the OblivionMP manifests against the relay's ModLoader and its contracts against the
 * manifest codes. It reflects into the loader's non-public static TryReadMessageNames with an
 * offset of 100. A second test sets NetworkedEventManifest.Offset to 100 and checks that each
 * event contract's Code is its manifest constant plus 100.
 */
using System.Reflection;
using BraviLor.Api.Multiplayer.Protocol.Enums;
using OblivionMP.SDK.Common.Events;

namespace OblivionMP.SDK.Common.Tests;

public class ManifestTests
{
    private const ushort Offset = 100;

    /// <summary>ModLoader's own check: the first TotalEventCount *Code constants run on from 13 + offset.</summary>
    private static List<(RelayMessageCode Code, string Name)>? MessageNames(Type manifest, string id, ushort count)
    {
        // Bound by name and binding flags, so a renamed or reshaped loader method makes this null
        // and the test throws.
        MethodInfo check = typeof(BraviLor.Relay.Server.PluginHost.ModHost).Assembly
            .GetType("BraviLor.Relay.Server.PluginHost.ModLoader")!
            .GetMethod("TryReadMessageNames", BindingFlags.Static | BindingFlags.NonPublic)!;
        // The last slot receives the out list, read back from args[4] after Invoke when the check
        // returns true.
        object?[] args = [manifest, id, count, Offset, null];
        return (bool)check.Invoke(null, args)! ? (List<(RelayMessageCode, string)>)args[4]! : null;
    }

    [Fact]
    public void Both_manifests_pass_the_loaders_code_order_check()
    {
        var rpcs = MessageNames(typeof(ServerRpcManifest), ServerRpcManifest.Id, ServerRpcManifest.TotalEventCount);
        var events = MessageNames(typeof(NetworkedEventManifest), NetworkedEventManifest.Id, NetworkedEventManifest.TotalEventCount);

        // 12 RPC names, the first at 13 + 100 = 113; 28 event names, the last (index 27) at 13 +
        // 27 + 100 = 140.
        Assert.Equal(12, rpcs!.Count);
        Assert.Equal(("DiscoveredCellActors (OblivionMP.SDK.Common)", (RelayMessageCode)113), (rpcs[0].Name, rpcs[0].Code));
        Assert.Equal(28, events!.Count);
        Assert.Equal(("WeatherChangeEvent (OblivionMP.SDK.Common)", (RelayMessageCode)140), (events[27].Name, events[27].Code));
    }

    [Fact]
    public void Every_event_contract_sends_its_events_manifest_code_moved_by_the_offset()
    {
        // A static setting that stays set for the rest of the process.
        NetworkedEventManifest.Offset = Offset;
        var contracts = typeof(NetworkedEventManifest).Assembly.GetTypes()
            .Where(type => type.Name.EndsWith("EventContract") && !type.IsAbstract)
            .ToList();

        Assert.Equal(NetworkedEventManifest.TotalEventCount, contracts.Count);
        foreach (Type contract in contracts)
        {
            // "WeatherChangeEventContract" becomes "WeatherChangeEvent", whose manifest constant
            // is read from the field "WeatherChangeEventCode".
            string eventName = contract.Name[..^"Contract".Length];
            // Added as ushort: a constant of 40 with offset 100 gives 140.
            var expected = (RelayMessageCode)(ushort)((ushort)(RelayMessageCode)typeof(NetworkedEventManifest)
                .GetField(eventName + "Code")!.GetValue(null)! + Offset);
            // The event name is in the compared tuple, so a failure names the contract.
            Assert.Equal((eventName, expected), (eventName, (RelayMessageCode)contract.GetProperty("Code")!.GetValue(Activator.CreateInstance(contract))!));
        }
    }
}
