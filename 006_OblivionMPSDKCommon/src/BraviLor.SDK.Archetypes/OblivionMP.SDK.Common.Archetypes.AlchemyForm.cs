using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Numerics;
using System.Runtime.CompilerServices;
using BraviLor.Api.Multiplayer.ECS.Tags;
using BraviLor.Native.Container;
using BraviLor.Relay.Common.Oblivion.ECS.Components;
using BraviLor.Relay.Common.Oblivion.ECS.Values;
using BraviLor.Relay.Common.Oblivion.ECS.Values.Scripting;
using BraviLor.SDK.Entities;
using BraviLor.SDK.Archetypes;

namespace OblivionMP.SDK.Common.Archetypes
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public static class AlchemyFormAccessors
    {
        /// <summary>
        /// Whether <c>handle</c> currently carries the underlying component.
        /// </summary>
        public static bool Has(in EntityHandle handle) => handle.HasComponent<AlchemyFormComponent>();
        /// <summary>
        /// Gold cost of the ingredient.
        /// </summary>
        public static uint GetValue(in EntityHandle handle) => handle.GetComponent<AlchemyFormComponent>().Value;
        /// <summary>
        /// Sets <see cref="AlchemyFormComponent.Value"/> through the typed value accessor. Local peer is the only writer (request-protocol off by default).
        /// </summary>
        public static void SetValue(in EntityHandle handle, uint value) => handle.Write<AlchemyFormComponent, uint>(AlchemyFormComponent.Fields.Value, value, WriteKind.Override);
        /// <summary>
        /// Tries to read the component; returns <c>false</c> when absent.
        /// </summary>
        public static bool TryGetValue(in EntityHandle handle, out uint value)
        {
            if (handle.TryGetComponent<AlchemyFormComponent>(out AlchemyFormComponent component))
            {
                value = component.Value;
                return true;
            }
            value = default;
            return false;
        }
        /// <summary>
        /// Weight (pounds) of one instance.
        /// </summary>
        public static float GetWeight(in EntityHandle handle) => handle.GetComponent<AlchemyFormComponent>().Weight;
        /// <summary>
        /// Sets <see cref="AlchemyFormComponent.Weight"/> through the typed value accessor. Local peer is the only writer (request-protocol off by default).
        /// </summary>
        public static void SetWeight(in EntityHandle handle, float value) => handle.Write<AlchemyFormComponent, float>(AlchemyFormComponent.Fields.Weight, value, WriteKind.Override);
        /// <summary>
        /// Tries to read the component; returns <c>false</c> when absent.
        /// </summary>
        public static bool TryGetWeight(in EntityHandle handle, out float value)
        {
            if (handle.TryGetComponent<AlchemyFormComponent>(out AlchemyFormComponent component))
            {
                value = component.Weight;
                return true;
            }
            value = default;
            return false;
        }
        /// <summary>
        /// Packed flags: AutoCalculate (0x1), IsFood (0x2), RemoveChance as 5-bit field at shift 2.
        /// </summary>
        public static byte GetFlags(in EntityHandle handle) => handle.GetComponent<AlchemyFormComponent>().Flags;
        /// <summary>
        /// Sets <see cref="AlchemyFormComponent.Flags"/> through the typed value accessor. Local peer is the only writer (request-protocol off by default).
        /// </summary>
        public static void SetFlags(in EntityHandle handle, byte value) => handle.Write<AlchemyFormComponent, byte>(AlchemyFormComponent.Fields.Flags, value, WriteKind.Override);
        /// <summary>
        /// Tries to read the component; returns <c>false</c> when absent.
        /// </summary>
        public static bool TryGetFlags(in EntityHandle handle, out byte value)
        {
            if (handle.TryGetComponent<AlchemyFormComponent>(out AlchemyFormComponent component))
            {
                value = component.Flags;
                return true;
            }
            value = default;
            return false;
        }
        /// <summary>
        /// Display name (FULL subrecord).
        /// </summary>
        public static NativeString256 GetName(in EntityHandle handle) => handle.GetComponent<AlchemyFormComponent>().Name;
        /// <summary>
        /// Sets <see cref="AlchemyFormComponent.Name"/> through the typed value accessor. Local peer is the only writer (request-protocol off by default).
        /// </summary>
        public static void SetName(in EntityHandle handle, NativeString256 value) => handle.Write<AlchemyFormComponent, NativeString256>(AlchemyFormComponent.Fields.Name, value, WriteKind.Override);
        /// <summary>
        /// Tries to read the component; returns <c>false</c> when absent.
        /// </summary>
        public static bool TryGetName(in EntityHandle handle, out NativeString256 value)
        {
            if (handle.TryGetComponent<AlchemyFormComponent>(out AlchemyFormComponent component))
            {
                value = component.Name;
                return true;
            }
            value = default;
            return false;
        }
        /// <summary>
        /// 3-D model path (MODL).
        /// </summary>
        public static NativeString256 GetModelPath(in EntityHandle handle) => handle.GetComponent<AlchemyFormComponent>().ModelPath;
        /// <summary>
        /// Sets <see cref="AlchemyFormComponent.ModelPath"/> through the typed value accessor. Local peer is the only writer (request-protocol off by default).
        /// </summary>
        public static void SetModelPath(in EntityHandle handle, NativeString256 value) => handle.Write<AlchemyFormComponent, NativeString256>(AlchemyFormComponent.Fields.ModelPath, value, WriteKind.Override);
        /// <summary>
        /// Tries to read the component; returns <c>false</c> when absent.
        /// </summary>
        public static bool TryGetModelPath(in EntityHandle handle, out NativeString256 value)
        {
            if (handle.TryGetComponent<AlchemyFormComponent>(out AlchemyFormComponent component))
            {
                value = component.ModelPath;
                return true;
            }
            value = default;
            return false;
        }
        /// <summary>
        /// Inventory icon path (ICON).
        /// </summary>
        public static NativeString256 GetIconPath(in EntityHandle handle) => handle.GetComponent<AlchemyFormComponent>().IconPath;
        /// <summary>
        /// Sets <see cref="AlchemyFormComponent.IconPath"/> through the typed value accessor. Local peer is the only writer (request-protocol off by default).
        /// </summary>
        public static void SetIconPath(in EntityHandle handle, NativeString256 value) => handle.Write<AlchemyFormComponent, NativeString256>(AlchemyFormComponent.Fields.IconPath, value, WriteKind.Override);
        /// <summary>
        /// Tries to read the component; returns <c>false</c> when absent.
        /// </summary>
        public static bool TryGetIconPath(in EntityHandle handle, out NativeString256 value)
        {
            if (handle.TryGetComponent<AlchemyFormComponent>(out AlchemyFormComponent component))
            {
                value = component.IconPath;
                return true;
            }
            value = default;
            return false;
        }
        /// <summary>
        /// The alchemy effects embedded in this ingredient. Order is the EF1/EF2/EF3 order from the ESP, because potion crafting depends on it (first effect is the major one for fast crafting).
        /// </summary>
        public static NativeList<MagicEffectEntry>.ReadOnly GetEffects(scoped in EntityHandle handle) => handle.GetComponent<AlchemyFormComponent>().GetEffects();

        /// <summary>
        /// Sets <see cref="AlchemyFormComponent.Effects"/> through the typed collection accessor.
        /// </summary>
        public static void SetEffects(scoped in EntityHandle handle, in NativeList<MagicEffectEntry> value)
        {
            if (!handle.Mirrors<AlchemyFormComponent, NativeList<MagicEffectEntry>>(AlchemyFormComponent.Fields.Effects)) return;
            handle.GetComponent<AlchemyFormComponent>().SetEffects(in value);
        }

        public static MagicEffectEntry GetEffects(scoped in EntityHandle handle, int index) => handle.GetComponent<AlchemyFormComponent>().GetEffects(index);

        public static void SetEffects(scoped in EntityHandle handle, int index, in MagicEffectEntry value)
        {
            if (!handle.Mirrors<AlchemyFormComponent, NativeList<MagicEffectEntry>>(AlchemyFormComponent.Fields.Effects)) return;
            handle.GetComponent<AlchemyFormComponent>().SetEffects(index, in value);
        }

        public static bool ContainsEffects(scoped in EntityHandle handle, in MagicEffectEntry value) => handle.GetComponent<AlchemyFormComponent>().ContainsEffects(in value);

        public static void AddEffects(scoped in EntityHandle handle, in MagicEffectEntry value)
        {
            if (!handle.Mirrors<AlchemyFormComponent, NativeList<MagicEffectEntry>>(AlchemyFormComponent.Fields.Effects)) return;
            handle.GetComponent<AlchemyFormComponent>().AddEffects(in value);
        }

        public static void InsertEffects(scoped in EntityHandle handle, int index, in MagicEffectEntry value)
        {
            if (!handle.Mirrors<AlchemyFormComponent, NativeList<MagicEffectEntry>>(AlchemyFormComponent.Fields.Effects)) return;
            handle.GetComponent<AlchemyFormComponent>().InsertEffects(index, in value);
        }

        public static MagicEffectEntry RemoveAtEffects(scoped in EntityHandle handle, int index)
        {
            if (!handle.Mirrors<AlchemyFormComponent, NativeList<MagicEffectEntry>>(AlchemyFormComponent.Fields.Effects)) return default;
            return handle.GetComponent<AlchemyFormComponent>().RemoveAtEffects(index);
        }

        public static void ClearEffects(scoped in EntityHandle handle)
        {
            if (!handle.Mirrors<AlchemyFormComponent, NativeList<MagicEffectEntry>>(AlchemyFormComponent.Fields.Effects)) return;
            handle.GetComponent<AlchemyFormComponent>().ClearEffects();
        }

        public static int EffectsCount(scoped in EntityHandle handle) => handle.GetComponent<AlchemyFormComponent>().EffectsCount;

        /// <summary>
        /// Provides the native <see cref="ComponentSet"/> for this type.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static ComponentSet Components { get; } = ComponentSet.Archetype(true
            , ComponentSet.Of<AlchemyFormComponent>()
            );


    }
}
