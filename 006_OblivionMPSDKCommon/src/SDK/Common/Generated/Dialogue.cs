using System;
using System.ComponentModel;
using BraviLor.Api.Idents;
using BraviLor.SDK;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Archetypes.Access;
using BraviLor.SDK.Archetypes.Core;
using BraviLor.SDK.Attributes;
using BraviLor.SDK.Attributes.Generated;
using BraviLor.SDK.Entities;
using global::BraviLor.Native.Container;
using global::BraviLor.Relay.Common.Oblivion.ECS.Components;
using global::BraviLor.Relay.Common.Oblivion.ECS.Values;
using global::OblivionMP.SDK.Common.Archetypes.Mixins;

namespace OblivionMP.SDK.Common.Archetypes.Mixins;

/// <summary>
/// Mixin for handling specific <see cref="Player"/> capabilities.
/// </summary>
[ArchetypeMixin(Replication.ToEcsOnly)]
[Extends(typeof(Player), "Dialogue")]
[ExplicitCollection("Topics")]
[ExplicitCollection("Responses")]
[ExplicitComponent(typeof(DialogueComponent))]
public readonly struct Dialogue : IArchetypeMixin, IArchetypeQueryable, IEntityShape
{
    private readonly EntityHandle _handle;

    public static class Field
    {
        #region Shape

        public static Shape<Dialogue> All { get; } =
            Shape.Of<Dialogue, DialogueComponent>();

        #endregion

        #region Collections

        public static Collection<Dialogue, DialogueTopics> Topics { get; } =
            Collection.Of<Dialogue, DialogueComponent, NativeList<DialogueTopic>, DialogueTopics>(
                DialogueComponent.Fields.Topics,
                new CollectionAccess<DialogueTopics>(
                    (in EntityHandle handle) => new DialogueTopics(in handle)));

        public static Collection<Dialogue, DialogueResponses> Responses { get; } =
            Collection.Of<Dialogue, DialogueComponent, NativeList<DialogueResponse>, DialogueResponses>(
                DialogueComponent.Fields.Responses,
                new CollectionAccess<DialogueResponses>(
                    (in EntityHandle handle) => new DialogueResponses(in handle)));

        #endregion
    }

    #region Constructor

    /// <summary>
    /// Creates a new instance.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Dialogue(EntityHandle handle)
    {
        _handle = handle;
    }

    #endregion

    #region Properties

    EntityHandle IArchetypeQueryable.Handle { get => _handle; init => _handle = value; }

    /// <inheritdoc />
    EntityHandle IEntityShape.Handle => _handle;

    ComponentSet IArchetypeQueryable.Components => DialogueAccessors.Components;

    #endregion

    #region Conversion Methods

    public Dialogue Keep() => this;

    #endregion

    #region Collections Methods

    /// <summary>
    /// Gets the values.
    /// </summary>
    /// <param name="index">Index</param>
    public DialogueTopic GetTopics(int index) => DialogueAccessors.GetTopics(in _handle, index);

    /// <summary>
    /// Sets the values.
    /// </summary>
    /// <param name="index">Index</param>
    /// <param name="value">Value</param>
    [Changes("Dialogue.Field.Topics")]
    public void SetTopics(int index, in DialogueTopic value) => DialogueAccessors.SetTopics(in _handle, index, in value);

    /// <summary>
    /// Checks whether the collection contains the element.
    /// </summary>
    /// <param name="value">Value</param>
    public bool ContainsTopics(in DialogueTopic value) => DialogueAccessors.ContainsTopics(in _handle, in value);

    /// <summary>
    /// Adds the element to the collection.
    /// </summary>
    /// <param name="value">Value</param>
    [Changes("Dialogue.Field.Topics")]
    public void AddTopics(in DialogueTopic value) => DialogueAccessors.AddTopics(in _handle, in value);

    /// <summary>
    /// Inserts the element in the collection at the specified index.
    /// </summary>
    /// <param name="index">Index</param>
    /// <param name="value">Value</param>
    [Changes("Dialogue.Field.Topics")]
    public void InsertTopics(int index, in DialogueTopic value) => DialogueAccessors.InsertTopics(in _handle, index, in value);

    /// <summary>
    /// Removes the element from the collection.
    /// </summary>
    /// <param name="index">Index</param>
    [Changes("Dialogue.Field.Topics")]
    public DialogueTopic RemoveAtTopics(int index) => DialogueAccessors.RemoveAtTopics(in _handle, index);

    /// <summary>
    /// Clears the collection.
    /// </summary>
    [Changes("Dialogue.Field.Topics")]
    public void ClearTopics() => DialogueAccessors.ClearTopics(in _handle);

    /// <summary>
    /// Gets the amount of elements in the collection.
    /// </summary>
    public int TopicsCount => DialogueAccessors.TopicsCount(in _handle);

    /// <summary>
    /// Gets the values.
    /// </summary>
    public NativeList<DialogueTopic>.ReadOnly GetTopics() => DialogueAccessors.GetTopics(in _handle);

    /// <summary>
    /// Sets the values.
    /// </summary>
    /// <param name="value">Value</param>
    [Changes("Dialogue.Field.Topics")]
    public void SetTopics(in NativeList<DialogueTopic> value) => DialogueAccessors.SetTopics(in _handle, in value);

    /// <summary>
    /// Gets the values.
    /// </summary>
    /// <param name="index">Index</param>
    public DialogueResponse GetResponses(int index) => DialogueAccessors.GetResponses(in _handle, index);

    /// <summary>
    /// Sets the values.
    /// </summary>
    /// <param name="index">Index</param>
    /// <param name="value">Value</param>
    [Changes("Dialogue.Field.Responses")]
    public void SetResponses(int index, in DialogueResponse value) => DialogueAccessors.SetResponses(in _handle, index, in value);

    /// <summary>
    /// Checks whether the collection contains the element.
    /// </summary>
    /// <param name="value">Value</param>
    public bool ContainsResponses(in DialogueResponse value) => DialogueAccessors.ContainsResponses(in _handle, in value);

    /// <summary>
    /// Adds the element to the collection.
    /// </summary>
    /// <param name="value">Value</param>
    [Changes("Dialogue.Field.Responses")]
    public void AddResponses(in DialogueResponse value) => DialogueAccessors.AddResponses(in _handle, in value);

    /// <summary>
    /// Inserts the element in the collection at the specified index.
    /// </summary>
    /// <param name="index">Index</param>
    /// <param name="value">Value</param>
    [Changes("Dialogue.Field.Responses")]
    public void InsertResponses(int index, in DialogueResponse value) => DialogueAccessors.InsertResponses(in _handle, index, in value);

    /// <summary>
    /// Removes the element from the collection.
    /// </summary>
    /// <param name="index">Index</param>
    [Changes("Dialogue.Field.Responses")]
    public DialogueResponse RemoveAtResponses(int index) => DialogueAccessors.RemoveAtResponses(in _handle, index);

    /// <summary>
    /// Clears the collection.
    /// </summary>
    [Changes("Dialogue.Field.Responses")]
    public void ClearResponses() => DialogueAccessors.ClearResponses(in _handle);

    /// <summary>
    /// Gets the amount of elements in the collection.
    /// </summary>
    public int ResponsesCount => DialogueAccessors.ResponsesCount(in _handle);

    /// <summary>
    /// Gets the values.
    /// </summary>
    public NativeList<DialogueResponse>.ReadOnly GetResponses() => DialogueAccessors.GetResponses(in _handle);

    /// <summary>
    /// Sets the values.
    /// </summary>
    /// <param name="value">Value</param>
    [Changes("Dialogue.Field.Responses")]
    public void SetResponses(in NativeList<DialogueResponse> value) => DialogueAccessors.SetResponses(in _handle, in value);

    #endregion

    #region Event Methods

    /// <summary>
    /// Registers the handler to receive notifications when the archetype is created.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveCreated(EntityHandler handler) => CreateHandlerRegistry.Observe(DialogueAccessors.Components, handler);

    /// <summary>
    /// Registers the handler to receive notifications when the archetype is deleted.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveDeleted(EntityHandler handler) => DeleteHandlerRegistry.Observe(DialogueAccessors.Components, handler);

    #endregion
}
