/*
 * Wraps a single entity handle in a typed view whose properties and list methods forward each read
 * and write to the static accessor class of the mixin that owns the value. The struct keeps no
 * state besides the handle, so any number of copies all act on the same entity. Generic query code
 * builds instances through the init-only Handle and learns which entities qualify from the
 * component set in WorldActivatorAccessors. The same set keys the create and delete observers, so
 * querying and observing rely on one definition.
 */
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Numerics;
using System.Runtime.CompilerServices;
using BraviLor.Api.Multiplayer.ECS.Tags;
using BraviLor.Native.Container;
using BraviLor.Relay.Common.Oblivion.ECS.Components;
using BraviLor.Relay.Common.Oblivion.ECS.Values;
using BraviLor.Relay.Common.Oblivion.ECS.Values.Scripting;
using BraviLor.SDK.Attributes;
using BraviLor.SDK.Entities;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Archetypes.Access;
using BraviLor.SDK.Attributes.Generated;
using OblivionMP.SDK.Common.Archetypes.Mixins;

namespace OblivionMP.SDK.Common.Archetypes
{
    /// <summary>
    /// The Include attributes name the mixins whose members this struct forwards to, and each
    /// property below names its source mixin in its summary. The Tag attributes attach the two
    /// ownership-transfer tag types to the archetype.
    /// </summary>
    [Archetype]
    [Tag(typeof(AllowOwnershipTransferOnScopeEnterTag))]
    [Tag(typeof(AllowOwnershipTransferOnScopeLeaveTag))]
    [Include(typeof(RefIdMixin), "")]
    [Include(typeof(BaseIdMixin), "")]
    [Include(typeof(Transform), "")]
    [Include(typeof(Presence), "")]
    [Include(typeof(ScriptVariables), "")]
    [Include(typeof(Sequence), "")]
    [Include(typeof(LinkedPathPointsState), "")]
    [Include(typeof(ScriptPolicy), "")]
    public readonly struct WorldActivator : IArchetype, IArchetypeQueryable, IEntityShape
    {
        /// <summary>
        /// This handle is the struct's only field. Every member passes it by in-reference to a
        /// mixin accessor, so the struct caches nothing and always reflects the entity's current
        /// component data.
        /// </summary>
        private readonly EntityHandle _handle;
        /// <summary>
        ///  From <see cref="global::OblivionMP.SDK.Common.Archetypes.Mixins.RefIdMixin"/>
        /// </summary>
        public uint RefId
        {
            get => global::OblivionMP.SDK.Common.Archetypes.Mixins.RefIdMixinAccessors.GetRefId(in _handle);
            // A readonly struct may still have this setter because it assigns no field of the
            // struct. It only hands the handle and the value to the mixin accessor, which does the
            // write.
            set => global::OblivionMP.SDK.Common.Archetypes.Mixins.RefIdMixinAccessors.SetRefId(in _handle, value);
        }
        /// <summary>
        ///  From <see cref="global::OblivionMP.SDK.Common.Archetypes.Mixins.BaseIdMixin"/>
        /// </summary>
        public NetworkFormId BaseId
        {
            get => global::OblivionMP.SDK.Common.Archetypes.Mixins.BaseIdMixinAccessors.GetBaseId(in _handle);
            set => global::OblivionMP.SDK.Common.Archetypes.Mixins.BaseIdMixinAccessors.SetBaseId(in _handle, value);
        }
        /// <summary>
        ///  From <see cref="global::OblivionMP.SDK.Common.Archetypes.Mixins.Transform"/>
        /// </summary>
        public Vector3 Position
        {
            // Position and Rotation both come from the Transform mixin, and the rotation is kept
            // as one float rather than a vector.
            get => global::OblivionMP.SDK.Common.Archetypes.Mixins.TransformAccessors.GetPosition(in _handle);
            set => global::OblivionMP.SDK.Common.Archetypes.Mixins.TransformAccessors.SetPosition(in _handle, value);
        }
        /// <summary>
        ///  From <see cref="global::OblivionMP.SDK.Common.Archetypes.Mixins.Transform"/>
        /// </summary>
        public float Rotation
        {
            get => global::OblivionMP.SDK.Common.Archetypes.Mixins.TransformAccessors.GetRotation(in _handle);
            set => global::OblivionMP.SDK.Common.Archetypes.Mixins.TransformAccessors.SetRotation(in _handle, value);
        }
        /// <summary>
        ///  From <see cref="global::OblivionMP.SDK.Common.Archetypes.Mixins.Presence"/>
        /// </summary>
        public bool IsDisabled
        {
            // IsDisabled and IsDestroyed are separate flags from the Presence mixin. Setting one
            // does not touch the other here.
            get => global::OblivionMP.SDK.Common.Archetypes.Mixins.PresenceAccessors.GetIsDisabled(in _handle);
            set => global::OblivionMP.SDK.Common.Archetypes.Mixins.PresenceAccessors.SetIsDisabled(in _handle, value);
        }
        /// <summary>
        ///  From <see cref="global::OblivionMP.SDK.Common.Archetypes.Mixins.Presence"/>
        /// </summary>
        public bool IsDestroyed
        {
            get => global::OblivionMP.SDK.Common.Archetypes.Mixins.PresenceAccessors.GetIsDestroyed(in _handle);
            set => global::OblivionMP.SDK.Common.Archetypes.Mixins.PresenceAccessors.SetIsDestroyed(in _handle, value);
        }
        /// <summary>
        ///  From <see cref="global::OblivionMP.SDK.Common.Archetypes.Mixins.ScriptVariables"/>
        /// </summary>
        public uint RollIndex
        {
            // RollIndex belongs to the same ScriptVariables mixin as the Variables list below, but
            // it is read and written on its own.
            get => global::OblivionMP.SDK.Common.Archetypes.Mixins.ScriptVariablesAccessors.GetRollIndex(in _handle);
            set => global::OblivionMP.SDK.Common.Archetypes.Mixins.ScriptVariablesAccessors.SetRollIndex(in _handle, value);
        }
        /// <summary>
        ///  From <see cref="global::OblivionMP.SDK.Common.Archetypes.Mixins.Sequence"/>
        /// </summary>
        public NativeString64 LastFinished
        {
            get => global::OblivionMP.SDK.Common.Archetypes.Mixins.SequenceAccessors.GetLastFinished(in _handle);
            set => global::OblivionMP.SDK.Common.Archetypes.Mixins.SequenceAccessors.SetLastFinished(in _handle, value);
        }
        /// <summary>
        ///  From <see cref="global::OblivionMP.SDK.Common.Archetypes.Mixins.LinkedPathPointsState"/>
        /// </summary>
        public LinkedPathPoints State
        {
            get => global::OblivionMP.SDK.Common.Archetypes.Mixins.LinkedPathPointsStateAccessors.GetState(in _handle);
            set => global::OblivionMP.SDK.Common.Archetypes.Mixins.LinkedPathPointsStateAccessors.SetState(in _handle, value);
        }
        /// <summary>
        ///  From <see cref="global::OblivionMP.SDK.Common.Archetypes.Mixins.ScriptPolicy"/>
        /// </summary>
        public ScriptRunPolicy Run
        {
            get => global::OblivionMP.SDK.Common.Archetypes.Mixins.ScriptPolicyAccessors.GetRun(in _handle);
            set => global::OblivionMP.SDK.Common.Archetypes.Mixins.ScriptPolicyAccessors.SetRun(in _handle, value);
        }
        /// <summary>
        ///  From <see cref="global::OblivionMP.SDK.Common.Archetypes.Mixins.ScriptPolicy"/>
        /// </summary>
        public ScriptTargetPolicy Target
        {
            get => global::OblivionMP.SDK.Common.Archetypes.Mixins.ScriptPolicyAccessors.GetTarget(in _handle);
            set => global::OblivionMP.SDK.Common.Archetypes.Mixins.ScriptPolicyAccessors.SetTarget(in _handle, value);
        }
        /// <summary>
        ///  From <see cref="global::OblivionMP.SDK.Common.Archetypes.Mixins.ScriptVariables"/>
        /// </summary>
        public NativeList<ScriptVariable>.ReadOnly GetVariables() => global::OblivionMP.SDK.Common.Archetypes.Mixins.ScriptVariablesAccessors.GetVariables(in _handle);

        /// <summary>
        /// Every method that can alter the list carries this Changes attribute naming the Variables
        /// field. The get, contains and count members do not carry it.
        /// </summary>
        [Changes("ScriptVariables.Field.Variables")]
        public void SetVariables(in NativeList<ScriptVariable> value) => global::OblivionMP.SDK.Common.Archetypes.Mixins.ScriptVariablesAccessors.SetVariables(in _handle, in value);

        /// <summary>
        /// This index overload returns one element by value, so changing the result does not change
        /// the stored list. Use the indexed SetVariables to write an element back.
        /// </summary>
        public ScriptVariable GetVariables(int index) => global::OblivionMP.SDK.Common.Archetypes.Mixins.ScriptVariablesAccessors.GetVariables(in _handle, index);

        [Changes("ScriptVariables.Field.Variables")]
        public void SetVariables(int index, in ScriptVariable value) => global::OblivionMP.SDK.Common.Archetypes.Mixins.ScriptVariablesAccessors.SetVariables(in _handle, index, in value);

        public bool ContainsVariables(in ScriptVariable value) => global::OblivionMP.SDK.Common.Archetypes.Mixins.ScriptVariablesAccessors.ContainsVariables(in _handle, in value);

        [Changes("ScriptVariables.Field.Variables")]
        public void AddVariables(in ScriptVariable value) => global::OblivionMP.SDK.Common.Archetypes.Mixins.ScriptVariablesAccessors.AddVariables(in _handle, in value);

        [Changes("ScriptVariables.Field.Variables")]
        public void InsertVariables(int index, in ScriptVariable value) => global::OblivionMP.SDK.Common.Archetypes.Mixins.ScriptVariablesAccessors.InsertVariables(in _handle, index, in value);

        /// <summary>
        /// Returns the element it removed, so the caller can inspect or reinsert it.
        /// </summary>
        [Changes("ScriptVariables.Field.Variables")]
        public ScriptVariable RemoveAtVariables(int index) => global::OblivionMP.SDK.Common.Archetypes.Mixins.ScriptVariablesAccessors.RemoveAtVariables(in _handle, index);

        [Changes("ScriptVariables.Field.Variables")]
        public void ClearVariables() => global::OblivionMP.SDK.Common.Archetypes.Mixins.ScriptVariablesAccessors.ClearVariables(in _handle);

        /// <summary>
        /// Count is read through the accessor on every access and is never cached in the struct.
        /// </summary>
        public int VariablesCount => global::OblivionMP.SDK.Common.Archetypes.Mixins.ScriptVariablesAccessors.VariablesCount(in _handle);

        /// <summary>
        /// Register a synchronous handler fired each time an instance of this
        /// archetype is created on this peer.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static void ObserveCreated(EntityHandler handler)
        {
            // The handler is registered under the archetype's component set, not under this struct
            // type. Registration and queries therefore use the same set from
            // WorldActivatorAccessors.
            CreateHandlerRegistry.Observe(WorldActivatorAccessors.Components, handler);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public WorldActivator(EntityHandle handle) { _handle = handle; }
        /// <summary>
        /// The init accessor lets generic query code set the handle in an object initializer.
        /// Implementing it explicitly keeps Handle out of the public surface of WorldActivator.
        /// </summary>
        EntityHandle IArchetypeQueryable.Handle { get => _handle; init => _handle = value; }
        /// <summary>
        /// IEntityShape gets the same handle but only as a getter.
        /// </summary>
        EntityHandle IEntityShape.Handle => _handle;
        ComponentSet IArchetypeQueryable.Components => WorldActivatorAccessors.Components;
        /// <summary>
        /// Returns a copy of this struct. Because the only field is the handle, the copy refers to
        /// the same entity.
        /// </summary>
        public WorldActivator Keep() => this;

        /// <summary>
        /// Register a synchronous handler fired each time an instance of this
        /// archetype is deleted on this peer.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static void ObserveDeleted(EntityHandler handler)
        {
            // Deletion observers are keyed by the same component set as creation observers, so
            // both sets of handlers match the same entities.
            DeleteHandlerRegistry.Observe(WorldActivatorAccessors.Components, handler);
        }

    }
}
