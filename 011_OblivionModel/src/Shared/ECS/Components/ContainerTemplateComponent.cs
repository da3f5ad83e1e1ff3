/*
 * Holds a container's state as an ECS struct component: byte-sized masks and flags, a merchant
 * reference id, a barter gold amount and a native list of items. The item list is only allocated
 * when Init is called with an allocator kind.
 */
using System;
using Friflo.Engine.ECS;
using BraviLor.Api.Attributes;
using BraviLor.Api.ECS.Components;
using BraviLor.Api.Generators;
using BraviLor.Api.Multiplayer.Generators;
using BraviLor.Api.Serialization;
using BraviLor.Native.Container;
using BraviLor.Native.LowLevel;
using BraviLor.Native.Logging;
using BraviLor.Relay.Common.Oblivion.ECS.Values;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using BraviLor.Api.Mapping.Tags;

namespace BraviLor.Relay.Common.Oblivion.ECS.Components;

[EditorBrowsable(EditorBrowsableState.Never)]
[DeriveINetworkedComponent(SerializableMode.MappingApiOnly)]
[DeriveSavableComponent]
public partial struct ContainerTemplateComponent : IServerAuthoritative<Entity>, INativeInit
{
    /// <summary>
    /// Each thread has its own copy of these six lists, and on every thread they start at their
    /// default value.
    /// </summary>
    [ThreadStatic]
    private static NativeList<BaseContainerItem> _threadLocal0, _threadLocal1, _threadLocal2, _threadLocal3, _threadLocal4, _threadLocal5;
    private byte _dirtyMask;
    private byte _apiMask;
    [BoolNativeAccessMethods]
    private byte _isOwnedByMerchant;
    [BoolNativeAccessMethods]
    private byte _respawns;
    [BoolNativeAccessMethods]
    private byte _isRollPending;
    private uint _merchantRefId;
    private int _barterGold;
    private NativeList<BaseContainerItem> _items;

    public void Init(AllocatorKind allocatorKind)
    {
        // The list starts with capacity for 8 items from the caller's allocator, and calling Init
        // again assigns a new list over the existing one.
        _items = new NativeList<BaseContainerItem>(8, allocatorKind, NativeLogLevel.Trace);
    }
}
