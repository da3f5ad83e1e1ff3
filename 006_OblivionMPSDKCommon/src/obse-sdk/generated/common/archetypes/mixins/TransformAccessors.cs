using System.ComponentModel;
using OblivionMP.SDK.Common.Archetypes;
using BraviLor.SDK.Archetypes.Core;
using BraviLor.Relay.Common.Oblivion.ECS.Components;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Attributes;
using BraviLor.SDK.Attributes.Generated;
using BraviLor.SDK.Entities;
using System.Numerics;

// ReSharper disable once CheckNamespace
namespace OblivionMP.SDK.Common.Archetypes.Mixins;

#nullable enable

[EditorBrowsable(EditorBrowsableState.Never)]
public static class TransformAccessors
{
    /// <summary>
    /// Returns <c>true</c> when the entity carries the <c>Transform</c> component.
    /// </summary>
    public static bool Has(in EntityHandle handle) => handle.HasComponent<TransformComponent>();
    public static Vector3 GetPosition(in EntityHandle handle)
        => handle.GetComponent<TransformComponent>().Position;
    public static void SetPosition(in EntityHandle handle, Vector3 value)
        => handle.Write<TransformComponent, Vector3>(TransformComponent.Fields.Position, value);
    /// <summary>
    /// Attempts to read <c>Transform.Position</c> when the entity carries the
    /// component. Returns <c>false</c> and sets <paramref name="value"/> to default
    /// when absent.
    /// </summary>
    public static bool TryGetPosition(in EntityHandle handle, out Vector3 value)
    {
        if (handle.TryGetComponent<TransformComponent>(out var c)) { value = c.Position; return true; }
        value = default;
        return false;
    }
    public static float GetRotation(in EntityHandle handle)
        => handle.GetComponent<TransformComponent>().Rotation;
    public static void SetRotation(in EntityHandle handle, float value)
        => handle.Write<TransformComponent, float>(TransformComponent.Fields.Rotation, value);
    /// <summary>
    /// Attempts to read <c>Transform.Rotation</c> when the entity carries the
    /// component. Returns <c>false</c> and sets <paramref name="value"/> to default
    /// when absent.
    /// </summary>
    public static bool TryGetRotation(in EntityHandle handle, out float value)
    {
        if (handle.TryGetComponent<TransformComponent>(out var c)) { value = c.Rotation; return true; }
        value = default;
        return false;
    }

    public static ComponentSet Components { get; } = ComponentSet.Of<TransformComponent>();
}
