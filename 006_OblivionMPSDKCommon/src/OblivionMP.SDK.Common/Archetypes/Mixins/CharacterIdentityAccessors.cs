/*
 * Gives handle-based access to the five fields of CharacterIdentityComponent: Name as a
 * NativeString256, Race, Class and Birthsign as FormId values, and the IsFemale flag. Every field
 * follows the same pattern: a direct read, a write through the component's Fields descriptor, and
 * a Try read that reports whether the component exists. Each Try read calls TryGetComponent on its
 * own, so reading several fields that way repeats the component lookup once per field.
 */
using System.Buffers.Binary;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Archetypes.Core;
using BraviLor.SDK.Entities;
using BraviLor.Relay.Common.Oblivion.ECS.Components;
using BraviLor.Api.Idents;

namespace OblivionMP.SDK.Common.Archetypes.Mixins;

/// <summary>
/// Accessors for the
/// <see cref="BraviLor.Relay.Common.Oblivion.ECS.Components.CharacterIdentityComponent"/> component.
/// </summary>
[EditorBrowsable(EditorBrowsableState.Never)]
public static class CharacterIdentityAccessors
{
    /// <summary>
    /// True when the entity carries CharacterIdentityComponent. The plain Get methods below do not
    /// make this check themselves.
    /// </summary>
    public static bool Has(in EntityHandle handle)
        => handle.HasComponent<BraviLor.Relay.Common.Oblivion.ECS.Components.CharacterIdentityComponent>();

    /// <summary>
    /// Returns the component's Name field as a NativeString256, with no presence check.
    /// </summary>
    public static BraviLor.Native.Container.NativeString256 GetName(in EntityHandle handle)
        => handle.GetComponent<BraviLor.Relay.Common.Oblivion.ECS.Components.CharacterIdentityComponent>().Name;

    /// <summary>
    /// Targets the Name field descriptor. The other four fields each have their own setter and
    /// descriptor.
    /// </summary>
    public static void SetName(in EntityHandle handle, BraviLor.Native.Container.NativeString256 value)
        => handle.Write(
            BraviLor.Relay.Common.Oblivion.ECS.Components.CharacterIdentityComponent.Fields.Name,
            value);

    /// <summary>
    /// A missing component gives false, with value set to default(NativeString256).
    /// </summary>
    public static bool TryGetName(in EntityHandle handle, out BraviLor.Native.Container.NativeString256 value)
    {
        if (handle.TryGetComponent<BraviLor.Relay.Common.Oblivion.ECS.Components.CharacterIdentityComponent>(out var c))
        {
            value = c.Name;
            return true;
        }
        value = default;
        return false;
    }

    /// <summary>
    /// Race, Class and Birthsign all share the FormId type, so passing one in place of another
    /// still compiles. Only the method name selects the field.
    /// </summary>
    public static BraviLor.Relay.Common.Oblivion.FormId GetRace(in EntityHandle handle)
        => handle.GetComponent<BraviLor.Relay.Common.Oblivion.ECS.Components.CharacterIdentityComponent>().Race;

    public static void SetRace(in EntityHandle handle, BraviLor.Relay.Common.Oblivion.FormId value)
        => handle.Write(
            BraviLor.Relay.Common.Oblivion.ECS.Components.CharacterIdentityComponent.Fields.Race,
            value);

    /// <summary>
    /// A missing component gives false, with value set to default(FormId).
    /// </summary>
    public static bool TryGetRace(in EntityHandle handle, out BraviLor.Relay.Common.Oblivion.FormId value)
    {
        if (handle.TryGetComponent<BraviLor.Relay.Common.Oblivion.ECS.Components.CharacterIdentityComponent>(out var c))
        {
            value = c.Race;
            return true;
        }
        value = default;
        return false;
    }

    public static bool GetIsFemale(in EntityHandle handle)
        => handle.GetComponent<BraviLor.Relay.Common.Oblivion.ECS.Components.CharacterIdentityComponent>().IsFemale;

    /// <summary>
    /// Writes the IsFemale field through its own descriptor.
    /// </summary>
    public static void SetIsFemale(in EntityHandle handle, bool value)
        => handle.Write(
            BraviLor.Relay.Common.Oblivion.ECS.Components.CharacterIdentityComponent.Fields.IsFemale,
            value);

    /// <summary>
    /// A missing component gives false with value false, the same value as a present component
    /// holding false, so check the return value.
    /// </summary>
    public static bool TryGetIsFemale(in EntityHandle handle, out bool value)
    {
        if (handle.TryGetComponent<BraviLor.Relay.Common.Oblivion.ECS.Components.CharacterIdentityComponent>(out var c))
        {
            value = c.IsFemale;
            return true;
        }
        value = default;
        return false;
    }

    /// <summary>
    /// Reads Class with no presence check.
    /// </summary>
    public static BraviLor.Relay.Common.Oblivion.FormId GetClass(in EntityHandle handle)
        => handle.GetComponent<BraviLor.Relay.Common.Oblivion.ECS.Components.CharacterIdentityComponent>().Class;

    public static void SetClass(in EntityHandle handle, BraviLor.Relay.Common.Oblivion.FormId value)
        => handle.Write(
            BraviLor.Relay.Common.Oblivion.ECS.Components.CharacterIdentityComponent.Fields.Class,
            value);

    public static bool TryGetClass(in EntityHandle handle, out BraviLor.Relay.Common.Oblivion.FormId value)
    {
        if (handle.TryGetComponent<BraviLor.Relay.Common.Oblivion.ECS.Components.CharacterIdentityComponent>(out var c))
        {
            value = c.Class;
            return true;
        }
        value = default;
        return false;
    }

    public static BraviLor.Relay.Common.Oblivion.FormId GetBirthsign(in EntityHandle handle)
        => handle.GetComponent<BraviLor.Relay.Common.Oblivion.ECS.Components.CharacterIdentityComponent>().Birthsign;

    public static void SetBirthsign(in EntityHandle handle, BraviLor.Relay.Common.Oblivion.FormId value)
        => handle.Write(
            BraviLor.Relay.Common.Oblivion.ECS.Components.CharacterIdentityComponent.Fields.Birthsign,
            value);

    /// <summary>
    /// Gives the same absent-component result as TryGetRace: false and default(FormId).
    /// </summary>
    public static bool TryGetBirthsign(in EntityHandle handle, out BraviLor.Relay.Common.Oblivion.FormId value)
    {
        if (handle.TryGetComponent<BraviLor.Relay.Common.Oblivion.ECS.Components.CharacterIdentityComponent>(out var c))
        {
            value = c.Birthsign;
            return true;
        }
        value = default;
        return false;
    }

    /// <summary>
    /// ComponentSet containing only CharacterIdentityComponent, in the form
    /// ArchetypeRegistry.Extend takes.
    /// </summary>
    public static global::BraviLor.SDK.Archetypes.ComponentSet Components { get; }
        = global::BraviLor.SDK.Archetypes.ComponentSet.Of<BraviLor.Relay.Common.Oblivion.ECS.Components.CharacterIdentityComponent>();
}
