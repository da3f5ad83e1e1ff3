/*
 * Covers the chat mod's contracts: ChatLine values written one after another on a NetDataWriter
 * must read back field by field and consume the whole buffer, and the plugin host must shift the
 * chat manifest's message codes by its offset and report each code's name. Naming goes through an
 * unmanaged callback handed to the host as a function pointer, which records into a static
 * dictionary that the test then reads. The host is set up with InitializeAotManaged and then
 * InitializeManaged, backed by an in-memory entity store.
 */
using System.Runtime.InteropServices;
using System.Text;
using BraviLor.Api.Idents;
using BraviLor.Native.Container;
using BraviLor.Relay.Server.PluginHost;
using BraviLor.Relay.Server.Sdk.Ecs;
using BraviLor.Relay.Server.Sdk.Interop;
using BraviLor.Relay.Server.Sdk.Rpc;
using LiteNetLib.Utils;

namespace OblivionMp.ChatMod.Common.Tests;

public unsafe class ChatContractsTests
{
    /// <summary>
    /// Static because the unmanaged callback below cannot capture instance state; it fills up
    /// during host initialization and is read afterwards.
    /// </summary>
    private static readonly Dictionary<ushort, string> Named = new();

    /// <summary>
    /// The host calls this through a plain function pointer, so it must be static and carry
    /// UnmanagedCallersOnly; name points to length UTF-8 bytes.
    /// </summary>
    [UnmanagedCallersOnly]
    private static void NameMessageCode(nint context, ushort code, byte* name, int length) =>
        Named[code] = Encoding.UTF8.GetString(name, length);

    [Fact]
    public void ChatLine_round_trips_on_the_wire()
    {
        var writer = new NetDataWriter();
        ChatLine.FromPlayer(new PlayerId(3), "Jauffre", "To Weynon Priory.").Serialize(writer);
        ChatLine.FromServer(ChatLineKind.System, "Server restarts soon").Serialize(writer);

        var reader = new NetDataReader(writer);
        ChatLine player = default, notice = default;
        // Lines are read back in the order they were written, each Deserialize consuming exactly
        // one line.
        player.Deserialize(reader);
        notice.Deserialize(reader);

        Assert.Equal((ChatLineKind.Player, new PlayerId(3), "Jauffre", "To Weynon Priory."),
            (player.Kind, player.Sender, player.Nickname, player.Text));
        // A server line carries PlayerId.Server as its sender and no nickname.
        Assert.Equal((ChatLineKind.System, PlayerId.Server, "", "Server restarts soon"),
            (notice.Kind, notice.Sender, notice.Nickname, notice.Text));
        // EndOfData shows the two lines used every written byte, with nothing left over.
        Assert.True(reader.EndOfData);
    }

    [Fact]
    public void The_host_gives_the_chat_manifest_its_offset_and_names_its_codes()
    {
        // The contracts library lies beside the host, next to an (empty) mods folder.
        var mods = Encoding.UTF8.GetBytes(Directory.CreateTempSubdirectory("mods").FullName);
        var aot = new AotInitParams();
        // The path bytes are pinned only for the NativeString256 construction inside this
        // statement.
        fixed (byte* path = mods)
            aot.ModDirectory = new NativeString256(path, mods.Length, false);
        using var store = new InMemoryEntityStore();

        ModHost.InitializeAotManaged(aot);
        ModHost.InitializeManaged(new HostInitParams
        {
            EcsApiPointers = store.EcsApiPointers,
            ArchetypePointers = store.ArchetypePointers,
            RpcApiPointers = new RpcApiPointers { NameMessageCode = &NameMessageCode },
        });

        var offset = ServerRpcManifest.Offset;
        // The chat manifest's codes 13 and 14 are registered at 13 + offset and 14 + offset, each
        // named as member (assembly).
        Assert.Equal("DeliverMessage (OblivionMp.ChatMod.Common)", Named[(ushort)(13 + offset)]);
        Assert.Equal("SubmitMessage (OblivionMp.ChatMod.Common)", Named[(ushort)(14 + offset)]);
    }
}
