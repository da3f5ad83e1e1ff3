/*
 * Exposes the five fields of the default script policy component (quests, dialogue results,
 * actors, objects and targets) in two layers. The accessor class reads a field by fetching the
 * component from an entity handle, and writes one field at a time through the handle's field-keyed
 * write. The World extensions turn a World into a handle with EntityHandle.Of on every access and
 * forward to those accessors, so World code can read and assign the policies as if they were
 * properties of the world itself.
 */
#nullable enable
#pragma warning disable

using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Archetypes.Core;
using BraviLor.SDK.Entities;
using System.ComponentModel;
using System.Numerics;
using global::BraviLor.Relay.Common.Oblivion.ECS.Components;
using global::BraviLor.Relay.Common.Oblivion.ECS.Values.Scripting;

namespace OblivionMP.SDK.Common.Archetypes.Mixins;

/// <summary>
/// Unlike the accessors for the seed origin, sequence and server ref id components, no TryGet
/// variants are generated here, so callers unsure whether the component exists can test Has first.
/// </summary>
[EditorBrowsable(EditorBrowsableState.Never)]
public static class ScriptPolicyDefaultAccessors
{
    /// Presence test on the component attached to <paramref name="handle"/>.
    public static bool Has(in EntityHandle handle) => handle.HasComponent<ScriptPolicyDefaultComponent>();
    public static QuestScriptPolicy GetQuests(in global::BraviLor.SDK.Entities.EntityHandle handle) => handle.GetComponent<ScriptPolicyDefaultComponent>().Quests;
    /// <summary>
    /// Writes just the Quests field; the other four policies stay as they are.
    /// </summary>
    public static void SetQuests(in global::BraviLor.SDK.Entities.EntityHandle handle, QuestScriptPolicy value) => handle.Write<ScriptPolicyDefaultComponent, QuestScriptPolicy>(ScriptPolicyDefaultComponent.Fields.Quests, value);
    public static DialogueResultPolicy GetDialogueResults(in global::BraviLor.SDK.Entities.EntityHandle handle) => handle.GetComponent<ScriptPolicyDefaultComponent>().DialogueResults;
    public static void SetDialogueResults(in global::BraviLor.SDK.Entities.EntityHandle handle, DialogueResultPolicy value) => handle.Write<ScriptPolicyDefaultComponent, DialogueResultPolicy>(ScriptPolicyDefaultComponent.Fields.DialogueResults, value);
    public static ActorScriptPolicy GetActors(in global::BraviLor.SDK.Entities.EntityHandle handle) => handle.GetComponent<ScriptPolicyDefaultComponent>().Actors;
    public static void SetActors(in global::BraviLor.SDK.Entities.EntityHandle handle, ActorScriptPolicy value) => handle.Write<ScriptPolicyDefaultComponent, ActorScriptPolicy>(ScriptPolicyDefaultComponent.Fields.Actors, value);
    public static ObjectScriptPolicy GetObjects(in global::BraviLor.SDK.Entities.EntityHandle handle) => handle.GetComponent<ScriptPolicyDefaultComponent>().Objects;
    public static void SetObjects(in global::BraviLor.SDK.Entities.EntityHandle handle, ObjectScriptPolicy value) => handle.Write<ScriptPolicyDefaultComponent, ObjectScriptPolicy>(ScriptPolicyDefaultComponent.Fields.Objects, value);
    public static ScriptTargetPolicy GetTargets(in global::BraviLor.SDK.Entities.EntityHandle handle) => handle.GetComponent<ScriptPolicyDefaultComponent>().Targets;
    public static void SetTargets(in global::BraviLor.SDK.Entities.EntityHandle handle, ScriptTargetPolicy value) => handle.Write<ScriptPolicyDefaultComponent, ScriptTargetPolicy>(ScriptPolicyDefaultComponent.Fields.Targets, value);
    /// <summary>
    /// Single-component set for the default script policy component, created once when the class is
    /// first initialized.
    /// </summary>
    public static ComponentSet Components { get; } = ComponentSet.Of<ScriptPolicyDefaultComponent>();
}

/// <summary>
/// Lets the default script policies be used directly on a World value.
/// </summary>
[EditorBrowsable(EditorBrowsableState.Never)]
public static class ScriptPolicyDefaultOnWorld
{
    /// <summary>
    /// C# extension block: each property below appears as an instance property on World, with shape
    /// passed by readonly reference rather than by value.
    /// </summary>
    extension(in World shape)
    {
        public QuestScriptPolicy Quests
        {
            // A fresh handle is made from the world on each get and each set; nothing is cached
            // between calls.
            get => ScriptPolicyDefaultAccessors.GetQuests(EntityHandle.Of(in shape));
            // Assigning goes through the same field-keyed write as the accessor class, so it
            // touches only Quests.
            set => ScriptPolicyDefaultAccessors.SetQuests(EntityHandle.Of(in shape), value);
        }

        public DialogueResultPolicy DialogueResults
        {
            get => ScriptPolicyDefaultAccessors.GetDialogueResults(EntityHandle.Of(in shape));
            set => ScriptPolicyDefaultAccessors.SetDialogueResults(EntityHandle.Of(in shape), value);
        }

        public ActorScriptPolicy Actors
        {
            get => ScriptPolicyDefaultAccessors.GetActors(EntityHandle.Of(in shape));
            set => ScriptPolicyDefaultAccessors.SetActors(EntityHandle.Of(in shape), value);
        }

        public ObjectScriptPolicy Objects
        {
            get => ScriptPolicyDefaultAccessors.GetObjects(EntityHandle.Of(in shape));
            set => ScriptPolicyDefaultAccessors.SetObjects(EntityHandle.Of(in shape), value);
        }

        public ScriptTargetPolicy Targets
        {
            get => ScriptPolicyDefaultAccessors.GetTargets(EntityHandle.Of(in shape));
            set => ScriptPolicyDefaultAccessors.SetTargets(EntityHandle.Of(in shape), value);
        }
    }

    /// <summary>
    /// Method forms of the property setters; each forwards to the same accessor as the matching
    /// setter above, for call sites that prefer a method call.
    /// </summary>
    public static void SetQuests(this in World shape, QuestScriptPolicy value) => ScriptPolicyDefaultAccessors.SetQuests(EntityHandle.Of(in shape), value);
    public static void SetDialogueResults(this in World shape, DialogueResultPolicy value) => ScriptPolicyDefaultAccessors.SetDialogueResults(EntityHandle.Of(in shape), value);
    public static void SetActors(this in World shape, ActorScriptPolicy value) => ScriptPolicyDefaultAccessors.SetActors(EntityHandle.Of(in shape), value);
    public static void SetObjects(this in World shape, ObjectScriptPolicy value) => ScriptPolicyDefaultAccessors.SetObjects(EntityHandle.Of(in shape), value);
    public static void SetTargets(this in World shape, ScriptTargetPolicy value) => ScriptPolicyDefaultAccessors.SetTargets(EntityHandle.Of(in shape), value);
}
