/*
 * Gives static, handle-based access to the single BaseId field of BaseIdComponent. It offers a
 * presence check, a direct read, a field-level write through the component's Fields descriptor,
 * and a Try read that reports whether the component exists.
 */
using System.Buffers.Binary;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Archetypes.Core;
using BraviLor.SDK.Entities;
using BraviLor.Relay.Common.Oblivion.ECS.Components;
using BraviLor.Relay.Common.Oblivion.ECS.Values;

namespace OblivionMP.SDK.Common.Archetypes.Mixins;

/// <summary>
/// Accessors for the
/// <see cref="BraviLor.Relay.Common.Oblivion.ECS.Components.BaseIdComponent"/> component.
/// </summary>
[EditorBrowsable(EditorBrowsableState.Never)]
public static class BaseIdMixinAccessors
{
    public static bool Has(in EntityHandle handle)
        => handle.HasComponent<BraviLor.Relay.Common.Oblivion.ECS.Components.BaseIdComponent>();

    /// <summary>
    /// Reads the component directly with no presence check, so call Has or use TryGetBaseId when
    /// the entity may lack it.
    /// </summary>
    public static NetworkFormId GetBaseId(in EntityHandle handle)
        => handle.GetComponent<BraviLor.Relay.Common.Oblivion.ECS.Components.BaseIdComponent>().BaseId;

    /// <summary>
    /// Targets the BaseId field descriptor, so the call passes one field value and not a whole
    /// component.
    /// </summary>
    public static void SetBaseId(in EntityHandle handle, NetworkFormId value)
        => handle.Write(
            BraviLor.Relay.Common.Oblivion.ECS.Components.BaseIdComponent.Fields.BaseId,
            value);

    public static bool TryGetBaseId(in EntityHandle handle, out NetworkFormId value)
    {
        if (handle.TryGetComponent<BraviLor.Relay.Common.Oblivion.ECS.Components.BaseIdComponent>(out var c))
        {
            value = c.BaseId;
            return true;
        }
        // When the component is missing, this returns false and sets value to
        // default(NetworkFormId).
        value = default;
        return false;
    }

    /// <summary>
    /// ComponentSet containing only BaseIdComponent, in the form ArchetypeRegistry.Extend takes.
    /// </summary>
    public static global::BraviLor.SDK.Archetypes.ComponentSet Components { get; }
        = global::BraviLor.SDK.Archetypes.ComponentSet.Of<BraviLor.Relay.Common.Oblivion.ECS.Components.BaseIdComponent>();
}
