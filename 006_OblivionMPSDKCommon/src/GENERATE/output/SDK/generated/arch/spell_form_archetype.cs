using System;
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

/// <summary>Zero-allocation accessors for SpellFormComponent. Auto-generated; do not edit.</summary>
[EditorBrowsable(EditorBrowsableState.Never)]
public static class SpellFormAccessors
{
    /// <summary>True if the component is present on this handle.</summary>
    public static bool Has(in BraviLor.SDK.Entities.EntityHandle handle) => handle.HasComponent<BraviLor.Relay.Common.Oblivion.ECS.Components.SpellFormComponent>();

    /// <summary>Zero-copy read; returns a default value when the component is absent.</summary>
    public static uint GetMagickaCost(in BraviLor.SDK.Entities.EntityHandle handle) => handle.GetComponent<BraviLor.Relay.Common.Oblivion.ECS.Components.SpellFormComponent>().MagickaCost;
    /// <summary>Applies <paramref name="value"/> and broadcasts it.</summary>
    public static void SetMagickaCost(in BraviLor.SDK.Entities.EntityHandle handle, uint value) => handle.Write<BraviLor.Relay.Common.Oblivion.ECS.Components.SpellFormComponent, uint>(BraviLor.Relay.Common.Oblivion.ECS.Components.SpellFormComponent.Fields.MagickaCost, value, BraviLor.SDK.Entities.WriteKind.Mirror);
    /// <summary>Zero-copy try-read of the component value; returns false when the component is absent.</summary>
    public static bool TryGetMagickaCost(in BraviLor.SDK.Entities.EntityHandle handle, out uint value)
    {
        if (handle.TryGetComponent<BraviLor.Relay.Common.Oblivion.ECS.Components.SpellFormComponent>(out var c)) { value = c.MagickaCost; return true; }
        value = default; return false;
    }
    /// <summary>Zero-copy read; returns a default value when the component is absent.</summary>
    public static BraviLor.Relay.Common.Oblivion.ECS.Values.SpellType GetSpellType(in BraviLor.SDK.Entities.EntityHandle handle) => handle.GetComponent<BraviLor.Relay.Common.Oblivion.ECS.Components.SpellFormComponent>().SpellType;
    /// <summary>Applies <paramref name="value"/> and broadcasts it.</summary>
    public static void SetSpellType(in BraviLor.SDK.Entities.EntityHandle handle, BraviLor.Relay.Common.Oblivion.ECS.Values.SpellType value) => handle.Write<BraviLor.Relay.Common.Oblivion.ECS.Components.SpellFormComponent, BraviLor.Relay.Common.Oblivion.ECS.Values.SpellType>(BraviLor.Relay.Common.Oblivion.ECS.Components.SpellFormComponent.Fields.SpellType, value, BraviLor.SDK.Entities.WriteKind.Mirror);
    /// <summary>Zero-copy try-read of the component value; returns false when the component is absent.</summary>
    public static bool TryGetSpellType(in BraviLor.SDK.Entities.EntityHandle handle, out BraviLor.Relay.Common.Oblivion.ECS.Values.SpellType value)
    {
        if (handle.TryGetComponent<BraviLor.Relay.Common.Oblivion.ECS.Components.SpellFormComponent>(out var c)) { value = c.SpellType; return true; }
        value = default; return false;
    }
    /// <summary>Zero-copy read; returns a default value when the component is absent.</summary>
    public static byte GetFlags(in BraviLor.SDK.Entities.EntityHandle handle) => handle.GetComponent<BraviLor.Relay.Common.Oblivion.ECS.Components.SpellFormComponent>().Flags;
    /// <summary>Applies <paramref name="value"/> and broadcasts it.</summary>
    public static void SetFlags(in BraviLor.SDK.Entities.EntityHandle handle, byte value) => handle.Write<BraviLor.Relay.Common.Oblivion.ECS.Components.SpellFormComponent, byte>(BraviLor.Relay.Common.Oblivion.ECS.Components.SpellFormComponent.Fields.Flags, value, BraviLor.SDK.Entities.WriteKind.Mirror);
    /// <summary>Zero-copy try-read of the component value; returns false when the component is absent.</summary>
    public static bool TryGetFlags(in BraviLor.SDK.Entities.EntityHandle handle, out byte value)
    {
        if (handle.TryGetComponent<BraviLor.Relay.Common.Oblivion.ECS.Components.SpellFormComponent>(out var c)) { value = c.Flags; return true; }
        value = default; return false;
    }
    /// <summary>The live Effects list; not dirty-tracked.</summary>
    public static BraviLor.Native.Container.NativeList<BraviLor.Relay.Common.Oblivion.ECS.Values.MagicEffectEntry>.ReadOnly GetEffects(scoped in BraviLor.SDK.Entities.EntityHandle handle) => handle.GetComponent<BraviLor.Relay.Common.Oblivion.ECS.Components.SpellFormComponent>().GetEffects();
    /// <inheritdoc cref="GetEffects(in BraviLor.SDK.Entities.EntityHandle)"/>
    public static void SetEffects(scoped in BraviLor.SDK.Entities.EntityHandle handle, in BraviLor.Native.Container.NativeList<BraviLor.Relay.Common.Oblivion.ECS.Values.MagicEffectEntry> value) { if (!handle.Mirrors<BraviLor.Relay.Common.Oblivion.ECS.Components.SpellFormComponent, BraviLor.Native.Container.NativeList<BraviLor.Relay.Common.Oblivion.ECS.Values.MagicEffectEntry>>(BraviLor.Relay.Common.Oblivion.ECS.Components.SpellFormComponent.Fields.Effects)) return; handle.GetComponent<BraviLor.Relay.Common.Oblivion.ECS.Components.SpellFormComponent>().SetEffects(in value); }
    /// <inheritdoc cref="GetEffects(in BraviLor.SDK.Entities.EntityHandle)"/>
    public static BraviLor.Relay.Common.Oblivion.ECS.Values.MagicEffectEntry GetEffects(scoped in BraviLor.SDK.Entities.EntityHandle handle, int index) => handle.GetComponent<BraviLor.Relay.Common.Oblivion.ECS.Components.SpellFormComponent>().GetEffects(index);
    /// <inheritdoc cref="GetEffects(in BraviLor.SDK.Entities.EntityHandle)"/>
    public static void SetEffects(scoped in BraviLor.SDK.Entities.EntityHandle handle, int index, in BraviLor.Relay.Common.Oblivion.ECS.Values.MagicEffectEntry value) { if (!handle.Mirrors<BraviLor.Relay.Common.Oblivion.ECS.Components.SpellFormComponent, BraviLor.Native.Container.NativeList<BraviLor.Relay.Common.Oblivion.ECS.Values.MagicEffectEntry>>(BraviLor.Relay.Common.Oblivion.ECS.Components.SpellFormComponent.Fields.Effects)) return; handle.GetComponent<BraviLor.Relay.Common.Oblivion.ECS.Components.SpellFormComponent>().SetEffects(index, in value); }
    /// <inheritdoc cref="GetEffects(in BraviLor.SDK.Entities.EntityHandle)"/>
    public static bool ContainsEffects(scoped in BraviLor.SDK.Entities.EntityHandle handle, in BraviLor.Relay.Common.Oblivion.ECS.Values.MagicEffectEntry value) => handle.GetComponent<BraviLor.Relay.Common.Oblivion.ECS.Components.SpellFormComponent>().ContainsEffects(in value);
    /// <inheritdoc cref="GetEffects(in BraviLor.SDK.Entities.EntityHandle)"/>
    public static void AddEffects(scoped in BraviLor.SDK.Entities.EntityHandle handle, in BraviLor.Relay.Common.Oblivion.ECS.Values.MagicEffectEntry value) { if (!handle.Mirrors<BraviLor.Relay.Common.Oblivion.ECS.Components.SpellFormComponent, BraviLor.Native.Container.NativeList<BraviLor.Relay.Common.Oblivion.ECS.Values.MagicEffectEntry>>(BraviLor.Relay.Common.Oblivion.ECS.Components.SpellFormComponent.Fields.Effects)) return; handle.GetComponent<BraviLor.Relay.Common.Oblivion.ECS.Components.SpellFormComponent>().AddEffects(in value); }
    /// <inheritdoc cref="GetEffects(in BraviLor.SDK.Entities.EntityHandle)"/>
    public static void InsertEffects(scoped in BraviLor.SDK.Entities.EntityHandle handle, int index, in BraviLor.Relay.Common.Oblivion.ECS.Values.MagicEffectEntry value) { if (!handle.Mirrors<BraviLor.Relay.Common.Oblivion.ECS.Components.SpellFormComponent, BraviLor.Native.Container.NativeList<BraviLor.Relay.Common.Oblivion.ECS.Values.MagicEffectEntry>>(BraviLor.Relay.Common.Oblivion.ECS.Components.SpellFormComponent.Fields.Effects)) return; handle.GetComponent<BraviLor.Relay.Common.Oblivion.ECS.Components.SpellFormComponent>().InsertEffects(index, in value); }
    /// <inheritdoc cref="GetEffects(in BraviLor.SDK.Entities.EntityHandle)"/>
    public static BraviLor.Relay.Common.Oblivion.ECS.Values.MagicEffectEntry RemoveAtEffects(scoped in BraviLor.SDK.Entities.EntityHandle handle, int index) => handle.Mirrors<BraviLor.Relay.Common.Oblivion.ECS.Components.SpellFormComponent, BraviLor.Native.Container.NativeList<BraviLor.Relay.Common.Oblivion.ECS.Values.MagicEffectEntry>>(BraviLor.Relay.Common.Oblivion.ECS.Components.SpellFormComponent.Fields.Effects) ? handle.GetComponent<BraviLor.Relay.Common.Oblivion.ECS.Components.SpellFormComponent>().RemoveAtEffects(index) : default;
    /// <inheritdoc cref="GetEffects(in BraviLor.SDK.Entities.EntityHandle)"/>
    public static void ClearEffects(scoped in BraviLor.SDK.Entities.EntityHandle handle) { if (!handle.Mirrors<BraviLor.Relay.Common.Oblivion.ECS.Components.SpellFormComponent, BraviLor.Native.Container.NativeList<BraviLor.Relay.Common.Oblivion.ECS.Values.MagicEffectEntry>>(BraviLor.Relay.Common.Oblivion.ECS.Components.SpellFormComponent.Fields.Effects)) return; handle.GetComponent<BraviLor.Relay.Common.Oblivion.ECS.Components.SpellFormComponent>().ClearEffects(); }
    /// <inheritdoc cref="GetEffects(in BraviLor.SDK.Entities.EntityHandle)"/>
    public static int EffectsCount(scoped in BraviLor.SDK.Entities.EntityHandle handle) => handle.GetComponent<BraviLor.Relay.Common.Oblivion.ECS.Components.SpellFormComponent>().EffectsCount;

    public static BraviLor.SDK.Archetypes.ComponentSet Components { get; } = BraviLor.SDK.Archetypes.ComponentSet.Archetype(isSealed: true, BraviLor.SDK.Archetypes.ComponentSet.Of<BraviLor.Relay.Common.Oblivion.ECS.Components.SpellFormComponent>());
}

/// <summary>The live Effects list inside an <see cref="EntityHandle"/>. Not dirty-tracked.</summary>
public readonly ref struct SpellFormEffects
{
    private readonly EntityHandle _handle;

    public SpellFormEffects(in EntityHandle handle) => _handle = handle;

    public BraviLor.Native.Container.NativeList<BraviLor.Relay.Common.Oblivion.ECS.Values.MagicEffectEntry>.ReadOnly Get() => SpellFormAccessors.GetEffects(in _handle);
    public void Set(in BraviLor.Native.Container.NativeList<BraviLor.Relay.Common.Oblivion.ECS.Values.MagicEffectEntry> value) => SpellFormAccessors.SetEffects(in _handle, in value);
    public BraviLor.Relay.Common.Oblivion.ECS.Values.MagicEffectEntry Get(int index) => SpellFormAccessors.GetEffects(in _handle, index);
    public void Set(int index, in BraviLor.Relay.Common.Oblivion.ECS.Values.MagicEffectEntry value) => SpellFormAccessors.SetEffects(in _handle, index, in value);
    public bool Contains(in BraviLor.Relay.Common.Oblivion.ECS.Values.MagicEffectEntry value) => SpellFormAccessors.ContainsEffects(in _handle, in value);
    public void Add(in BraviLor.Relay.Common.Oblivion.ECS.Values.MagicEffectEntry value) => SpellFormAccessors.AddEffects(in _handle, in value);
    public void Insert(int index, in BraviLor.Relay.Common.Oblivion.ECS.Values.MagicEffectEntry value) => SpellFormAccessors.InsertEffects(in _handle, index, in value);
    public BraviLor.Relay.Common.Oblivion.ECS.Values.MagicEffectEntry RemoveAt(int index) => SpellFormAccessors.RemoveAtEffects(in _handle, index);
    public void Clear() => SpellFormAccessors.ClearEffects(in _handle);
    public int Count => SpellFormAccessors.EffectsCount(in _handle);
}

[EditorBrowsable(EditorBrowsableState.Never)]
internal static class SpellFormDeclared
{
#if WRITE_SDK
	[System.Runtime.CompilerServices.ModuleInitializer]
	public static void Register() => BraviLor.SDK.Archetypes.ArchetypeRegistry.Declare(typeof(global::OblivionMP.SDK.Common.Archetypes.SpellForm));
#endif
}
