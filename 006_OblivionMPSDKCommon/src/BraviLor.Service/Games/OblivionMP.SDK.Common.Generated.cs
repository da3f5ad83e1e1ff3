/*
 * Two readonly struct views expose the components of an AI system on an entity. One holds a queue
 * of pending intent entries and a last sequence number, replicated in both directions. The other
 * holds server-authoritative reported state: sequence, outcome, package, procedure and override
 * flag. Each struct stores only an entity handle, and every property and method passes that handle
 * to a static accessor class, so reads and writes reach the entity's component storage rather than
 * the struct. Nested static Field classes build access descriptors from component field
 * identifiers, and ObserveCreated and ObserveDeleted register handlers keyed on the struct's
 * component set.
 */
using BraviLor.Native.Container;
using BraviLor.Relay.Common.Oblivion.ECS.Components;
using BraviLor.Relay.Common.Oblivion.ECS.Values;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Attributes;
using BraviLor.SDK.Attributes.Generated;
using BraviLor.SDK.Entities;
using System.ComponentModel;
using Access = BraviLor.SDK.Archetypes.Access;

namespace OblivionMP.SDK.Common.Archetypes.Mixins
{
    /// <summary>AI intent producer state - pending behavior queue.</summary>
    [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
    [ArchetypeMixin(Replication.Both)]
    [ExplicitComponent(typeof(AiIntentComponent))]
    [ExplicitCollection(nameof(AiIntentComponent.Fields.Queue))]
    public readonly struct AiIntent : IArchetypeMixin, IArchetypeQueryable, IEntityShape
    {
        /// <summary>
        /// The handle is the struct's only state, so any copy of an AiIntent addresses the same
        /// entity as the original.
        /// </summary>
        private readonly EntityHandle _handle;

        /// <summary>
        /// A setter is legal on a readonly struct here because it changes the component through the
        /// accessor and never assigns a field of the struct.
        /// </summary>
        public ushort LastSeq
        {
            get => AiIntentAccessors.GetLastSeq(in _handle);
            set => AiIntentAccessors.SetLastSeq(in _handle, value);
        }

        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public AiIntent(EntityHandle handle) => _handle = handle;

        /// <summary>
        /// The init accessor is an explicit interface member, so query code can build the view from
        /// a handle while ordinary callers see no Handle property.
        /// </summary>
        EntityHandle IArchetypeQueryable.Handle { get => _handle; init => _handle = value; }

        EntityHandle IEntityShape.Handle => _handle;

        /// <summary>
        /// This component set is the same key that ObserveCreated and ObserveDeleted register
        /// against below.
        /// </summary>
        ComponentSet IArchetypeQueryable.Components => AiIntentAccessors.Components;

        /// <summary>
        /// Keep returns a copy of the struct, and because only the handle is copied, the result
        /// still addresses the same entity.
        /// </summary>
        public AiIntent Keep() => this;

        /// <summary>
        /// Reading returns only a ReadOnly list, so the queue can change only through the Set, Add,
        /// Insert, RemoveAt and Clear members below.
        /// </summary>
        public NativeList<AiIntentEntry>.ReadOnly GetQueue() => AiIntentAccessors.GetQueue(in _handle);

        /// <summary>
        /// Every member that modifies the queue carries this same Changes tag, while the read
        /// members (GetQueue, ContainsQueue, QueueCount) carry none.
        /// </summary>
        [Changes("AiIntent.Field.Queue")]
        public void SetQueue(in NativeList<AiIntentEntry> value) => AiIntentAccessors.SetQueue(in _handle, in value);

        /// <summary>
        /// This overload reads one entry by position instead of the whole list.
        /// </summary>
        public AiIntentEntry GetQueue(int index) => AiIntentAccessors.GetQueue(in _handle, index);

        [Changes("AiIntent.Field.Queue")]
        public void SetQueue(int index, in AiIntentEntry value) => AiIntentAccessors.SetQueue(in _handle, index, in value);

        public bool ContainsQueue(in AiIntentEntry value) => AiIntentAccessors.ContainsQueue(in _handle, in value);

        [Changes("AiIntent.Field.Queue")]
        public void AddQueue(in AiIntentEntry value) => AiIntentAccessors.AddQueue(in _handle, in value);

        [Changes("AiIntent.Field.Queue")]
        public void InsertQueue(int index, in AiIntentEntry value) => AiIntentAccessors.InsertQueue(in _handle, index, in value);

        /// <summary>
        /// Besides removing the entry, this returns the entry that was at the index.
        /// </summary>
        [Changes("AiIntent.Field.Queue")]
        public AiIntentEntry RemoveAtQueue(int index) => AiIntentAccessors.RemoveAtQueue(in _handle, index);

        [Changes("AiIntent.Field.Queue")]
        public void ClearQueue() => AiIntentAccessors.ClearQueue(in _handle);

        public int QueueCount => AiIntentAccessors.QueueCount(in _handle);

        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public static void ObserveCreated(EntityHandler handler) => CreateHandlerRegistry.Observe(AiIntentAccessors.Components, handler);

        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public static void ObserveDeleted(EntityHandler handler) => DeleteHandlerRegistry.Observe(AiIntentAccessors.Components, handler);

        public static class Field
        {
            /// <summary>
            /// All describes the whole shape, tying AiIntent to AiIntentComponent without naming a
            /// field.
            /// </summary>
            public static Access.Shape<AiIntent> All { get; } = Access.Shape.Of<AiIntent, AiIntentComponent>();
            public static Access.Value<AiIntent, ushort> LastSeq { get; } = Access.Value.Of<AiIntent, AiIntentComponent, ushort>(AiIntentComponent.Fields.LastSeq);
            /// <summary>
            /// The queue descriptor names the component field and the NativeList element type, and
            /// its factory lambda wraps a handle in an AiIntentQueue to give collection access.
            /// </summary>
            public static Access.Collection<AiIntent, AiIntentQueue> Queue { get; } = Access.Collection.Of<AiIntent, AiIntentComponent, global::BraviLor.Native.Container.NativeList<global::BraviLor.Relay.Common.Oblivion.ECS.Values.AiIntentEntry>, AiIntentQueue>(AiIntentComponent.Fields.Queue, new Access.CollectionAccess<AiIntentQueue>((in EntityHandle handle) => new AiIntentQueue(in handle)));
        }
    }
    /// <summary>AI state reporter - mirrors current runtime state.</summary>
    [ArchetypeMixin(Replication.ServerAuthoritative)]
    [ExplicitComponent(typeof(AiStateComponent))]
    public readonly struct AiState : IArchetypeMixin, IArchetypeQueryable, IEntityShape
    {
        /// <summary>
        /// As in AiIntent, the handle is the only state, and the properties below read and write
        /// the AiStateComponent on that entity.
        /// </summary>
        private readonly EntityHandle _handle;

        public ushort ReportedSeq
        {
            get => AiStateAccessors.GetReportedSeq(in _handle);
            set => AiStateAccessors.SetReportedSeq(in _handle, value);
        }

        public AiIntentOutcome ReportedOutcome
        {
            get => AiStateAccessors.GetReportedOutcome(in _handle);
            set => AiStateAccessors.SetReportedOutcome(in _handle, value);
        }

        /// <summary>
        /// The package form id is held as a raw uint and is passed through the accessor without any
        /// conversion here.
        /// </summary>
        public uint PackageFormId
        {
            get => AiStateAccessors.GetPackageFormId(in _handle);
            set => AiStateAccessors.SetPackageFormId(in _handle, value);
        }

        public AiPackageType PackageType
        {
            get => AiStateAccessors.GetPackageType(in _handle);
            set => AiStateAccessors.SetPackageType(in _handle, value);
        }

        public AiProcedure Procedure
        {
            get => AiStateAccessors.GetProcedure(in _handle);
            set => AiStateAccessors.SetProcedure(in _handle, value);
        }

        /// <summary>
        /// ProcedureIndex is a signed int stored unchanged, and no range is enforced in this
        /// struct.
        /// </summary>
        public int ProcedureIndex
        {
            get => AiStateAccessors.GetProcedureIndex(in _handle);
            set => AiStateAccessors.SetProcedureIndex(in _handle, value);
        }

        public bool Overridden
        {
            get => AiStateAccessors.GetOverridden(in _handle);
            set => AiStateAccessors.SetOverridden(in _handle, value);
        }

        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public AiState(EntityHandle handle) => _handle = handle;

        EntityHandle IArchetypeQueryable.Handle { get => _handle; init => _handle = value; }

        EntityHandle IEntityShape.Handle => _handle;

        ComponentSet IArchetypeQueryable.Components => AiStateAccessors.Components;

        /// <summary>
        /// Like AiIntent.Keep, this yields a copy that addresses the same entity.
        /// </summary>
        public AiState Keep() => this;

        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public static void ObserveCreated(EntityHandler handler) => CreateHandlerRegistry.Observe(AiStateAccessors.Components, handler);

        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public static void ObserveDeleted(EntityHandler handler) => DeleteHandlerRegistry.Observe(AiStateAccessors.Components, handler);

        public static class Field
        {
            /// <summary>
            /// These descriptors match the properties above one for one, and each pairs an
            /// AiStateComponent field identifier with the value type that its property exposes.
            /// </summary>
            public static Access.Shape<AiState> All { get; } = Access.Shape.Of<AiState, AiStateComponent>();
            public static Access.Value<AiState, ushort> ReportedSeq { get; } = Access.Value.Of<AiState, AiStateComponent, ushort>(AiStateComponent.Fields.ReportedSeq);
            public static Access.Value<AiState, AiIntentOutcome> ReportedOutcome { get; } = Access.Value.Of<AiState, AiStateComponent, AiIntentOutcome>(AiStateComponent.Fields.ReportedOutcome);
            public static Access.Value<AiState, uint> PackageFormId { get; } = Access.Value.Of<AiState, AiStateComponent, uint>(AiStateComponent.Fields.PackageFormId);
            public static Access.Value<AiState, AiPackageType> PackageType { get; } = Access.Value.Of<AiState, AiStateComponent, AiPackageType>(AiStateComponent.Fields.PackageType);
            public static Access.Value<AiState, AiProcedure> Procedure { get; } = Access.Value.Of<AiState, AiStateComponent, AiProcedure>(AiStateComponent.Fields.Procedure);
            public static Access.Value<AiState, int> ProcedureIndex { get; } = Access.Value.Of<AiState, AiStateComponent, int>(AiStateComponent.Fields.ProcedureIndex);
            public static Access.Value<AiState, bool> Overridden { get; } = Access.Value.Of<AiState, AiStateComponent, bool>(AiStateComponent.Fields.Overridden);
        }
    }
}
