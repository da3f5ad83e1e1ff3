using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Ixdetro.Native.Container;
using BraviLor.SDK.Attributes;
using BraviLor.SDK.Entities;
using BraviLor.Relay.Common.Oblivion.ECS.Components;
using BraviLor.Relay.Common.Oblivion.ECS.Values;

namespace OblivionMp.Sdk.Common.Archetypes;

/// <summary>
/// Generated static accessors for the <see cref="AlchemyForm"/> archetype.
/// </summary>
[EditorBrowsable(EditorBrowsableState.Never)]
public static class AlchemyFormAccessors
{
    public static bool Has(in EntityHandle handle)
        => handle.HasComponent<AlchemyFormComponent>();

    // getters / setters ------------------------------------------------

    public static uint GetValue(in EntityHandle handle)
        => handle.GetComponent<AlchemyFormComponent>().Value;

    public static void SetValue(in EntityHandle handle, uint value)
        => handle.Write<AlchemyFormComponent, uint>(AlchemyFormComponent.Fields.Value, value);

    public static bool TryGetValue(in EntityHandle handle, out uint value)
    {
        if (handle.TryGetComponent<AlchemyFormComponent>(out var component))
        {
            value = component.Value;
            return true;
        }

        value = default;
        return false;
    }

    public static float GetWeight(in EntityHandle handle)
        => handle.GetComponent<AlchemyFormComponent>().Weight;

    public static void SetWeight(in EntityHandle handle, float value)
        => handle.Write<AlchemyFormComponent, float>(AlchemyFormComponent.Fields.Weight, value);

    public static bool TryGetWeight(in EntityHandle handle, out float value)
    {
        if (handle.TryGetComponent<AlchemyFormComponent>(out var component))
        {
            value = component.Weight;
            return true;
        }

        value = default;
        return false;
    }

    public static byte GetFlags(in EntityHandle handle)
        => handle.GetComponent<AlchemyFormComponent>().Flags;

    public static void SetFlags(in EntityHandle handle, byte value)
        => handle.Write<AlchemyFormComponent, byte>(AlchemyFormComponent.Fields.Flags, value);

    public static bool TryGetFlags(in EntityHandle handle, out byte value)
    {
        if (handle.TryGetComponent<AlchemyFormComponent>(out var component))
        {
            value = component.Flags;
            return true;
        }

        value = default;
        return false;
    }

    public static NativeString256 GetName(in EntityHandle handle)
        => handle.GetComponent<AlchemyFormComponent>().Name;

    public static void SetName(in EntityHandle handle, NativeString256 value)
        => handle.Write<AlchemyFormComponent, NativeString256>(AlchemyFormComponent.Fields.Name, value);

    public static bool TryGetName(in EntityHandle handle, out NativeString256 value)
    {
        if (handle.TryGetComponent<AlchemyFormComponent>(out var component))
        {
            value = component.Name;
            return true;
        }

        value = default;
        return false;
    }

    public static NativeString256 GetModelPath(in EntityHandle handle)
        => handle.GetComponent<AlchemyFormComponent>().ModelPath;

    public static void SetModelPath(in EntityHandle handle, NativeString256 value)
        => handle.Write<AlchemyFormComponent, NativeString256>(AlchemyFormComponent.Fields.ModelPath, value);

    public static bool TryGetModelPath(in EntityHandle handle, out NativeString256 value)
    {
        if (handle.TryGetComponent<AlchemyFormComponent>(out var component))
        {
            value = component.ModelPath;
            return true;
        }

        value = default;
        return false;
    }

    public static NativeString256 GetIconPath(in EntityHandle handle)
        => handle.GetComponent<AlchemyFormComponent>().IconPath;

    public static void SetIconPath(in EntityHandle handle, NativeString256 value)
        => handle.Write<AlchemyFormComponent, NativeString256>(AlchemyFormComponent.Fields.IconPath, value);

    public static bool TryGetIconPath(in EntityHandle handle, out NativeString256 value)
    {
        if (handle.TryGetComponent<AlchemyFormComponent>(out var component))
        {
            value = component.IconPath;
            return true;
        }

        value = default;
        return false;
    }

    // container: effects -----------------------------------------------

    public static NativeList<MagicEffectEntry>.ReadOnly GetEffects(scoped in EntityHandle handle)
        => handle.GetComponent<AlchemyFormComponent>().GetEffects();

    public static void SetEffects(scoped in EntityHandle handle, in NativeList<MagicEffectEntry> value)
    {
        if (!handle.Mirrors<AlchemyFormComponent, NativeList<MagicEffectEntry>>(AlchemyFormComponent.Fields.Effects))
            return;

        handle.GetComponent<AlchemyFormComponent>().SetEffects(value);
    }

    public static MagicEffectEntry GetEffects(scoped in EntityHandle handle, int index)
        => handle.GetComponent<AlchemyFormComponent>().GetEffects(index);

    public static void SetEffects(scoped in EntityHandle handle, int index, in MagicEffectEntry value)
    {
        if (!handle.Mirrors<AlchemyFormComponent, NativeList<MagicEffectEntry>>(AlchemyFormComponent.Fields.Effects))
            return;

        handle.GetComponent<AlchemyFormComponent>().SetEffects(index, value);
    }

    public static bool ContainsEffects(scoped in EntityHandle handle, in MagicEffectEntry value)
        => handle.GetComponent<AlchemyFormComponent>().ContainsEffects(value);

    public static void AddEffects(scoped in EntityHandle handle, in MagicEffectEntry value)
    {
        if (!handle.Mirrors<AlchemyFormComponent, NativeList<MagicEffectEntry>>(AlchemyFormComponent.Fields.Effects))
            return;

        handle.GetComponent<AlchemyFormComponent>().AddEffects(value);
    }

    public static void InsertEffects(scoped in EntityHandle handle, int index, in MagicEffectEntry value)
    {
        if (!handle.Mirrors<AlchemyFormComponent, NativeList<MagicEffectEntry>>(AlchemyFormComponent.Fields.Effects))
            return;

        handle.GetComponent<AlchemyFormComponent>().InsertEffects(index, value);
    }

    public static MagicEffectEntry RemoveAtEffects(scoped in EntityHandle handle, int index)
    {
        if (!handle.Mirrors<AlchemyFormComponent, NativeList<MagicEffectEntry>>(AlchemyFormComponent.Fields.Effects))
            return default;

        return handle.GetComponent<AlchemyFormComponent>().RemoveAtEffects(index);
    }

    public static void ClearEffects(scoped in EntityHandle handle)
    {
        if (!handle.Mirrors<AlchemyFormComponent, NativeList<MagicEffectEntry>>(AlchemyFormComponent.Fields.Effects))
            return;

        handle.GetComponent<AlchemyFormComponent>().ClearEffects();
    }

    public static int EffectsCount(scoped in EntityHandle handle)
        => handle.GetComponent<AlchemyFormComponent>().EffectsCount;

    /// <summary>Component set for the archetype (root components + subarchetype components).</summary>
    public static BraviLor.SDK.Archetypes.ComponentSet Components { get; } = BraviLor.SDK.Archetypes.ComponentSet.Archetype(true, BraviLor.SDK.Archetypes.ComponentSet.Of<AlchemyFormComponent>());
}

/// <summary>Scoped accessor for generated container fields on <see cref="AlchemyForm"/>.</summary>
public readonly ref struct AlchemyFormEffects
{
    private readonly EntityHandle _handle;

    public AlchemyFormEffects(in EntityHandle handle)
    {
        _handle = handle;
    }

    public NativeList<MagicEffectEntry>.ReadOnly Get()
        => AlchemyFormAccessors.GetEffects(in _handle);

    public void Set(in NativeList<MagicEffectEntry> value)
        => AlchemyFormAccessors.SetEffects(in _handle, value);

    public MagicEffectEntry Get(int index)
        => AlchemyFormAccessors.GetEffects(in _handle, index);

    public void Set(int index, in MagicEffectEntry value)
        => AlchemyFormAccessors.SetEffects(in _handle, index, value);

    public bool Contains(in MagicEffectEntry value)
        => AlchemyFormAccessors.ContainsEffects(in _handle, value);

    public void Add(in MagicEffectEntry value)
        => AlchemyFormAccessors.AddEffects(in _handle, value);

    public void Insert(int index, in MagicEffectEntry value)
        => AlchemyFormAccessors.InsertEffects(in _handle, index, value);

    public MagicEffectEntry RemoveAt(int index)
        => AlchemyFormAccessors.RemoveAtEffects(in _handle, index);

    public void Clear()
        => AlchemyFormAccessors.ClearEffects(in _handle);

    public int Count => AlchemyFormAccessors.EffectsCount(in _handle);
}

[EditorBrowsable(EditorBrowsableState.Never)]
internal static class AlchemyFormDeclared
{
    [ModuleInitializer]
    public static void Register() => BraviLor.SDK.Archetypes.ArchetypeRegistry.Declare(typeof(AlchemyForm));
}
