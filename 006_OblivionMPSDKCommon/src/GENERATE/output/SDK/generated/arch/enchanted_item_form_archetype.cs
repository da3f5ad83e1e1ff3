using System.ComponentModel;
using System.Numerics;
using System.Runtime.CompilerServices;
using System.Text.Json;
using LiteNetLib.Utils;
using Microsoft.Extensions.DependencyInjection;
using BraviLor.Api.Idents;
using BraviLor.Api.Multiplayer.ECS.Components;
using BraviLor.Api.Multiplayer.ECS.Tags;
using BraviLor.Native.Container;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Entities;
using OblivionMP.SDK.Common.Archetypes.Mixins;
using BraviLor.Relay.Common.Oblivion.ECS.Components;
using BraviLor.Relay.Common.Oblivion.ECS.Values;

namespace OblivionMP.SDK.Common.Archetypes;

/// <summary>The live Effects list inside an <see cref="EntityHandle"/>. Not dirty-tracked.</summary>
public readonly ref struct EnchantedItemFormEffects
{
    private readonly EntityHandle _handle;

    public EnchantedItemFormEffects(in EntityHandle handle) => _handle = handle;

    public BraviLor.Native.Container.NativeList<BraviLor.Relay.Common.Oblivion.ECS.Values.MagicEffectEntry>.ReadOnly Get() => EnchantedItemFormAccessors.GetEffects(in _handle);
    public void Set(in BraviLor.Native.Container.NativeList<BraviLor.Relay.Common.Oblivion.ECS.Values.MagicEffectEntry> value) => EnchantedItemFormAccessors.SetEffects(in _handle, in value);
    public BraviLor.Relay.Common.Oblivion.ECS.Values.MagicEffectEntry Get(int index) => EnchantedItemFormAccessors.GetEffects(in _handle, index);
    public void Set(int index, in BraviLor.Relay.Common.Oblivion.ECS.Values.MagicEffectEntry value) => EnchantedItemFormAccessors.SetEffects(in _handle, index, in value);
    public bool Contains(in BraviLor.Relay.Common.Oblivion.ECS.Values.MagicEffectEntry value) => EnchantedItemFormAccessors.ContainsEffects(in _handle, in value);
    public void Add(in BraviLor.Relay.Common.Oblivion.ECS.Values.MagicEffectEntry value) => EnchantedItemFormAccessors.AddEffects(in _handle, in value);
    public void Insert(int index, in BraviLor.Relay.Common.Oblivion.ECS.Values.MagicEffectEntry value) => EnchantedItemFormAccessors.InsertEffects(in _handle, index, in value);
    public BraviLor.Relay.Common.Oblivion.ECS.Values.MagicEffectEntry RemoveAt(int index) => EnchantedItemFormAccessors.RemoveAtEffects(in _handle, index);
    public void Clear() => EnchantedItemFormAccessors.ClearEffects(in _handle);
    public int Count => EnchantedItemFormAccessors.EffectsCount(in _handle);
}

[EditorBrowsable(EditorBrowsableState.Never)]
internal static class EnchantedItemFormDeclared
{
#if WRITE_SDK
	[System.Runtime.CompilerServices.ModuleInitializer]
	public static void Register() => BraviLor.SDK.Archetypes.ArchetypeRegistry.Declare(typeof(global::OblivionMP.SDK.Common.Archetypes.EnchantedItemForm));
#endif
}
