/*
 * Holds an NPC template's form id, level values and base item list as a networked, savable
 * component. The item list keeps its default value until Init allocates it, so Init must run
 * before the list is used.
 */
using LiteNetLib.Utils;
using BraviLor.Api.Attributes;
using BraviLor.Api.ECS.Components;
using BraviLor.Api.Generators;
using BraviLor.Api.Multiplayer.ECS.Components;
using BraviLor.Api.Multiplayer.Generators;
using BraviLor.Api.Saves;
using BraviLor.Api.Serialization;
using BraviLor.Native.LowLevel;
using BraviLor.Relay.Common.Oblivion.ECS.Values;

namespace BraviLor.Relay.Common.Oblivion.ECS.Components;

/// <summary>
/// Components APIs:
/// Method Access
/// </summary>
[DeriveINetworkedComponent(SerializableMode.All)]
[DeriveSavableComponent]
public partial struct NpcTemplateComponent : INativeInit
{
    private FormId _id;

    private int _level;

    [BoolNativeAccessMethods]
    private byte _pcLevelOffset;

    private ushort _calcMin;

    private ushort _calcMax;
    
    [NativeListAccessMethods]
    private Native.Container.NativeList<BaseContainerItem> _items;

    public void Init(AllocatorKind allocatorKind)
    {
        // Reserves an initial capacity of 8 items in the allocator the caller chose.
        _items = new Native.Container.NativeList<BaseContainerItem>(8, allocatorKind);
    }
}
