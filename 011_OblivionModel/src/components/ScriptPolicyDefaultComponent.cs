/*
 * Holds five policy enums for one entity (quests, dialogue results, actors, objects, targets) and
 * records which of them changed, in two bitmasks that share one bit numbering: bit 0 Quests, 1
 * DialogueResults, 2 Actors, 3 Objects, 4 Targets. Property setters set a bit only when the value
 * really differs. The dirty mask selects what WriteDelta sends. The API mask flags fields written
 * through the Fields descriptors, or through setters while
 * ComponentWriteContext.Current.AutoMarkApiOnWrite is on. The tracking read paths compare
 * ComponentWriteContext.Current.LastObservedTime with per-field stamps in the separate
 * ChangeComponent, and drop incoming bytes that are older than a local stamp. Every field travels
 * as one byte: on the wire, in deltas and in saves.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using LiteNetLib.Utils;
using BraviLor.Api.Attributes;
using BraviLor.Api.Generators;
using BraviLor.Api.Mapping.Data;
using BraviLor.Api.Mapping.Tags;
using BraviLor.Api.Multiplayer;
using BraviLor.Api.Multiplayer.ConflictResolution;
using BraviLor.Api.Multiplayer.ECS.Components;
using BraviLor.Api.Multiplayer.Generators;
using BraviLor.Api.Saves;
using BraviLor.Api.Serialization;
using BraviLor.Relay.Common.Oblivion.ECS.Values.Scripting;
using Friflo.Engine.ECS;

namespace BraviLor.Relay.Common.Oblivion.ECS.Components;

/// <summary>
/// Server-owned default host policy for replicated gameplay script execution.
/// </summary>
[EditorBrowsable(EditorBrowsableState.Never)]
[DeriveINetworkedComponent(SerializableMode.Both, false)]
[NativeComponent(false, false)]
[DeriveSavableComponent]
public struct ScriptPolicyDefaultComponent : IServerAuthoritative, IMappingContext<Entity>, INetworkedComponent, IReadyComponent, IComponent, INetSerializable, ISavableComponent, ISaveSerializable
{
    /// <summary>
    /// Descriptors for each field, indexed 0 to 4 to match the mask bits. Each has a getter and a
    /// plain setter that goes through the property, so it marks dirty. Each also has an API setter
    /// that takes an entity id and stamps ChangeComponent, and a predicate that tests the field's
    /// bit in _apiMask.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public static class Fields
    {
        /// <summary>
        /// Index 0 here is the same number as bit 0 in both masks and the field argument of
        /// ClearDirty(int) and ClearApiFlag(int); keep these in step when reordering or adding
        /// fields.
        /// </summary>
        public static readonly Field<ScriptPolicyDefaultComponent, QuestScriptPolicy> Quests =
            new(0, static c => c.Quests, static (ref c, v) => c.Quests = v, static (ref c, v, id) => c.Quests_SetFromApi(v, id), c => (c._apiMask & (1 << 0)) != 0);
        public static readonly Field<ScriptPolicyDefaultComponent, DialogueResultPolicy> DialogueResults =
            new(1, static c => c.DialogueResults, static (ref c, v) => c.DialogueResults = v, static (ref c, v, id) => c.DialogueResults_SetFromApi(v, id), c => (c._apiMask & (1 << 1)) != 0);
        public static readonly Field<ScriptPolicyDefaultComponent, ActorScriptPolicy> Actors =
            new(2, static c => c.Actors, static (ref c, v) => c.Actors = v, static (ref c, v, id) => c.Actors_SetFromApi(v, id), c => (c._apiMask & (1 << 2)) != 0);
        public static readonly Field<ScriptPolicyDefaultComponent, ObjectScriptPolicy> Objects =
            new(3, static c => c.Objects, static (ref c, v) => c.Objects = v, static (ref c, v, id) => c.Objects_SetFromApi(v, id), c => (c._apiMask & (1 << 3)) != 0);
        public static readonly Field<ScriptPolicyDefaultComponent, ScriptTargetPolicy> Targets =
            new(4, static c => c.Targets, static (ref c, v) => c.Targets = v, static (ref c, v, id) => c.Targets_SetFromApi(v, id), c => (c._apiMask & (1 << 4)) != 0);
    }

    /// <summary>
    /// One bit per field, bits 0 to 4 only. Setters and Deserialize/ReadDelta set bits, ClearDirty
    /// clears them, WriteDelta reads them and MarkChangedFromApi copies them.
    /// </summary>
    private byte _dirtyMask;
    
    /// <summary>
    /// Same bit layout as _dirtyMask. A set bit means the field's latest change came through the
    /// API path, or through a setter while AutoMarkApiOnWrite was on. Only ClearApiFlag clears it.
    /// </summary>
    private byte _apiMask;
    /// <summary>
    /// Backing fields. Every serializer below casts them to and from a single byte.
    /// </summary>
    private QuestScriptPolicy _quests;

    private DialogueResultPolicy _dialogueResults;

    private ActorScriptPolicy _actors;

    private ObjectScriptPolicy _objects;

    private ScriptTargetPolicy _targets;
    
    #region Change Tracking Types
    /// <summary>
    /// Per-entity "last changed" stamps, one per field, kept as a separate component reached
    /// through ConflictResolver.GetChangeComponent by entity id. A field assignment on that call's
    /// result only sticks because the call returns by reference.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [ComponentKey("ScriptPolicyDefaultComponent.ChangeComponent")]
    public struct ChangeComponent : IComponent
    {
        public uint QuestsLastChanged;
        public uint DialogueResultsLastChanged;
        public uint ActorsLastChanged;
        public uint ObjectsLastChanged;
        public uint TargetsLastChanged;
    }
    /// <summary>
    /// Exposes the stamp component type so outside code can find it without naming the nested
    /// struct.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Type GetChangeComponent() { return typeof(ChangeComponent); }
    #endregion

    #region Dirty Tracking - Quests
    /// <summary>
    /// Private helpers doing the same bit work that the Quests setter inlines; the other four
    /// fields have matching pairs.
    /// </summary>
    private bool IsQuestsDirty() { return (_dirtyMask & (1 << 0)) != 0; } 
    private void SetQuestsDirty() 
    { 
        _dirtyMask |= (1 << 0); 
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= (1 << 0); 
    }

    /// <summary>
    /// A write equal to the current value is a no-op: neither mask changes. So re-applying an
    /// unchanged network value does not make the field dirty again.
    /// </summary>
    public QuestScriptPolicy Quests
    {
        get => _quests; 
        set { 
            if (_quests != value) { 
                _quests = value; 
                _dirtyMask |= (1 << 0); 
                if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= (1 << 0); 
            } 
        }
    }

    /// <summary>
    /// Reached through Fields.Quests. On a real change it sets the API bit whether or not
    /// AutoMarkApiOnWrite is on. It stamps QuestsLastChanged even when the value was equal, so a
    /// same-value API write still makes older remote updates be skipped later.
    /// </summary>
    private void Quests_SetFromApi(QuestScriptPolicy value, int id) 
    {
        if (_quests != value) { _quests = value; _dirtyMask |= (1 << 0); _apiMask |= (1 << 0); }
        // With no ConflictResolver there is nowhere to keep stamps, so only the value and masks
        // are updated.
        if (ComponentWriteContext.Current.ConflictResolver != null) {
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).QuestsLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
    }

    /// <summary>
    /// Stamps QuestsLastChanged without touching the value or either mask, for callers that already
    /// changed the field another way and only need conflict ordering updated.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void QuestsNotifyChanged(int id) {
        if (ComponentWriteContext.Current.ConflictResolver != null) {
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).QuestsLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
    }
    #endregion

    #region Dirty Tracking - DialogueResults
    /// <summary>
    /// Same scheme as Quests, using bit 1.
    /// </summary>
    private bool IsDialogueResultsDirty() { return (_dirtyMask & (1 << 1)) != 0; } 
    private void SetDialogueResultsDirty() 
    { 
        _dirtyMask |= (1 << 1); 
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= (1 << 1); 
    }

    public DialogueResultPolicy DialogueResults
    {
        get => _dialogueResults; 
        set { 
            if (_dialogueResults != value) { 
                _dialogueResults = value; 
                _dirtyMask |= (1 << 1); 
                if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= (1 << 1); 
            } 
        }
    }

    /// <summary>
    /// Like Quests_SetFromApi: marks dirty and API bit 1 on change and stamps
    /// DialogueResultsLastChanged even for an equal value.
    /// </summary>
    private void DialogueResults_SetFromApi(DialogueResultPolicy value, int id) 
    {
        if (_dialogueResults != value) { _dialogueResults = value; _dirtyMask |= (1 << 1); _apiMask |= (1 << 1); }
        if (ComponentWriteContext.Current.ConflictResolver != null) {
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).DialogueResultsLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
    }

    /// <summary>
    /// Stamp-only companion for DialogueResults; value and masks are left alone.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void DialogueResultsNotifyChanged(int id) {
        if (ComponentWriteContext.Current.ConflictResolver != null) {
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).DialogueResultsLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
    }
    #endregion

    #region Dirty Tracking - Actors
    /// <summary>
    /// Same scheme as Quests, using bit 2 (value 4).
    /// </summary>
    private bool IsActorsDirty() { return (_dirtyMask & (1 << 2)) != 0; } 
    private void SetActorsDirty() 
    { 
        _dirtyMask |= (1 << 2); 
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= (1 << 2); 
    }

    public ActorScriptPolicy Actors
    {
        get => _actors; 
        set { 
            if (_actors != value) { 
                _actors = value; 
                _dirtyMask |= (1 << 2); 
                if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= (1 << 2); 
            } 
        }
    }

    /// <summary>
    /// API write for Actors: bit 2 in both masks on change, ActorsLastChanged stamped
    /// unconditionally when a resolver exists.
    /// </summary>
    private void Actors_SetFromApi(ActorScriptPolicy value, int id) 
    {
        if (_actors != value) { _actors = value; _dirtyMask |= (1 << 2); _apiMask |= (1 << 2); }
        if (ComponentWriteContext.Current.ConflictResolver != null) {
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).ActorsLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
    }

    /// <summary>
    /// Stamp-only companion for Actors.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ActorsNotifyChanged(int id) {
        if (ComponentWriteContext.Current.ConflictResolver != null) {
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).ActorsLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
    }
    #endregion

    #region Dirty Tracking - Objects
    /// <summary>
    /// Same scheme as Quests, using bit 3 (value 8).
    /// </summary>
    private bool IsObjectsDirty() { return (_dirtyMask & (1 << 3)) != 0; } 
    private void SetObjectsDirty() 
    { 
        _dirtyMask |= (1 << 3); 
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= (1 << 3); 
    }

    public ObjectScriptPolicy Objects
    {
        get => _objects; 
        set { 
            if (_objects != value) { 
                _objects = value; 
                _dirtyMask |= (1 << 3); 
                if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= (1 << 3); 
            } 
        }
    }

    /// <summary>
    /// API write for Objects: bit 3 in both masks on change, ObjectsLastChanged stamped whenever a
    /// resolver exists.
    /// </summary>
    private void Objects_SetFromApi(ObjectScriptPolicy value, int id) 
    {
        if (_objects != value) { _objects = value; _dirtyMask |= (1 << 3); _apiMask |= (1 << 3); }
        if (ComponentWriteContext.Current.ConflictResolver != null) {
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).ObjectsLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
    }

    /// <summary>
    /// Stamp-only companion for Objects.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ObjectsNotifyChanged(int id) {
        if (ComponentWriteContext.Current.ConflictResolver != null) {
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).ObjectsLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
    }
    #endregion

    #region Dirty Tracking - Targets
    /// <summary>
    /// Same scheme as Quests, using bit 4 (value 16), the highest bit in use.
    /// </summary>
    private bool IsTargetsDirty() { return (_dirtyMask & (1 << 4)) != 0; } 
    private void SetTargetsDirty() 
    { 
        _dirtyMask |= (1 << 4); 
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= (1 << 4); 
    }

    public ScriptTargetPolicy Targets
    {
        get => _targets; 
        set { 
            if (_targets != value) { 
                _targets = value; 
                _dirtyMask |= (1 << 4); 
                if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= (1 << 4); 
            } 
        }
    }

    /// <summary>
    /// API write for Targets: bit 4 in both masks on change, TargetsLastChanged stamped whenever a
    /// resolver exists.
    /// </summary>
    private void Targets_SetFromApi(ScriptTargetPolicy value, int id) 
    {
        if (_targets != value) { _targets = value; _dirtyMask |= (1 << 4); _apiMask |= (1 << 4); }
        if (ComponentWriteContext.Current.ConflictResolver != null) {
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).TargetsLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
    }

    /// <summary>
    /// Stamp-only companion for Targets.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void TargetsNotifyChanged(int id) {
        if (ComponentWriteContext.Current.ConflictResolver != null) {
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).TargetsLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
    }
    #endregion

    #region API Origin Flags
    /// <summary>
    /// Drops every API flag at once; the dirty bits and the stamps are kept.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void ClearApiFlag() { _apiMask = 0; }
    /// <summary>
    /// field is a bit index 0 to 4. For example field 2 gives ~(1 &lt;&lt; 2), which is 0b11111011,
    /// so only the Actors flag is cleared.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void ClearApiFlag(int field) { _apiMask &= (byte)~(1 << field); }

    /// <summary>
    /// True when any of the five API bits is set.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public readonly bool ChangedFromApi { get => _apiMask != 0; }
    /// <summary>
    /// Replaces the API mask with the dirty mask. For example dirty 0b00101 marks exactly Quests
    /// and Actors as API-changed and clears any other API bits.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void MarkChangedFromApi() { _apiMask = _dirtyMask; }
    /// <summary>
    /// 31 is 0b11111: all five field bits, none beyond.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void MarkAllChangedFromApi() { _apiMask = 31; }
    #endregion

    #region Serialization
    /// <summary>
    /// Full snapshot of exactly five bytes in bit order. Deserialize and DeserializeTracking read
    /// the same order, so all three must change together.
    /// </summary>
    public void Serialize(NetDataWriter writer)
    {
        // Quests - DeriveSerializable
        writer.Put((byte)_quests);
        // DialogueResults - DeriveSerializable
        writer.Put((byte)_dialogueResults);
        // Actors - DeriveSerializable
        writer.Put((byte)_actors);
        // Objects - DeriveSerializable
        writer.Put((byte)_objects);
        // Targets - DeriveSerializable
        writer.Put((byte)_targets);
    }

    /// <summary>
    /// Assigns through the properties, so any field whose value differs becomes dirty (and
    /// API-marked if AutoMarkApiOnWrite). Bits already set are not cleared.
    /// </summary>
    public void Deserialize(NetDataReader reader)
    {
        // Quests - DeriveSerializable
        Quests = (QuestScriptPolicy)reader.GetByte();
        // DialogueResults - DeriveSerializable
        DialogueResults = (DialogueResultPolicy)reader.GetByte();
        // Actors - DeriveSerializable
        Actors = (ActorScriptPolicy)reader.GetByte();
        // Objects - DeriveSerializable
        Objects = (ObjectScriptPolicy)reader.GetByte();
        // Targets - DeriveSerializable
        Targets = (ScriptTargetPolicy)reader.GetByte();
    }
    /// <summary>
    /// Full-snapshot read with conflict checks. Each field's byte is applied only if
    /// LastObservedTime is at or after that field's stamp. Example: stamp 120 and observed time 100
    /// means the byte is read and thrown away, and the local value stays. With no resolver the
    /// stamp counts as 0, so every byte applies.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void DeserializeTracking(NetDataReader reader, int id)
    {
        // The `?? 0` turns a missing resolver into stamp 0; as the time is unsigned, the test then
        // always passes.
        if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).QuestsLastChanged ?? 0))
        {
            Quests = (QuestScriptPolicy)reader.GetByte();
            // After an accepted write, the stamp moves up to the observed time, so later data
            // observed earlier than this loses.
            if (ComponentWriteContext.Current.ConflictResolver != null) ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).QuestsLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
        else { reader.GetByte(); }
        
        if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).DialogueResultsLastChanged ?? 0))
        {
            DialogueResults = (DialogueResultPolicy)reader.GetByte();
            if (ComponentWriteContext.Current.ConflictResolver != null) ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).DialogueResultsLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
        else { reader.GetByte(); }
        
        if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).ActorsLastChanged ?? 0))
        {
            Actors = (ActorScriptPolicy)reader.GetByte();
            if (ComponentWriteContext.Current.ConflictResolver != null) ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).ActorsLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
        else { reader.GetByte(); }
        
        if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).ObjectsLastChanged ?? 0))
        {
            Objects = (ObjectScriptPolicy)reader.GetByte();
            if (ComponentWriteContext.Current.ConflictResolver != null) ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).ObjectsLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
        else { reader.GetByte(); }
        
        if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).TargetsLastChanged ?? 0))
        {
            Targets = (ScriptTargetPolicy)reader.GetByte();
            if (ComponentWriteContext.Current.ConflictResolver != null) ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).TargetsLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
        else { reader.GetByte(); }
        
    }

    /// <summary>
    /// Delta format: one mask byte, then one byte per dirty field in bit order. Example: dirty
    /// 0b10010 writes three bytes: the mask, DialogueResults, Targets. A mask of 0 writes just the
    /// mask byte. The dirty bits are not cleared here; ClearDirty does that afterwards.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void WriteDelta(NetDataWriter writer)
    {
        // Write dirty mask
        byte mask = _dirtyMask;
        // The mask goes first so the reader knows which value bytes follow and in what order.
        writer.Put(mask);
        
        // Quests - DeriveSerializable
        if ((_dirtyMask & (1 << 0)) != 0)
        {
            writer.Put((byte)_quests);
        }

        // DialogueResults - DeriveSerializable
        if ((_dirtyMask & (1 << 1)) != 0)
        {
            writer.Put((byte)_dialogueResults);
        }

        // Actors - DeriveSerializable
        if ((_dirtyMask & (1 << 2)) != 0)
        {
            writer.Put((byte)_actors);
        }

        // Objects - DeriveSerializable
        if ((_dirtyMask & (1 << 3)) != 0)
        {
            writer.Put((byte)_objects);
        }

        // Targets - DeriveSerializable
        if ((_dirtyMask & (1 << 4)) != 0)
        {
            writer.Put((byte)_targets);
        }

    }
    /// <summary>
    /// Mirror of WriteDelta: a value byte is read only for each bit set in the incoming mask.
    /// Fields left out keep their value, and assigned ones go through the properties and so can set
    /// dirty bits.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ReadDelta(NetDataReader reader)
    {
        // Read dirty mask
        var mask = reader.GetByte();
        
        // Bits must be tested in the same ascending order WriteDelta used, or bytes would land in
        // the wrong fields.
        if ((mask & (1 << 0)) != 0)
        {
            // Quests - DeriveSerializable
            Quests = (QuestScriptPolicy)reader.GetByte();
        }

        if ((mask & (1 << 1)) != 0)
        {
            // DialogueResults - DeriveSerializable
            DialogueResults = (DialogueResultPolicy)reader.GetByte();
        }

        if ((mask & (1 << 2)) != 0)
        {
            // Actors - DeriveSerializable
            Actors = (ActorScriptPolicy)reader.GetByte();
        }

        if ((mask & (1 << 3)) != 0)
        {
            // Objects - DeriveSerializable
            Objects = (ObjectScriptPolicy)reader.GetByte();
        }

        if ((mask & (1 << 4)) != 0)
        {
            // Targets - DeriveSerializable
            Targets = (ScriptTargetPolicy)reader.GetByte();
        }

    }

    /// <summary>
    /// Delta read with the same staleness check as DeserializeTracking. A byte is consumed only for
    /// mask bits that are set, and a stale one is consumed and dropped so the later fields still
    /// line up.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ReadDeltaTracking(NetDataReader reader, int id)
    {
        // The incoming mask alone decides which bytes exist; the local _dirtyMask plays no part in
        // parsing.
        var mask = reader.GetByte();
        if ((mask & (1 << 0)) != 0)
        {
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).QuestsLastChanged ?? 0))
            {
                Quests = (QuestScriptPolicy)reader.GetByte();
                if (ComponentWriteContext.Current.ConflictResolver != null) ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).QuestsLastChanged = ComponentWriteContext.Current.LastObservedTime;
            }
            else { reader.GetByte(); }
        }
        if ((mask & (1 << 1)) != 0)
        {
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).DialogueResultsLastChanged ?? 0))
            {
                DialogueResults = (DialogueResultPolicy)reader.GetByte();
                if (ComponentWriteContext.Current.ConflictResolver != null) ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).DialogueResultsLastChanged = ComponentWriteContext.Current.LastObservedTime;
            }
            else { reader.GetByte(); }
        }
        if ((mask & (1 << 2)) != 0)
        {
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).ActorsLastChanged ?? 0))
            {
                Actors = (ActorScriptPolicy)reader.GetByte();
                if (ComponentWriteContext.Current.ConflictResolver != null) ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).ActorsLastChanged = ComponentWriteContext.Current.LastObservedTime;
            }
            else { reader.GetByte(); }
        }
        if ((mask & (1 << 3)) != 0)
        {
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).ObjectsLastChanged ?? 0))
            {
                Objects = (ObjectScriptPolicy)reader.GetByte();
                if (ComponentWriteContext.Current.ConflictResolver != null) ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).ObjectsLastChanged = ComponentWriteContext.Current.LastObservedTime;
            }
            else { reader.GetByte(); }
        }
        if ((mask & (1 << 4)) != 0)
        {
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).TargetsLastChanged ?? 0))
            {
                Targets = (ScriptTargetPolicy)reader.GetByte();
                if (ComponentWriteContext.Current.ConflictResolver != null) ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).TargetsLastChanged = ComponentWriteContext.Current.LastObservedTime;
            }
            else { reader.GetByte(); }
        }
    }
    #endregion

    #region Dirty Flags
    /// <summary>
    /// Resets all dirty bits, typically after a delta has been written; the API bits are left as
    /// they are.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void ClearDirty() { _dirtyMask = 0; }
    /// <summary>
    /// True while any field has an unsent change.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool IsDirty { get => _dirtyMask != 0; }
    /// <summary>
    /// field is the bit index 0 to 4 shared with Fields. For example field 4 clears only Targets.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void ClearDirty(int field) { _dirtyMask &= (byte)~(1 << field); }
    #endregion

    #region Assignment
    /// <summary>
    /// Copies through the properties, so only fields that actually differ from value become dirty.
    /// It writes no stamps.
    /// </summary>
    internal void Assign(in ScriptPolicyDefaultComponent value)
    {
        Quests = value.Quests;
        DialogueResults = value.DialogueResults;
        Actors = value.Actors;
        Objects = value.Objects;
        Targets = value.Targets;
    }
    #endregion

    #region ISavableComponent
    /// <summary>
    /// SaveName and SaveVersion identify this component's record in a save.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public readonly string SaveName => "ScriptPolicyDefaultComponent";
    [EditorBrowsable(EditorBrowsableState.Never)]
    public readonly ushort SaveVersion => 1;

    /// <summary>
    /// Writes a named object with five one-byte entries, each keyed by field name.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void WriteSave(ISaveWriter writer, ISaveWriteContext context)
    {
        writer.BeginObject();
        writer.Name("Quests");
        writer.Write((byte)_quests);
        writer.Name("DialogueResults");
        writer.Write((byte)_dialogueResults);
        writer.Name("Actors");
        writer.Write((byte)_actors);
        writer.Name("Objects");
        writer.Write((byte)_objects);
        writer.Name("Targets");
        writer.Write((byte)_targets);
        writer.EndObject();
    }
    /// <summary>
    /// Assigns the backing fields directly, so loading sets no dirty or API bits and writes no
    /// stamps. A name that TryName does not match leaves that field at its current value. The names
    /// are tried in the order WriteSave writes them.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ReadSave(ISaveReader reader, ISaveLoadContext context)
    {
        reader.BeginObject();
        if (reader.TryName("Quests")) { _quests = (QuestScriptPolicy)reader.ReadByte(); }
        if (reader.TryName("DialogueResults")) { _dialogueResults = (DialogueResultPolicy)reader.ReadByte(); }
        if (reader.TryName("Actors")) { _actors = (ActorScriptPolicy)reader.ReadByte(); }
        if (reader.TryName("Objects")) { _objects = (ObjectScriptPolicy)reader.ReadByte(); }
        if (reader.TryName("Targets")) { _targets = (ScriptTargetPolicy)reader.ReadByte(); }
        reader.EndObject();
    }
    #endregion
}
