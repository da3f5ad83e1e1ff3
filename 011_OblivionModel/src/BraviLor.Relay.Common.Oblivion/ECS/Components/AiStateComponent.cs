/*
 * Holds seven AI-state values for one entity as an ECS component and records which of them
 * changed, both for network delta sync and for changes marked as API-originated. Each value owns
 * one bit (0 to 6) in two byte masks: property setters set the dirty bit on a real change, and the
 * API write paths also set the API bit. Full and delta serialization write the values in one fixed
 * order. The tracking readers check per-field timestamps, held in the nested ChangeComponent and
 * reached through ComponentWriteContext.Current.ConflictResolver, and drop any incoming value
 * older than the last recorded change. Nothing here clears a mask after writing; ClearDirty and
 * ClearApiFlag do that.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Friflo.Engine.ECS;
using BraviLor.Api.Mapping.Data;
using BraviLor.Api.Mapping.Tags;
using BraviLor.Api.Multiplayer;
using BraviLor.Api.Multiplayer.ConflictResolution;
using BraviLor.Api.Multiplayer.ECS.Components;
using BraviLor.Api.Multiplayer.Generators;
using BraviLor.Api.Attributes;
using BraviLor.Relay.Common.Oblivion.ECS.Values;

namespace BraviLor.Relay.Common.Oblivion.ECS.Components
{
    /// <summary>
    /// A value type whose masks must stay in step with its stored values, so every change goes
    /// through a setter or a _SetFromApi path. A struct copy carries its own masks, so edits made
    /// on a copy do not reach the stored component.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DeriveINetworkedComponent]
    [NativeComponent(hasPointerOwnership: false)]
    public struct AiStateComponent : IOwnershipBased, IMappingContext<Entity>, INetworkedComponent, IReadyComponent, IComponent, global::LiteNetLib.Utils.INetSerializable
    {
        /// <summary>
        /// Looks only at _apiMask, so a field that is dirty but not API-marked does not make this
        /// true.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public readonly bool ChangedFromApi => _apiMask != 0;

        // Convention: [0]=ReportedSeq, [1]=ReportedOutcome, [2]=PackageFormId, [3]=PackageType, [4]=Procedure, [5]=ProcedureIndex, [6]=Overridden

        private byte _dirtyMask;
        /// <summary>
        /// Bit n is set when field n changed through a _SetFromApi path, or through a plain setter
        /// while AutoMarkApiOnWrite is on. Only bits 0 to 6 are used, so the full mask is 0x7F.
        /// </summary>
        private byte _apiMask;
        private ushort _reportedSeq;
        /// <summary>
        /// Cast to a byte when written and back when read, so only the low eight bits of the value
        /// cross the wire.
        /// </summary>
        private AiIntentOutcome _reportedOutcome;
        private uint _packageFormId;
        /// <summary>
        /// Written and read as a four-byte int.
        /// </summary>
        private AiPackageType _packageType;
        private AiProcedure _procedure;
        /// <summary>
        /// Plain int with no range check, so negative values are stored and sent like any other.
        /// </summary>
        private int _procedureIndex;
        /// <summary>
        /// Stored as a byte rather than a bool. The property reads any nonzero byte as true and
        /// writes only 0 or 1, and the wire form of this field is that single byte.
        /// </summary>
        [BoolNativeAccessMethods]
        private byte _overridden;

        // -- INetworkedComponent --
        [EditorBrowsable(EditorBrowsableState.Never)]
        public System.Type GetChangeComponent() => typeof(AiStateComponent.ChangeComponent);

        // -- Properties --
        // -- ReportedSeq --

        private bool IsReportedSeqDirty() => (_dirtyMask & (1 << 0)) != 0;

        /// <summary>
        /// Applies the same mask updates as the property setter, but without comparing values, so
        /// the bit is set even when nothing changed. The Set...Dirty helpers of the other fields
        /// follow this pattern, each with its own bit.
        /// </summary>
        private void SetReportedSeqDirty()
        {
            _dirtyMask |= 1 << 0;
            if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
                _apiMask |= 1 << 0;
        }

        /// <summary>
        /// The setter does nothing when the value is unchanged, so rewriting the same value leaves
        /// both masks alone. Example: setting 5 over 5 leaves bit 0 clear; setting 6 over 5 sets
        /// bit 0 of _dirtyMask, and bit 0 of _apiMask only when AutoMarkApiOnWrite is on.
        /// </summary>
        public ushort ReportedSeq
        {
            get => _reportedSeq;
            set
            {
                if (_reportedSeq != value)
                {
                    _reportedSeq = value;
                    _dirtyMask |= 1 << 0;
                    if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
                        _apiMask |= 1 << 0;
                }
            }
        }

        /// <summary>
        /// Unlike the setter, this path sets the API bit on any change whatever AutoMarkApiOnWrite
        /// says. It also stamps ReportedSeqLastChanged with LastObservedTime even when the value is
        /// equal, so an identical API write still raises the bar that later tracking reads must
        /// meet. id is passed to the resolver to pick the ChangeComponent record.
        /// </summary>
        private void ReportedSeq_SetFromApi(ushort value, int id)
        {
            if (_reportedSeq != value)
            {
                _reportedSeq = value;
                _dirtyMask |= 1 << 0;
                _apiMask |= 1 << 0;
            }
            // With no conflict resolver, no timestamp is kept, and the tracking readers compare
            // against 0 instead.
            if (ComponentWriteContext.Current.ConflictResolver != null)
                ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<AiStateComponent.ChangeComponent>(id).ReportedSeqLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }

        /// <summary>
        /// Records only the change time and touches neither the value nor either mask. A change
        /// written by another path can then still block older incoming values in the tracking
        /// readers.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ReportedSeqNotifyChanged(int id)
        {
            if (ComponentWriteContext.Current.ConflictResolver != null)
                ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<AiStateComponent.ChangeComponent>(id).ReportedSeqLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }

        // -- ReportedOutcome --

        private bool IsReportedOutcomeDirty() => (_dirtyMask & (1 << 1)) != 0;

        private void SetReportedOutcomeDirty()
        {
            _dirtyMask |= 1 << 1;
            if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
                _apiMask |= 1 << 1;
        }

        /// <summary>
        /// Same change-only rule as ReportedSeq, using bit 1; enum values compare by their
        /// underlying value.
        /// </summary>
        public AiIntentOutcome ReportedOutcome
        {
            get => _reportedOutcome;
            set
            {
                if (_reportedOutcome != value)
                {
                    _reportedOutcome = value;
                    _dirtyMask |= 1 << 1;
                    if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
                        _apiMask |= 1 << 1;
                }
            }
        }

        /// <summary>
        /// Same rules as ReportedSeq_SetFromApi, with bit 1 and ReportedOutcomeLastChanged.
        /// </summary>
        private void ReportedOutcome_SetFromApi(AiIntentOutcome value, int id)
        {
            if (_reportedOutcome != value)
            {
                _reportedOutcome = value;
                _dirtyMask |= 1 << 1;
                _apiMask |= 1 << 1;
            }
            if (ComponentWriteContext.Current.ConflictResolver != null)
                ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<AiStateComponent.ChangeComponent>(id).ReportedOutcomeLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ReportedOutcomeNotifyChanged(int id)
        {
            if (ComponentWriteContext.Current.ConflictResolver != null)
                ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<AiStateComponent.ChangeComponent>(id).ReportedOutcomeLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }

        // -- PackageFormId --

        private bool IsPackageFormIdDirty() => (_dirtyMask & (1 << 2)) != 0;

        private void SetPackageFormIdDirty()
        {
            _dirtyMask |= 1 << 2;
            if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
                _apiMask |= 1 << 2;
        }

        /// <summary>
        /// Uses bit 2. Any uint is accepted, 0 included, and is sent as four bytes.
        /// </summary>
        public uint PackageFormId
        {
            get => _packageFormId;
            set
            {
                if (_packageFormId != value)
                {
                    _packageFormId = value;
                    _dirtyMask |= 1 << 2;
                    if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
                        _apiMask |= 1 << 2;
                }
            }
        }

        /// <summary>
        /// Same rules as ReportedSeq_SetFromApi, with bit 2 and PackageFormIdLastChanged.
        /// </summary>
        private void PackageFormId_SetFromApi(uint value, int id)
        {
            if (_packageFormId != value)
            {
                _packageFormId = value;
                _dirtyMask |= 1 << 2;
                _apiMask |= 1 << 2;
            }
            if (ComponentWriteContext.Current.ConflictResolver != null)
                ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<AiStateComponent.ChangeComponent>(id).PackageFormIdLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void PackageFormIdNotifyChanged(int id)
        {
            if (ComponentWriteContext.Current.ConflictResolver != null)
                ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<AiStateComponent.ChangeComponent>(id).PackageFormIdLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }

        // -- PackageType --

        private bool IsPackageTypeDirty() => (_dirtyMask & (1 << 3)) != 0;

        private void SetPackageTypeDirty()
        {
            _dirtyMask |= 1 << 3;
            if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
                _apiMask |= 1 << 3;
        }

        /// <summary>
        /// Uses bit 3. The enum is sent as a four-byte int, and no check limits which values are
        /// stored.
        /// </summary>
        public AiPackageType PackageType
        {
            get => _packageType;
            set
            {
                if (_packageType != value)
                {
                    _packageType = value;
                    _dirtyMask |= 1 << 3;
                    if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
                        _apiMask |= 1 << 3;
                }
            }
        }

        /// <summary>
        /// Same rules as ReportedSeq_SetFromApi, with bit 3 and PackageTypeLastChanged.
        /// </summary>
        private void PackageType_SetFromApi(AiPackageType value, int id)
        {
            if (_packageType != value)
            {
                _packageType = value;
                _dirtyMask |= 1 << 3;
                _apiMask |= 1 << 3;
            }
            if (ComponentWriteContext.Current.ConflictResolver != null)
                ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<AiStateComponent.ChangeComponent>(id).PackageTypeLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void PackageTypeNotifyChanged(int id)
        {
            if (ComponentWriteContext.Current.ConflictResolver != null)
                ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<AiStateComponent.ChangeComponent>(id).PackageTypeLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }

        // -- Procedure --

        private bool IsProcedureDirty() => (_dirtyMask & (1 << 4)) != 0;

        private void SetProcedureDirty()
        {
            _dirtyMask |= 1 << 4;
            if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
                _apiMask |= 1 << 4;
        }

        /// <summary>
        /// Uses bit 4, with the same int wire form as PackageType.
        /// </summary>
        public AiProcedure Procedure
        {
            get => _procedure;
            set
            {
                if (_procedure != value)
                {
                    _procedure = value;
                    _dirtyMask |= 1 << 4;
                    if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
                        _apiMask |= 1 << 4;
                }
            }
        }

        /// <summary>
        /// Same rules as ReportedSeq_SetFromApi, with bit 4 and ProcedureLastChanged.
        /// </summary>
        private void Procedure_SetFromApi(AiProcedure value, int id)
        {
            if (_procedure != value)
            {
                _procedure = value;
                _dirtyMask |= 1 << 4;
                _apiMask |= 1 << 4;
            }
            if (ComponentWriteContext.Current.ConflictResolver != null)
                ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<AiStateComponent.ChangeComponent>(id).ProcedureLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ProcedureNotifyChanged(int id)
        {
            if (ComponentWriteContext.Current.ConflictResolver != null)
                ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<AiStateComponent.ChangeComponent>(id).ProcedureLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }

        // -- ProcedureIndex --

        private bool IsProcedureIndexDirty() => (_dirtyMask & (1 << 5)) != 0;

        private void SetProcedureIndexDirty()
        {
            _dirtyMask |= 1 << 5;
            if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
                _apiMask |= 1 << 5;
        }

        /// <summary>
        /// Uses bit 5. Nothing here checks the index against Procedure or limits its range.
        /// </summary>
        public int ProcedureIndex
        {
            get => _procedureIndex;
            set
            {
                if (_procedureIndex != value)
                {
                    _procedureIndex = value;
                    _dirtyMask |= 1 << 5;
                    if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
                        _apiMask |= 1 << 5;
                }
            }
        }

        /// <summary>
        /// Same rules as ReportedSeq_SetFromApi, with bit 5 and ProcedureIndexLastChanged.
        /// </summary>
        private void ProcedureIndex_SetFromApi(int value, int id)
        {
            if (_procedureIndex != value)
            {
                _procedureIndex = value;
                _dirtyMask |= 1 << 5;
                _apiMask |= 1 << 5;
            }
            if (ComponentWriteContext.Current.ConflictResolver != null)
                ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<AiStateComponent.ChangeComponent>(id).ProcedureIndexLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ProcedureIndexNotifyChanged(int id)
        {
            if (ComponentWriteContext.Current.ConflictResolver != null)
                ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<AiStateComponent.ChangeComponent>(id).ProcedureIndexLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }

        // -- Overridden --

        private bool IsOverriddenDirty() => (_dirtyMask & (1 << 6)) != 0;

        private void SetOverriddenDirty()
        {
            _dirtyMask |= 1 << 6;
            if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
                _apiMask |= 1 << 6;
        }

        /// <summary>
        /// The comparison is made as bools, so only a change of truth counts. Example: stored 1,
        /// set true gives no change; stored 0, set true stores byte 1 and sets bit 6.
        /// </summary>
        public bool Overridden
        {
            get => _overridden != 0;
            set
            {
                if ((_overridden != 0) != value)
                {
                    _overridden = value ? (byte)1 : (byte)0;
                    _dirtyMask |= 1 << 6;
                    if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
                        _apiMask |= 1 << 6;
                }
            }
        }

        /// <summary>
        /// Same rules as ReportedSeq_SetFromApi, with bit 6 and OverriddenLastChanged; the stored
        /// byte is kept at 0 or 1.
        /// </summary>
        private void Overridden_SetFromApi(bool value, int id)
        {
            if ((_overridden != 0) != value)
            {
                _overridden = value ? (byte)1 : (byte)0;
                _dirtyMask |= 1 << 6;
                _apiMask |= 1 << 6;
            }
            if (ComponentWriteContext.Current.ConflictResolver != null)
                ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<AiStateComponent.ChangeComponent>(id).OverriddenLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void OverriddenNotifyChanged(int id)
        {
            if (ComponentWriteContext.Current.ConflictResolver != null)
                ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<AiStateComponent.ChangeComponent>(id).OverriddenLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }

        /// <summary>
        /// Clears every API bit at once. Dirty bits stay, so those fields still go out in the next
        /// delta.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ClearApiFlag() => _apiMask = 0;

        /// <summary>
        /// field is the bit index 0 to 6, matching the indices in Fields. Example: field 3 builds
        /// the mask ~0x08 and clears only PackageType's API bit; field 7 touches the unused top
        /// bit.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ClearApiFlag(int field) => _apiMask = (byte)(_apiMask & ~(1 << field));

        /// <summary>
        /// True when any field changed since the last ClearDirty. This is the same mask that
        /// decides what WriteDelta sends.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool IsDirty => _dirtyMask != 0;

        /// <summary>
        /// WriteDelta never resets the mask itself, so without this call the same fields are sent
        /// again in every delta.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ClearDirty() => _dirtyMask = 0;

        /// <summary>
        /// Clears the dirty bit of one field, using the same indexing as ClearApiFlag(int).
        /// Example: field 5 clears only ProcedureIndex.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ClearDirty(int field) => _dirtyMask = (byte)(_dirtyMask & ~(1 << field));

        /// <summary>
        /// Replaces the API mask with the dirty mask rather than merging the two, which drops API
        /// bits of fields that are not dirty. Example: dirty 0x05 and api 0x02 give api 0x05.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void MarkChangedFromApi() => _apiMask = _dirtyMask;

        /// <summary>
        /// 0x7F sets bits 0 to 6, one per field, and leaves the unused top bit clear. The dirty
        /// mask is not changed.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void MarkAllChangedFromApi() => _apiMask = 0x7F;

        // -- Serialization --

        [EditorBrowsable(EditorBrowsableState.Never)]
        public static class Fields
        {
            /// <summary>
            /// Each descriptor pairs the bit index with a getter, the normal setter (which follows
            /// AutoMarkApiOnWrite), the API setter (which takes the id for timestamping), and a
            /// test of that field's API bit. The leading index must equal the bit the matching
            /// property uses.
            /// </summary>
            public static readonly Field<AiStateComponent, ushort> ReportedSeq = new Field<AiStateComponent, ushort>(
                0, c => c.ReportedSeq, (ref AiStateComponent c, ushort v) => { c.ReportedSeq = v; }, (ref AiStateComponent c, ushort v, int e) => { c.ReportedSeq_SetFromApi(v, e); }, c => (c._apiMask & (1 << 0)) != 0
            );
            public static readonly Field<AiStateComponent, AiIntentOutcome> ReportedOutcome = new Field<AiStateComponent, AiIntentOutcome>(
                1, c => c.ReportedOutcome, (ref AiStateComponent c, AiIntentOutcome v) => { c.ReportedOutcome = v; }, (ref AiStateComponent c, AiIntentOutcome v, int e) => { c.ReportedOutcome_SetFromApi(v, e); }, c => (c._apiMask & (1 << 1)) != 0
            );
            public static readonly Field<AiStateComponent, uint> PackageFormId = new Field<AiStateComponent, uint>(
                2, c => c.PackageFormId, (ref AiStateComponent c, uint v) => { c.PackageFormId = v; }, (ref AiStateComponent c, uint v, int e) => { c.PackageFormId_SetFromApi(v, e); }, c => (c._apiMask & (1 << 2)) != 0
            );
            public static readonly Field<AiStateComponent, AiPackageType> PackageType = new Field<AiStateComponent, AiPackageType>(
                3, c => c.PackageType, (ref AiStateComponent c, AiPackageType v) => { c.PackageType = v; }, (ref AiStateComponent c, AiPackageType v, int e) => { c.PackageType_SetFromApi(v, e); }, c => (c._apiMask & (1 << 3)) != 0
            );
            public static readonly Field<AiStateComponent, AiProcedure> Procedure = new Field<AiStateComponent, AiProcedure>(
                4, c => c.Procedure, (ref AiStateComponent c, AiProcedure v) => { c.Procedure = v; }, (ref AiStateComponent c, AiProcedure v, int e) => { c.Procedure_SetFromApi(v, e); }, c => (c._apiMask & (1 << 4)) != 0
            );
            public static readonly Field<AiStateComponent, int> ProcedureIndex = new Field<AiStateComponent, int>(
                5, c => c.ProcedureIndex, (ref AiStateComponent c, int v) => { c.ProcedureIndex = v; }, (ref AiStateComponent c, int v, int e) => { c.ProcedureIndex_SetFromApi(v, e); }, c => (c._apiMask & (1 << 5)) != 0
            );
            /// <summary>
            /// Index 6 is the highest in use. Only bit 7 is still free in the byte masks, and
            /// MarkAllChangedFromApi's 0x7F covers just bits 0 to 6.
            /// </summary>
            public static readonly Field<AiStateComponent, bool> Overridden = new Field<AiStateComponent, bool>(
                6, c => c.Overridden, (ref AiStateComponent c, bool v) => { c.Overridden = v; }, (ref AiStateComponent c, bool v, int e) => { c.Overridden_SetFromApi(v, e); }, c => (c._apiMask & (1 << 6)) != 0
            );
        }

        /// <summary>
        /// Copies values through the property setters, so only fields that differ become dirty, and
        /// the source's masks are not copied. Example: assigning from a component with the same
        /// seven values leaves IsDirty as it was.
        /// </summary>
        internal void Assign(in AiStateComponent value)
        {
            ReportedSeq = value.ReportedSeq;
            ReportedOutcome = value.ReportedOutcome;
            PackageFormId = value.PackageFormId;
            PackageType = value.PackageType;
            Procedure = value.Procedure;
            ProcedureIndex = value.ProcedureIndex;
            Overridden = value.Overridden;
        }

        /// <summary>
        /// Holds, for each field, the LastObservedTime of the most recent accepted change. It is a
        /// separate component, reached only through the conflict resolver by id, and the tracking
        /// readers compare incoming times against it.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [ComponentKey("AiStateComponent.ChangeComponent")]
        public struct ChangeComponent : IComponent
        {
            /// <summary>
            /// Starts at zero, so a field that has never been stamped accepts the first incoming
            /// value whose observed time is at least 0.
            /// </summary>
            public uint ReportedSeqLastChanged;
            public uint ReportedOutcomeLastChanged;
            public uint PackageFormIdLastChanged;
            public uint PackageTypeLastChanged;
            public uint ProcedureLastChanged;
            public uint ProcedureIndexLastChanged;
            public uint OverriddenLastChanged;
        }

        /// <summary>
        /// Writes every field in bit order, with no mask byte, as a fixed 20 bytes: 2 + 1 + 4 + 4 +
        /// 4 + 4 + 1. Deserialize and DeserializeTracking must read the same types in this same
        /// order.
        /// </summary>
        public void Serialize(global::LiteNetLib.Utils.NetDataWriter writer)
        {
            writer.Put(_reportedSeq);
            // Narrowed to one byte; the readers cast it back with GetByte.
            writer.Put((byte)_reportedOutcome);
            writer.Put(_packageFormId);
            writer.Put((int)_packageType);
            writer.Put((int)_procedure);
            writer.Put(_procedureIndex);
            // Writes the raw byte, which the setters keep at 0 or 1.
            writer.Put(_overridden);
        }

        /// <summary>
        /// Reads the 20-byte layout of Serialize and applies each value through its setter without
        /// checking timestamps. Only fields whose value differs become dirty, and they are also
        /// API-marked when AutoMarkApiOnWrite is on.
        /// </summary>
        public void Deserialize(global::LiteNetLib.Utils.NetDataReader reader)
        {
            { ushort __val = 0; __val = reader.GetUShort(); ReportedSeq = __val; }
            { AiIntentOutcome __val = 0; __val = (AiIntentOutcome)reader.GetByte(); ReportedOutcome = __val; }
            { uint __val = 0; __val = reader.GetUInt(); PackageFormId = __val; }
            { AiPackageType __val = 0; __val = (AiPackageType)reader.GetInt(); PackageType = __val; }
            { AiProcedure __val = 0; __val = (AiProcedure)reader.GetInt(); Procedure = __val; }
            { int __val = 0; __val = reader.GetInt(); ProcedureIndex = __val; }
            { byte __val = 0; __val = reader.GetByte(); Overridden = (__val != 0); }
        }

        /// <summary>
        /// Reads the same 20-byte layout as Serialize, but applies each field only when
        /// LastObservedTime is at or after that field's stored timestamp. A rejected value is still
        /// read and thrown away, so the next field starts at the right offset. Example: stored 120,
        /// observed 118, so the value is skipped; observed 120, so it is applied and the stamp set
        /// to 120, since ties are accepted.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void DeserializeTracking(global::LiteNetLib.Utils.NetDataReader reader, int id)
        {
            // With no conflict resolver, the threshold falls back to 0 and no stamp is written
            // after applying.
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<AiStateComponent.ChangeComponent>(id).ReportedSeqLastChanged ?? 0))
            { ushort __val = 0; __val = reader.GetUShort(); ReportedSeq = __val; if (ComponentWriteContext.Current.ConflictResolver != null) ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<AiStateComponent.ChangeComponent>(id).ReportedSeqLastChanged = ComponentWriteContext.Current.LastObservedTime; }
            else reader.GetUShort();
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<AiStateComponent.ChangeComponent>(id).ReportedOutcomeLastChanged ?? 0))
            { AiIntentOutcome __val = 0; __val = (AiIntentOutcome)reader.GetByte(); ReportedOutcome = __val; if (ComponentWriteContext.Current.ConflictResolver != null) ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<AiStateComponent.ChangeComponent>(id).ReportedOutcomeLastChanged = ComponentWriteContext.Current.LastObservedTime; }
            else reader.GetByte();
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<AiStateComponent.ChangeComponent>(id).PackageFormIdLastChanged ?? 0))
            { uint __val = 0; __val = reader.GetUInt(); PackageFormId = __val; if (ComponentWriteContext.Current.ConflictResolver != null) ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<AiStateComponent.ChangeComponent>(id).PackageFormIdLastChanged = ComponentWriteContext.Current.LastObservedTime; }
            else reader.GetUInt();
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<AiStateComponent.ChangeComponent>(id).PackageTypeLastChanged ?? 0))
            { AiPackageType __val = 0; __val = (AiPackageType)reader.GetInt(); PackageType = __val; if (ComponentWriteContext.Current.ConflictResolver != null) ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<AiStateComponent.ChangeComponent>(id).PackageTypeLastChanged = ComponentWriteContext.Current.LastObservedTime; }
            else reader.GetInt();
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<AiStateComponent.ChangeComponent>(id).ProcedureLastChanged ?? 0))
            { AiProcedure __val = 0; __val = (AiProcedure)reader.GetInt(); Procedure = __val; if (ComponentWriteContext.Current.ConflictResolver != null) ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<AiStateComponent.ChangeComponent>(id).ProcedureLastChanged = ComponentWriteContext.Current.LastObservedTime; }
            else reader.GetInt();
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<AiStateComponent.ChangeComponent>(id).ProcedureIndexLastChanged ?? 0))
            { int __val = 0; __val = reader.GetInt(); ProcedureIndex = __val; if (ComponentWriteContext.Current.ConflictResolver != null) ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<AiStateComponent.ChangeComponent>(id).ProcedureIndexLastChanged = ComponentWriteContext.Current.LastObservedTime; }
            else reader.GetInt();
            // The last field is read as one byte, as Serialize wrote it, and any nonzero byte
            // becomes true.
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<AiStateComponent.ChangeComponent>(id).OverriddenLastChanged ?? 0))
            { byte __val = 0; __val = reader.GetByte(); Overridden = (__val != 0); if (ComponentWriteContext.Current.ConflictResolver != null) ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<AiStateComponent.ChangeComponent>(id).OverriddenLastChanged = ComponentWriteContext.Current.LastObservedTime; }
            else reader.GetByte();
        }

        /// <summary>
        /// Writes one mask byte, then only the dirty fields, in bit order. Example: mask 0x05 sends
        /// the byte 0x05, the ushort ReportedSeq and the uint PackageFormId, 7 bytes in all; mask 0
        /// sends one zero byte. The mask stays set, so a second call resends the same fields until
        /// ClearDirty.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void WriteDelta(global::LiteNetLib.Utils.NetDataWriter writer)
        {
            // The mask byte tells ReadDelta which values follow, so it has to go first.
            byte __mask = _dirtyMask;
            writer.Put(__mask);
            if ((_dirtyMask & (1 << 0)) != 0) writer.Put(_reportedSeq);
            if ((_dirtyMask & (1 << 1)) != 0) writer.Put((byte)_reportedOutcome);
            if ((_dirtyMask & (1 << 2)) != 0) writer.Put(_packageFormId);
            if ((_dirtyMask & (1 << 3)) != 0) writer.Put((int)_packageType);
            if ((_dirtyMask & (1 << 4)) != 0) writer.Put((int)_procedure);
            if ((_dirtyMask & (1 << 5)) != 0) writer.Put(_procedureIndex);
            // Sends the raw 0 or 1 byte, matching the full form.
            if ((_dirtyMask & (1 << 6)) != 0) writer.Put(_overridden);
        }

        /// <summary>
        /// Reads the mask, then exactly the flagged values, in the order WriteDelta wrote them;
        /// unflagged fields keep their current values. Values pass through the setters, so on the
        /// receiving side a field becomes dirty only when it differs.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ReadDelta(global::LiteNetLib.Utils.NetDataReader reader)
        {
            // This byte must come from WriteDelta; otherwise every later read starts at the wrong
            // offset.
            byte __mask = reader.GetByte();
            if ((__mask & (1 << 0)) != 0)
            { ushort __val = 0; __val = reader.GetUShort(); ReportedSeq = __val; }
            if ((__mask & (1 << 1)) != 0)
            { AiIntentOutcome __val = 0; __val = (AiIntentOutcome)reader.GetByte(); ReportedOutcome = __val; }
            if ((__mask & (1 << 2)) != 0)
            { uint __val = 0; __val = reader.GetUInt(); PackageFormId = __val; }
            if ((__mask & (1 << 3)) != 0)
            { AiPackageType __val = 0; __val = (AiPackageType)reader.GetInt(); PackageType = __val; }
            if ((__mask & (1 << 4)) != 0)
            { AiProcedure __val = 0; __val = (AiProcedure)reader.GetInt(); Procedure = __val; }
            if ((__mask & (1 << 5)) != 0)
            { int __val = 0; __val = reader.GetInt(); ProcedureIndex = __val; }
            if ((__mask & (1 << 6)) != 0)
            { byte __val = 0; __val = reader.GetByte(); Overridden = (__val != 0); }
        }

        /// <summary>
        /// Uses ReadDelta's layout with DeserializeTracking's timestamp rule for each flagged
        /// field. A flagged but stale value is read and dropped; an unflagged field is neither read
        /// nor stamped.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ReadDeltaTracking(global::LiteNetLib.Utils.NetDataReader reader, int id)
        {
            byte __mask = reader.GetByte();
            if ((__mask & (1 << 0)) != 0)
            {
                // Ties pass. Example: stored stamp 50 and observed time 50, so the value applies
                // and the stamp stays 50.
                if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<AiStateComponent.ChangeComponent>(id).ReportedSeqLastChanged ?? 0))
                { ushort __val = 0; __val = reader.GetUShort(); ReportedSeq = __val; if (ComponentWriteContext.Current.ConflictResolver != null) ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<AiStateComponent.ChangeComponent>(id).ReportedSeqLastChanged = ComponentWriteContext.Current.LastObservedTime; }
                else reader.GetUShort();
            }
            if ((__mask & (1 << 1)) != 0)
            {
                if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<AiStateComponent.ChangeComponent>(id).ReportedOutcomeLastChanged ?? 0))
                { AiIntentOutcome __val = 0; __val = (AiIntentOutcome)reader.GetByte(); ReportedOutcome = __val; if (ComponentWriteContext.Current.ConflictResolver != null) ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<AiStateComponent.ChangeComponent>(id).ReportedOutcomeLastChanged = ComponentWriteContext.Current.LastObservedTime; }
                else reader.GetByte();
            }
            if ((__mask & (1 << 2)) != 0)
            {
                if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<AiStateComponent.ChangeComponent>(id).PackageFormIdLastChanged ?? 0))
                { uint __val = 0; __val = reader.GetUInt(); PackageFormId = __val; if (ComponentWriteContext.Current.ConflictResolver != null) ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<AiStateComponent.ChangeComponent>(id).PackageFormIdLastChanged = ComponentWriteContext.Current.LastObservedTime; }
                else reader.GetUInt();
            }
            if ((__mask & (1 << 3)) != 0)
            {
                if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<AiStateComponent.ChangeComponent>(id).PackageTypeLastChanged ?? 0))
                { AiPackageType __val = 0; __val = (AiPackageType)reader.GetInt(); PackageType = __val; if (ComponentWriteContext.Current.ConflictResolver != null) ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<AiStateComponent.ChangeComponent>(id).PackageTypeLastChanged = ComponentWriteContext.Current.LastObservedTime; }
                else reader.GetInt();
            }
            if ((__mask & (1 << 4)) != 0)
            {
                if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<AiStateComponent.ChangeComponent>(id).ProcedureLastChanged ?? 0))
                { AiProcedure __val = 0; __val = (AiProcedure)reader.GetInt(); Procedure = __val; if (ComponentWriteContext.Current.ConflictResolver != null) ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<AiStateComponent.ChangeComponent>(id).ProcedureLastChanged = ComponentWriteContext.Current.LastObservedTime; }
                else reader.GetInt();
            }
            if ((__mask & (1 << 5)) != 0)
            {
                if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<AiStateComponent.ChangeComponent>(id).ProcedureIndexLastChanged ?? 0))
                { int __val = 0; __val = reader.GetInt(); ProcedureIndex = __val; if (ComponentWriteContext.Current.ConflictResolver != null) ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<AiStateComponent.ChangeComponent>(id).ProcedureIndexLastChanged = ComponentWriteContext.Current.LastObservedTime; }
                else reader.GetInt();
            }
            if ((__mask & (1 << 6)) != 0)
            {
                // The last flagged field is consumed even when stale, so the reader ends right
                // after this component's bytes.
                if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<AiStateComponent.ChangeComponent>(id).OverriddenLastChanged ?? 0))
                { byte __val = 0; __val = reader.GetByte(); Overridden = (__val != 0); if (ComponentWriteContext.Current.ConflictResolver != null) ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<AiStateComponent.ChangeComponent>(id).OverriddenLastChanged = ComponentWriteContext.Current.LastObservedTime; }
                else reader.GetByte();
            }
        }
    }
}
