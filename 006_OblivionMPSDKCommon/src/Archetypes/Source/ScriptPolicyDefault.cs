/*
 * Exposes the five script policy defaults held in ScriptPolicyDefaultComponent as typed properties
 * on a struct whose only state is an entity handle. Each getter and setter passes that handle by
 * in-reference to the matching static call on ScriptPolicyDefaultAccessors, so copies of the
 * struct all address the same entity. The nested Field class binds each property to the component
 * field token it reads, and ObserveCreated and ObserveDeleted register handlers keyed by the
 * accessor's component set. The Extends attribute ties this mixin to World, and the Both argument
 * sets its replication.
 */
using BraviLor.Relay.Common.Oblivion.ECS.Values.Scripting;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Archetypes.Access;
using BraviLor.SDK.Archetypes.Core;
using BraviLor.SDK.Attributes;
using BraviLor.SDK.Entities;
using System.ComponentModel;
using static BraviLor.SDK.Attributes.Replication;

namespace OblivionMP.SDK.Common.Archetypes.Mixins;
/**
 * User-configured script policy default overrides.
 */
[ArchetypeMixin(Both), ExplicitComponent(typeof(BraviLor.Relay.Common.Oblivion.ECS.Components.ScriptPolicyDefaultComponent)), Extends(typeof(World))]
public readonly struct ScriptPolicyDefault : IArchetypeMixin, IArchetypeQueryable, IEntityShape
{
    /// <summary>
    /// The only state in the struct; every property and method reads or writes through it, so a
    /// default-constructed value carries whatever default(EntityHandle) is.
    /// </summary>
    private readonly EntityHandle _handle;

    public QuestScriptPolicy Quests
    {
        get => ScriptPolicyDefaultAccessors.GetQuests(in _handle);
        // The setter assigns no field, which is why it is allowed on a readonly struct; the new
        // value is handed to SetQuests together with the handle.
        set => ScriptPolicyDefaultAccessors.SetQuests(in _handle, value);
    }

    public DialogueResultPolicy DialogueResults
    {
        get => ScriptPolicyDefaultAccessors.GetDialogueResults(in _handle);
        set => ScriptPolicyDefaultAccessors.SetDialogueResults(in _handle, value);
    }

    public ActorScriptPolicy Actors
    {
        get => ScriptPolicyDefaultAccessors.GetActors(in _handle);
        set => ScriptPolicyDefaultAccessors.SetActors(in _handle, value);
    }

    public ObjectScriptPolicy Objects
    {
        get => ScriptPolicyDefaultAccessors.GetObjects(in _handle);
        set => ScriptPolicyDefaultAccessors.SetObjects(in _handle, value);
    }

    public ScriptTargetPolicy Targets
    {
        get => ScriptPolicyDefaultAccessors.GetTargets(in _handle);
        set => ScriptPolicyDefaultAccessors.SetTargets(in _handle, value);
    }

    public static class Field
    {
        /// <summary>
        /// Descriptor for the whole component; the Value descriptors below each bind one property
        /// to its field token, so renaming a component field means updating both the property pair
        /// and its entry here.
        /// </summary>
        public static Shape<ScriptPolicyDefault> All { get; }
            = Shape.Of<ScriptPolicyDefault, BraviLor.Relay.Common.Oblivion.ECS.Components.ScriptPolicyDefaultComponent>();

        public static Value<ScriptPolicyDefault, QuestScriptPolicy> Quests { get; }
            = Value.Of<ScriptPolicyDefault, BraviLor.Relay.Common.Oblivion.ECS.Components.ScriptPolicyDefaultComponent, QuestScriptPolicy>(BraviLor.Relay.Common.Oblivion.ECS.Components.ScriptPolicyDefaultComponent.Fields.Quests);

        public static Value<ScriptPolicyDefault, DialogueResultPolicy> DialogueResults { get; }
            = Value.Of<ScriptPolicyDefault, BraviLor.Relay.Common.Oblivion.ECS.Components.ScriptPolicyDefaultComponent, DialogueResultPolicy>(BraviLor.Relay.Common.Oblivion.ECS.Components.ScriptPolicyDefaultComponent.Fields.DialogueResults);

        public static Value<ScriptPolicyDefault, ActorScriptPolicy> Actors { get; }
            = Value.Of<ScriptPolicyDefault, BraviLor.Relay.Common.Oblivion.ECS.Components.ScriptPolicyDefaultComponent, ActorScriptPolicy>(BraviLor.Relay.Common.Oblivion.ECS.Components.ScriptPolicyDefaultComponent.Fields.Actors);

        public static Value<ScriptPolicyDefault, ObjectScriptPolicy> Objects { get; }
            = Value.Of<ScriptPolicyDefault, BraviLor.Relay.Common.Oblivion.ECS.Components.ScriptPolicyDefaultComponent, ObjectScriptPolicy>(BraviLor.Relay.Common.Oblivion.ECS.Components.ScriptPolicyDefaultComponent.Fields.Objects);

        public static Value<ScriptPolicyDefault, ScriptTargetPolicy> Targets { get; }
            = Value.Of<ScriptPolicyDefault, BraviLor.Relay.Common.Oblivion.ECS.Components.ScriptPolicyDefaultComponent, ScriptTargetPolicy>(BraviLor.Relay.Common.Oblivion.ECS.Components.ScriptPolicyDefaultComponent.Fields.Targets);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public ScriptPolicyDefault(EntityHandle handle) => _handle = handle;
    /// <summary>
    /// The init accessor lets query code set the handle in an object initializer; it and the
    /// constructor are the only writers of _handle.
    /// </summary>
    EntityHandle IArchetypeQueryable.Handle { get => _handle; init => _handle = value; }
    EntityHandle IEntityShape.Handle => _handle;
    /// <summary>
    /// Returns the same component set that the observe methods below register against.
    /// </summary>
    ComponentSet IArchetypeQueryable.Components => ScriptPolicyDefaultAccessors.Components;

    /// <summary>
    /// Returns a copy of the struct, which copies only the handle.
    /// </summary>
    public ScriptPolicyDefault Keep() => this;

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveCreated(EntityHandler handler)
        => CreateHandlerRegistry.Observe(ScriptPolicyDefaultAccessors.Components, handler);

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveDeleted(EntityHandler handler)
        => DeleteHandlerRegistry.Observe(ScriptPolicyDefaultAccessors.Components, handler);
}
