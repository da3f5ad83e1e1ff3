/*
 * Reads and writes the two fields of the script policy component on an entity handle. Getters
 * fetch the component and pick one field, while setters write a single field through the handle,
 * keyed by the component's field identifier.
 */
#nullable enable
#pragma warning disable

using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Entities;
using System.ComponentModel;
using System.Numerics;
using global::BraviLor.Relay.Common.Oblivion.ECS.Components;
using global::BraviLor.Relay.Common.Oblivion.ECS.Values.Scripting;

namespace OblivionMP.SDK.Common.Archetypes.Mixins;

[EditorBrowsable(EditorBrowsableState.Never)]
public static class ScriptPolicyAccessors
{
    /// Presence test on the component attached to <paramref name="handle"/>.
    public static bool Has(in EntityHandle handle) => handle.HasComponent<ScriptPolicyComponent>();
    /// <summary>
    /// Returns the Run field of the component currently attached to the handle.
    /// </summary>
    public static ScriptRunPolicy GetRun(in global::BraviLor.SDK.Entities.EntityHandle handle) => handle.GetComponent<ScriptPolicyComponent>().Run;
    /// <summary>
    /// Writes only the Run field, addressed by its field identifier, so Target is left as it was.
    /// </summary>
    public static void SetRun(in global::BraviLor.SDK.Entities.EntityHandle handle, ScriptRunPolicy value) => handle.Write<ScriptPolicyComponent, ScriptRunPolicy>(ScriptPolicyComponent.Fields.Run, value);
    public static ScriptTargetPolicy GetTarget(in global::BraviLor.SDK.Entities.EntityHandle handle) => handle.GetComponent<ScriptPolicyComponent>().Target;
    public static void SetTarget(in global::BraviLor.SDK.Entities.EntityHandle handle, ScriptTargetPolicy value) => handle.Write<ScriptPolicyComponent, ScriptTargetPolicy>(ScriptPolicyComponent.Fields.Target, value);
    /// <summary>
    /// Set holding just the script policy component, built once when the class initializes.
    /// </summary>
    public static ComponentSet Components { get; } = ComponentSet.Of<ScriptPolicyComponent>();
}
