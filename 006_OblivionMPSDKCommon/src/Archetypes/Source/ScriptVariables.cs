/*
 * Wraps ScriptVariablesComponent as a per-entity view that pairs a scalar RollIndex with a
 * Variables list of ScriptVariable entries. Every member forwards the stored handle to a static
 * call on ScriptVariablesAccessors, so the struct keeps no list of its own and copies address the
 * same entity. The list can be read as a read-only view, replaced whole, or edited by index,
 * insert, add, remove and clear; each editing method carries a Changes tag naming the
 * Field.Variables descriptor. ExplicitCollection registers Variables, and Field exposes both a
 * Value descriptor and a Collection descriptor for it.
 */
using BraviLor.Native.Container;
using BraviLor.Relay.Common.Oblivion.ECS.Values;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Archetypes.Access;
using BraviLor.SDK.Archetypes.Core;
using BraviLor.SDK.Attributes;
using BraviLor.SDK.Attributes.Generated;
using BraviLor.SDK.Entities;
using System.ComponentModel;
using static BraviLor.Relay.Common.Oblivion.ECS.Components.ScriptVariablesComponent.Fields;
using static BraviLor.SDK.Attributes.Replication;

namespace OblivionMP.SDK.Common.Archetypes.Mixins;
/**
 * Per-entity script variable mailbox.
 */
[ArchetypeMixin(Both), ExplicitComponent(typeof(BraviLor.Relay.Common.Oblivion.ECS.Components.ScriptVariablesComponent)), ExplicitCollection(nameof(Variables))]
public readonly struct ScriptVariables : IArchetypeMixin, IArchetypeQueryable, IEntityShape
{
    /// <summary>
    /// Only state; the list contents live in the component reached through this handle.
    /// </summary>
    private readonly EntityHandle _handle;

    public uint RollIndex
    {
        // The getter and setter pass through to the accessor, so the struct itself adds no step
        // between reading the value and writing it back.
        get => ScriptVariablesAccessors.GetRollIndex(in _handle);
        set => ScriptVariablesAccessors.SetRollIndex(in _handle, value);
    }

    public static class Field
    {
        public static Shape<ScriptVariables> All { get; }
            = Shape.Of<ScriptVariables, BraviLor.Relay.Common.Oblivion.ECS.Components.ScriptVariablesComponent>();

        public static Value<ScriptVariables, uint> RollIndex { get; }
            = Value.Of<ScriptVariables, BraviLor.Relay.Common.Oblivion.ECS.Components.ScriptVariablesComponent, uint>(BraviLor.Relay.Common.Oblivion.ECS.Components.ScriptVariablesComponent.Fields.RollIndex);

        /// <summary>
        /// Built from the component's Variables token plus a factory that wraps any handle in a
        /// ScriptVariablesVariables, so collection code can reach the list from a bare handle.
        /// </summary>
        public static Collection<ScriptVariables, ScriptVariablesVariables> Variables { get; }
            = Collection.Of<ScriptVariables, BraviLor.Relay.Common.Oblivion.ECS.Components.ScriptVariablesComponent, NativeList<ScriptVariable>, ScriptVariablesVariables>(
        BraviLor.Relay.Common.Oblivion.ECS.Components.ScriptVariablesComponent.Fields.Variables, new CollectionAccess<ScriptVariablesVariables>((in EntityHandle handle) => new ScriptVariablesVariables(in handle)));
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public ScriptVariables(EntityHandle handle) => _handle = handle;
    EntityHandle IArchetypeQueryable.Handle { get => _handle; init => _handle = value; }
    EntityHandle IEntityShape.Handle => _handle;
    ComponentSet IArchetypeQueryable.Components => ScriptVariablesAccessors.Components;

    public ScriptVariables Keep() => this;

    /// <summary>
    /// Returns the list's ReadOnly view instead of the NativeList itself, so this overload offers
    /// no way to edit; changes go through the tagged methods below.
    /// </summary>
    public NativeList<ScriptVariable>.ReadOnly GetVariables()
        => ScriptVariablesAccessors.GetVariables(in _handle);

    /// <summary>
    /// The Changes tag spells the descriptor path as a string, which no compiler check ties to the
    /// Field.Variables member.
    /// </summary>
    [Changes("ScriptVariables.Field.Variables")]
    public void SetVariables(in NativeList<ScriptVariable> value)
        => ScriptVariablesAccessors.SetVariables(in _handle, in value);

    /// <summary>
    /// Overload by index returns one ScriptVariable by value; the whole-list overload above takes
    /// no arguments.
    /// </summary>
    public ScriptVariable GetVariables(int index)
        => ScriptVariablesAccessors.GetVariables(in _handle, index);

    [Changes("ScriptVariables.Field.Variables")]
    public void SetVariables(int index, in ScriptVariable value)
        => ScriptVariablesAccessors.SetVariables(in _handle, index, in value);

    /// <summary>
    /// Looks up an element by value rather than by position.
    /// </summary>
    public bool ContainsVariables(in ScriptVariable value)
        => ScriptVariablesAccessors.ContainsVariables(in _handle, in value);

    [Changes("ScriptVariables.Field.Variables")]
    public void AddVariables(in ScriptVariable value)
        => ScriptVariablesAccessors.AddVariables(in _handle, in value);

    [Changes("ScriptVariables.Field.Variables")]
    public void InsertVariables(int index, in ScriptVariable value)
        => ScriptVariablesAccessors.InsertVariables(in _handle, index, in value);

    /// <summary>
    /// Returns the element it removes, so callers need not read it first.
    /// </summary>
    [Changes("ScriptVariables.Field.Variables")]
    public ScriptVariable RemoveAtVariables(int index)
        => ScriptVariablesAccessors.RemoveAtVariables(in _handle, index);

    [Changes("ScriptVariables.Field.Variables")]
    public void ClearVariables()
        => ScriptVariablesAccessors.ClearVariables(in _handle);

    /// <summary>
    /// Count is read through the accessor on each access, not cached in the struct.
    /// </summary>
    public int VariablesCount
        => ScriptVariablesAccessors.VariablesCount(in _handle);

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveCreated(EntityHandler handler)
        => CreateHandlerRegistry.Observe(ScriptVariablesAccessors.Components, handler);

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveDeleted(EntityHandler handler)
        => DeleteHandlerRegistry.Observe(ScriptVariablesAccessors.Components, handler);
}
