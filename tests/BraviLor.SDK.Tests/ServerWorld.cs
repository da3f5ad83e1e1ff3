/*
 * Builds a server entity API and ServerEntities over an in-memory store, plus an RpcApi whose
 * SendToOne is the unmanaged Send below. The Sent list is held by a GCHandle whose IntPtr is the
 * RPC context, so Send can turn the context back into the list and append each message.
 * HealthComponent keeps one float field with a dirty bit and an API-change bit.
 */
using System.Runtime.InteropServices;
using BraviLor.Api.Mapping.Data;
using BraviLor.Api.Multiplayer.ECS.Components;
using BraviLor.Relay.Server.Sdk.Ecs;
using BraviLor.Relay.Server.Sdk.Rpc;
using BraviLor.SDK.Server.Entities;

namespace BraviLor.SDK.Tests;

/// <summary>A server's entities over the in-memory store, and the messages its relay sent.</summary>
internal sealed unsafe class ServerWorld : IDisposable
{
    private readonly InMemoryEntityStore _store = new();
    /// <summary>
    /// Keeps Sent reachable from the native context pointer until Dispose frees it.
    /// </summary>
    private GCHandle _sent;

    public ServerWorld()
    {
        Api = new ServerEntityApi(_store.EcsApiPointers, _store.ArchetypePointers,
            new ModComponentIds(_store.EcsApiPointers.GetComponentIdByName));
        Entities = new ServerEntities(Api);
        // Sent is already set by its property initializer, which runs before the constructor body,
        // so the handle wraps the real list.
        _sent = GCHandle.Alloc(Sent);
        Relay = new RpcApi(new RpcApiPointers { Context = GCHandle.ToIntPtr(_sent), SendToOne = &Send });
    }

    public ServerEntityApi Api { get; }

    public ServerEntities Entities { get; }

    public RpcApi Relay { get; }

    public List<(byte Player, byte[] Message)> Sent { get; } = new();

    public void Dispose()
    {
        // The handle is freed before the store is disposed; any Send after this would find no
        // list.
        _sent.Free();
        _store.Dispose();
    }

    /// <summary>
    /// Copies the bytes, since the native pointer is only read during this call.
    /// </summary>
    [UnmanagedCallersOnly]
    private static void Send(nint context, byte player, byte* message, int length, byte method) =>
        ((List<(byte, byte[])>)GCHandle.FromIntPtr(context).Target!).Add((player, new Span<byte>(message, length).ToArray()));
}

/// <summary>A networked component with one field, as the generator writes them.</summary>
internal struct HealthComponent : INetworkedComponent
{
    private float _hp;
    private byte _dirtyMask;
    private byte _apiMask;

    /// <summary>
    /// Each write sets dirty bit 0, even when the value does not change.
    /// </summary>
    public float Hp { readonly get => _hp; set { _hp = value; _dirtyMask |= 1; } }

    public readonly bool IsDirty => _dirtyMask != 0;

    public readonly bool ChangedFromApi => _apiMask != 0;

    public void ClearApiFlag() => _apiMask = 0;

    /// <summary>
    /// For field 0 the mask is ANDed with ~1 (0xFE), clearing only that bit.
    /// </summary>
    public void ClearApiFlag(int field) => _apiMask &= (byte)~(1 << field);

    public void ClearDirty(int field) => _dirtyMask &= (byte)~(1 << field);

    /// <summary>
    /// Field index 0. The plain setter goes through Hp and marks the field dirty; the API setter
    /// also sets API bit 0 and ignores its int argument. The last delegate reports whether that bit
    /// is set.
    /// </summary>
    public static readonly Field<HealthComponent, float> HpField = new(
        0,
        static c => c.Hp,
        static (ref HealthComponent c, float v) => c.Hp = v,
        static (ref HealthComponent c, float v, int _) => { c.Hp = v; c._apiMask |= 1; },
        static c => (c._apiMask & 1) != 0);
}
