using System;
using System.Runtime.CompilerServices;
using global::BraviLor.SDK.Archetypes.Core;
using global::BraviLor.SDK.Archetypes;
using global::BraviLor.SDK.Entities;
using global::BraviLor.Relay.Common.Oblivion.ECS.Values;
using global::BraviLor.Native.Container;

#pragma warning disable CS0108, CS0109, CS8981

namespace OblivionMP.SDK.Common.Archetypes.Mixins;

/// <summary>
/// Handle-level accessors for the LevelScaling mixin.
/// </summary>
[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
public static class LevelScalingAccessors
{
    /// <summary>True when the backing component is present. Applies to any entity carrying the archetype.</summary>
    public static bool Has(in global::BraviLor.SDK.Entities.EntityHandle handle) => handle.HasComponent<global::BraviLor.Relay.Common.Oblivion.ECS.Components.ScalingComponent>();

    /// <summary>Reads the field value. Applies to any entity carrying the archetype.</summary>
    public static global::BraviLor.Relay.Common.Oblivion.ECS.Values.ScalingPolicy GetPolicy(in global::BraviLor.SDK.Entities.EntityHandle handle) => handle.GetComponent<global::BraviLor.Relay.Common.Oblivion.ECS.Components.ScalingComponent>().Policy;

    /// <summary>Writes the field value, marking the entity for sync. Applies to any entity carrying the archetype.</summary>
    public static void SetPolicy(in global::BraviLor.SDK.Entities.EntityHandle handle, global::BraviLor.Relay.Common.Oblivion.ECS.Values.ScalingPolicy value) => handle.Write<global::BraviLor.Relay.Common.Oblivion.ECS.Components.ScalingComponent, global::BraviLor.Relay.Common.Oblivion.ECS.Values.ScalingPolicy>(global::BraviLor.Relay.Common.Oblivion.ECS.Components.ScalingComponent.Fields.Policy, value, global::BraviLor.SDK.Entities.WriteKind.Mirror);

    /// <summary>Reads the field value. Applies to any entity carrying the archetype.</summary>
    public static float GetLevelBlend(in global::BraviLor.SDK.Entities.EntityHandle handle) => handle.GetComponent<global::BraviLor.Relay.Common.Oblivion.ECS.Components.ScalingComponent>().LevelBlend;

    /// <summary>Writes the field value, marking the entity for sync. Applies to any entity carrying the archetype.</summary>
    public static void SetLevelBlend(in global::BraviLor.SDK.Entities.EntityHandle handle, float value) => handle.Write<global::BraviLor.Relay.Common.Oblivion.ECS.Components.ScalingComponent, float>(global::BraviLor.Relay.Common.Oblivion.ECS.Components.ScalingComponent.Fields.LevelBlend, value, global::BraviLor.SDK.Entities.WriteKind.Mirror);

    /// <summary>Reads the field value only if the backing component is present. Applies to any entity carrying the archetype.</summary>
    public static bool TryGetLevelBlend(in global::BraviLor.SDK.Entities.EntityHandle handle, out float value)
    {
        if (handle.TryGetComponent<global::BraviLor.Relay.Common.Oblivion.ECS.Components.ScalingComponent>(out var component))
        {
            value = component.LevelBlend;
            return true;
        }

        value = default;
        return false;
    }

    /// <summary>
    /// The full component set for LevelScaling  — every component this archetype’s fields
    /// read or write.
    /// </summary>
    public static global::BraviLor.SDK.Archetypes.ComponentSet Components { get; } = global::BraviLor.SDK.Archetypes.ComponentSet.Of<global::BraviLor.Relay.Common.Oblivion.ECS.Components.ScalingComponent>();
}

[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
internal static class LevelScalingExtends
{
    [global::System.Runtime.CompilerServices.ModuleInitializerAttribute]
    public static void Register() => global::BraviLor.SDK.Archetypes.ArchetypeRegistry.Extend(typeof(global::BraviLor.SDK.Archetypes.Core.World), typeof(global::OblivionMP.SDK.Common.Archetypes.Mixins.LevelScaling), global::OblivionMP.SDK.Common.Archetypes.Mixins.LevelScalingAccessors.Components);
}

/// <summary>Archetype-level accessors for the LevelScaling mixin applied to the World archetype.</summary>
[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
public static class LevelScalingOnWorld
{
    extension(in global::BraviLor.SDK.Archetypes.Core.World shape)
    {
        /// <summary>Shape accessor on <see cref="global::BraviLor.SDK.Archetypes.Core.World"/> (swappable over any entity). Reads the <c>Policy</c> field value.</summary>
        public global::BraviLor.Relay.Common.Oblivion.ECS.Values.ScalingPolicy Policy
        {
            get
            {
                var handle = global::BraviLor.SDK.Entities.EntityHandle.Of(in shape);
                return global::OblivionMP.SDK.Common.Archetypes.Mixins.LevelScalingAccessors.GetPolicy(in handle);
            }
            set
            {
                var handle = global::BraviLor.SDK.Entities.EntityHandle.Of(in shape);
                global::OblivionMP.SDK.Common.Archetypes.Mixins.LevelScalingAccessors.SetPolicy(in handle, value);
            }
        }

        /// <summary>Shape accessor on <see cref="global::BraviLor.SDK.Archetypes.Core.World"/> (swappable over any entity). Reads the <c>LevelBlend</c> field value.</summary>
        public float LevelBlend
        {
            get
            {
                var handle = global::BraviLor.SDK.Entities.EntityHandle.Of(in shape);
                return global::OblivionMP.SDK.Common.Archetypes.Mixins.LevelScalingAccessors.GetLevelBlend(in handle);
            }
            set
            {
                var handle = global::BraviLor.SDK.Entities.EntityHandle.Of(in shape);
                global::OblivionMP.SDK.Common.Archetypes.Mixins.LevelScalingAccessors.SetLevelBlend(in handle, value);
            }
        }
    }

    /// <summary>Convenience setter over the named property <c>Policy</c> on <see cref="global::BraviLor.SDK.Archetypes.Core.World"/>.</summary>
    public static void SetPolicy(this in global::BraviLor.SDK.Archetypes.Core.World shape, global::BraviLor.Relay.Common.Oblivion.ECS.Values.ScalingPolicy value)
    {
        var handle = global::BraviLor.SDK.Entities.EntityHandle.Of(in shape);
        global::OblivionMP.SDK.Common.Archetypes.Mixins.LevelScalingAccessors.SetPolicy(in handle, value);
    }

    /// <summary>Convenience setter over the named property <c>LevelBlend</c> on <see cref="global::BraviLor.SDK.Archetypes.Core.World"/>.</summary>
    public static void SetLevelBlend(this in global::BraviLor.SDK.Archetypes.Core.World shape, float value)
    {
        var handle = global::BraviLor.SDK.Entities.EntityHandle.Of(in shape);
        global::OblivionMP.SDK.Common.Archetypes.Mixins.LevelScalingAccessors.SetLevelBlend(in handle, value);
    }
}
