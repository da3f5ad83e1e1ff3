/*
 * Round-trips RPC payload values through LiteNetLib, and checks that a list count larger than the
 * data remaining is refused with a FormatException.
 */
using BraviLor.Relay.Common.Oblivion.ECS.Values;
using BraviLor.Relay.Common.Oblivion.Rpc.Values;
using LiteNetLib.Utils;

namespace BraviLor.Relay.Common.Oblivion.Tests;

public class RpcPayloadTests
{
    [Fact]
    public void Discovered_leveled_lists_cross_the_wire_with_their_entries()
    {
        var entry = new LeveledListEntryData { Level = 5, Count = 2, Form = 0x0002D0A1, Kind = FormType.Creature };
        // The second entry is a copy that differs only in Level, so the read list must keep the
        // entries' order and every field.
        var sent = new DiscoveredLeveledListsData
        {
            Lists = [new LeveledListData { FormId = 0x00016F41, ChanceNone = 10, Flags = 0x3, Template = 7, Entries = [entry, entry with { Level = 9 }] }]
        };
        var writer = new NetDataWriter();
        writer.Put(sent);

        var read = new NetDataReader(writer).Get<DiscoveredLeveledListsData>();

        var list = Assert.Single(read.Lists);
        Assert.Equal((0x00016F41u, (byte)10, (byte)0x3, 7u), (list.FormId, list.ChanceNone, list.Flags, list.Template));
        Assert.Equal([entry, entry with { Level = 9 }], list.Entries);
    }

    [Fact]
    public void A_list_count_beyond_the_data_left_is_refused()
    {
        var writer = new NetDataWriter();
        writer.Put((byte)FormType.Furniture);
        // An int count of 1000 follows the FormType byte, with no element bytes after it.
        writer.Put(1000);

        Assert.Throws<FormatException>(() => new NetDataReader(writer).Get<DiscoveredCellActorsData>());
    }
}
