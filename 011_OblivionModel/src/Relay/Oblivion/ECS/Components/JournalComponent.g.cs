#nullable enable

namespace BraviLor.Relay.Common.Oblivion.ECS.Components;

using global::BraviLor.Api.Attributes;
using global::BraviLor.Api.ECS.Components;
using global::BraviLor.Api.Mapping.Data;
using global::BraviLor.Api.Mapping.Tags;
using global::BraviLor.Api.Multiplayer;
using global::BraviLor.Api.Multiplayer.ECS.Components;
using global::BraviLor.Api.Multiplayer.ConflictResolution;
using global::BraviLor.Api.Multiplayer.Generators;
using global::BraviLor.Api.Serialization;
using global::BraviLor.Native.LowLevel;
using global::BraviLor.Native.Logging;
using global::BraviLor.Native.Container;
using global::System;
using global::System.ComponentModel;
using global::System.Runtime.CompilerServices;
using global::Friflo.Engine.ECS;
using global::LiteNetLib.Utils;
using IComponent = global::Friflo.Engine.ECS.IComponent;

[NativeComponent(isSingleton: false, disableSpawning: false)]
[DeriveINetworkedComponent(SerializableMode.Tracking, false)]
[EditorBrowsable(EditorBrowsableState.Never)]
public struct JournalComponent : IServerAuthoritative, IMappingContext<Entity>, INativeInit, INetworkedComponent, IReadyComponent, IComponent, INetSerializable, IDisposable
{
#pragma warning disable CS0169, CS0414, CS0649 // Field is never used / assigned
        private byte _dirtyMask;
        private byte _apiMask;
#pragma warning restore CS0169, CS0414, CS0649

    private global::BraviLor.Native.Container.NativeList<BraviLor.Relay.Common.Oblivion.ECS.Values.QuestEntry> _quests;
    private global::BraviLor.Native.Container.NativeList<BraviLor.Relay.Common.Oblivion.ECS.Values.QuestCompassTarget> _compassTargets;

    public void Init(AllocatorKind allocatorKind)
    {
        _quests = new global::BraviLor.Native.Container.NativeList<BraviLor.Relay.Common.Oblivion.ECS.Values.QuestEntry>(8, allocatorKind);
        _compassTargets = new global::BraviLor.Native.Container.NativeList<BraviLor.Relay.Common.Oblivion.ECS.Values.QuestCompassTarget>(8, allocatorKind);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public Type GetChangeComponent() => typeof(ChangeComponent);

    [EditorBrowsable(EditorBrowsableState.Never)]
    [ComponentKey("JournalComponent.ChangeComponent")]
    public struct ChangeComponent : IComponent
    {
        #pragma warning disable 649
        public uint QuestsLastChanged;
        public uint CompassTargetsLastChanged;
        #pragma warning restore 649
    }

    #pragma warning disable 169, 414
    [ThreadStatic] private static global::BraviLor.Native.Container.NativeList<BraviLor.Relay.Common.Oblivion.ECS.Values.QuestEntry> _threadLocal0;
    #pragma warning restore 169, 414
    #pragma warning disable 169, 414
    [ThreadStatic] private static global::BraviLor.Native.Container.NativeList<BraviLor.Relay.Common.Oblivion.ECS.Values.QuestCompassTarget> _threadLocal1;
    #pragma warning restore 169, 414
    #pragma warning disable 169, 414
    [ThreadStatic] private static global::BraviLor.Native.Container.NativeList<BraviLor.Relay.Common.Oblivion.ECS.Values.QuestEntry> _threadLocal2;
    #pragma warning restore 169, 414
    #pragma warning disable 169, 414
    [ThreadStatic] private static global::BraviLor.Native.Container.NativeList<BraviLor.Relay.Common.Oblivion.ECS.Values.QuestEntry> _threadLocal3;
    #pragma warning restore 169, 414
    #pragma warning disable 169, 414
    [ThreadStatic] private static global::BraviLor.Native.Container.NativeList<BraviLor.Relay.Common.Oblivion.ECS.Values.QuestCompassTarget> _threadLocal4;
    #pragma warning restore 169, 414
    #pragma warning disable 169, 414
    [ThreadStatic] private static global::BraviLor.Native.Container.NativeList<BraviLor.Relay.Common.Oblivion.ECS.Values.QuestCompassTarget> _threadLocal5;
    #pragma warning restore 169, 414
    #pragma warning disable 169, 414
    [ThreadStatic] private static global::BraviLor.Native.Container.NativeList<BraviLor.Relay.Common.Oblivion.ECS.Values.QuestEntry> _threadLocal6;
    #pragma warning restore 169, 414
    #pragma warning disable 169, 414
    [ThreadStatic] private static global::BraviLor.Native.Container.NativeList<BraviLor.Relay.Common.Oblivion.ECS.Values.QuestCompassTarget> _threadLocal7;
    #pragma warning restore 169, 414
    #pragma warning disable 169, 414
    [ThreadStatic] private static global::BraviLor.Native.Container.NativeList<BraviLor.Relay.Common.Oblivion.ECS.Values.QuestEntry> _threadLocal8;
    #pragma warning restore 169, 414
    #pragma warning disable 169, 414
    [ThreadStatic] private static global::BraviLor.Native.Container.NativeList<BraviLor.Relay.Common.Oblivion.ECS.Values.QuestEntry> _threadLocal9;
    #pragma warning restore 169, 414
    #pragma warning disable 169, 414
    [ThreadStatic] private static global::BraviLor.Native.Container.NativeList<BraviLor.Relay.Common.Oblivion.ECS.Values.QuestCompassTarget> _threadLocal10;
    #pragma warning restore 169, 414
    #pragma warning disable 169, 414
    [ThreadStatic] private static global::BraviLor.Native.Container.NativeList<BraviLor.Relay.Common.Oblivion.ECS.Values.QuestCompassTarget> _threadLocal11;
    #pragma warning restore 169, 414

    private bool IsQuestsDirty() => (_dirtyMask & (1 << 0)) != 0;

    private void SetQuestsDirty()
    {
        _dirtyMask |= 1 << 0;
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= 1 << 0;
    }

    public global::BraviLor.Native.Container.NativeList<BraviLor.Relay.Common.Oblivion.ECS.Values.QuestEntry>.ReadOnly GetQuests() => _quests.AsReadOnly();

    public void SetQuests(in global::BraviLor.Native.Container.NativeList<BraviLor.Relay.Common.Oblivion.ECS.Values.QuestEntry> value)
    {
        if (!_quests.IsCreated || !_quests.Equals(in value))
        {
            _quests.TryCreate(AllocatorKind.Slab);
            _quests.Assign(value);
            _dirtyMask |= 1 << 0;
            if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= 1 << 0;
        }
    }

    public int QuestsCount => _quests.Count;

    public BraviLor.Relay.Common.Oblivion.ECS.Values.QuestEntry GetQuests(int index) => _quests[index];

    public void SetQuests(int index, in BraviLor.Relay.Common.Oblivion.ECS.Values.QuestEntry value)
    {
        if (_quests.TrySet(index, value)) { _dirtyMask |= 1 << 0; if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= 1 << 0; }
    }

    public bool ContainsQuests(in BraviLor.Relay.Common.Oblivion.ECS.Values.QuestEntry value) => _quests.Contains(value);

    public void AddQuests(in BraviLor.Relay.Common.Oblivion.ECS.Values.QuestEntry value)
    {
        _quests.Add(value);
        _dirtyMask |= 1 << 0;
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= 1 << 0;
    }

    public void InsertQuests(int index, in BraviLor.Relay.Common.Oblivion.ECS.Values.QuestEntry value)
    {
        _quests.Insert(index, value);
        _dirtyMask |= 1 << 0;
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= 1 << 0;
    }

    public BraviLor.Relay.Common.Oblivion.ECS.Values.QuestEntry RemoveAtQuests(int index)
    {
        var removed = _quests.RemoveAt(index);
        _dirtyMask |= 1 << 0;
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= 1 << 0;
        return removed;
    }

    public void ClearQuests()
    {
        _quests.Clear();
        _dirtyMask |= 1 << 0;
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= 1 << 0;
    }

    private void Quests_SetFromApi(global::BraviLor.Native.Container.NativeList<BraviLor.Relay.Common.Oblivion.ECS.Values.QuestEntry> value, int id)
    {
        if (!_quests.IsCreated || !_quests.Equals(in value))
        {
            _quests.TryCreate(AllocatorKind.Slab);
            _quests.Assign(value);
            _dirtyMask |= 1 << 0;
            _apiMask |= 1 << 0;
        }
        if (ComponentWriteContext.Current.ConflictResolver != null) ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).QuestsLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void QuestsNotifyChanged(int id)
    {
        if (ComponentWriteContext.Current.ConflictResolver != null) ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).QuestsLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }

    private bool IsCompassTargetsDirty() => (_dirtyMask & (1 << 1)) != 0;

    private void SetCompassTargetsDirty()
    {
        _dirtyMask |= 1 << 1;
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= 1 << 1;
    }

    public global::BraviLor.Native.Container.NativeList<BraviLor.Relay.Common.Oblivion.ECS.Values.QuestCompassTarget>.ReadOnly GetCompassTargets() => _compassTargets.AsReadOnly();

    public void SetCompassTargets(in global::BraviLor.Native.Container.NativeList<BraviLor.Relay.Common.Oblivion.ECS.Values.QuestCompassTarget> value)
    {
        if (!_compassTargets.IsCreated || !_compassTargets.Equals(in value))
        {
            _compassTargets.TryCreate(AllocatorKind.Slab);
            _compassTargets.Assign(value);
            _dirtyMask |= 1 << 1;
            if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= 1 << 1;
        }
    }

    public int CompassTargetsCount => _compassTargets.Count;

    public BraviLor.Relay.Common.Oblivion.ECS.Values.QuestCompassTarget GetCompassTargets(int index) => _compassTargets[index];

    public void SetCompassTargets(int index, in BraviLor.Relay.Common.Oblivion.ECS.Values.QuestCompassTarget value)
    {
        if (_compassTargets.TrySet(index, value)) { _dirtyMask |= 1 << 1; if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= 1 << 1; }
    }

    public bool ContainsCompassTargets(in BraviLor.Relay.Common.Oblivion.ECS.Values.QuestCompassTarget value) => _compassTargets.Contains(value);

    public void AddCompassTargets(in BraviLor.Relay.Common.Oblivion.ECS.Values.QuestCompassTarget value)
    {
        _compassTargets.Add(value);
        _dirtyMask |= 1 << 1;
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= 1 << 1;
    }

    public void InsertCompassTargets(int index, in BraviLor.Relay.Common.Oblivion.ECS.Values.QuestCompassTarget value)
    {
        _compassTargets.Insert(index, value);
        _dirtyMask |= 1 << 1;
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= 1 << 1;
    }

    public BraviLor.Relay.Common.Oblivion.ECS.Values.QuestCompassTarget RemoveAtCompassTargets(int index)
    {
        var removed = _compassTargets.RemoveAt(index);
        _dirtyMask |= 1 << 1;
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= 1 << 1;
        return removed;
    }

    public void ClearCompassTargets()
    {
        _compassTargets.Clear();
        _dirtyMask |= 1 << 1;
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= 1 << 1;
    }

    private void CompassTargets_SetFromApi(global::BraviLor.Native.Container.NativeList<BraviLor.Relay.Common.Oblivion.ECS.Values.QuestCompassTarget> value, int id)
    {
        if (!_compassTargets.IsCreated || !_compassTargets.Equals(in value))
        {
            _compassTargets.TryCreate(AllocatorKind.Slab);
            _compassTargets.Assign(value);
            _dirtyMask |= 1 << 1;
            _apiMask |= 1 << 1;
        }
        if (ComponentWriteContext.Current.ConflictResolver != null) ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).CompassTargetsLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void CompassTargetsNotifyChanged(int id)
    {
        if (ComponentWriteContext.Current.ConflictResolver != null) ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).CompassTargetsLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void ClearApiFlag()
    {
        _apiMask = 0;
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void ClearApiFlag(int field)
    {
        _apiMask = (byte)(_apiMask & ~(1 << field));
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public readonly bool ChangedFromApi
    {
        get => _apiMask != 0;
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void MarkChangedFromApi()
    {
        _apiMask = _dirtyMask;
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void MarkAllChangedFromApi()
    {
        _apiMask = 0b11;
    }

    public void Serialize(NetDataWriter writer)
    {
        {
            var count = _quests.IsCreated ? _quests.Count : 0;
            writer.Put(count);
            if (count > 0) foreach (var item in _quests) item.Serialize(writer);
        }
        {
            var count = _compassTargets.IsCreated ? _compassTargets.Count : 0;
            writer.Put(count);
            if (count > 0) foreach (var item in _compassTargets) item.Serialize(writer);
        }
    }

    public void Deserialize(NetDataReader reader)
    {
        {
            _threadLocal0.TryCreate(AllocatorKind.Slab);
            var count = reader.GetInt();
            _threadLocal0.Clear();
            for (var iQuests = 0; iQuests < count; iQuests++)
            {
                var item = new BraviLor.Relay.Common.Oblivion.ECS.Values.QuestEntry();
                item.Deserialize(reader);
                _threadLocal0.Add(item);
            }
            SetQuests(in _threadLocal0);
        }
        {
            _threadLocal1.TryCreate(AllocatorKind.Slab);
            var count = reader.GetInt();
            _threadLocal1.Clear();
            for (var iCompassTargets = 0; iCompassTargets < count; iCompassTargets++)
            {
                var item = new BraviLor.Relay.Common.Oblivion.ECS.Values.QuestCompassTarget();
                item.Deserialize(reader);
                _threadLocal1.Add(item);
            }
            SetCompassTargets(in _threadLocal1);
        }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void DeserializeTracking(NetDataReader reader, int id)
    {
        if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).QuestsLastChanged ?? 0))
        {
            _threadLocal2.TryCreate(AllocatorKind.Slab);
            var count = reader.GetInt();
            _threadLocal2.Clear();
            for (var iQuests = 0; iQuests < count; iQuests++)
            {
                var item = new BraviLor.Relay.Common.Oblivion.ECS.Values.QuestEntry();
                item.Deserialize(reader);
                _threadLocal2.Add(item);
            }
            SetQuests(in _threadLocal2);
            if (ComponentWriteContext.Current.ConflictResolver != null) ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).QuestsLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
        else
        {
            _threadLocal3.TryCreate(AllocatorKind.Slab);
            var count = reader.GetInt();
            _threadLocal3.Clear();
            for (var iQuests = 0; iQuests < count; iQuests++)
            {
                var item = new BraviLor.Relay.Common.Oblivion.ECS.Values.QuestEntry();
                item.Deserialize(reader);
                _threadLocal3.Add(item);
            }
        }
        if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).CompassTargetsLastChanged ?? 0))
        {
            _threadLocal4.TryCreate(AllocatorKind.Slab);
            var count = reader.GetInt();
            _threadLocal4.Clear();
            for (var iCompassTargets = 0; iCompassTargets < count; iCompassTargets++)
            {
                var item = new BraviLor.Relay.Common.Oblivion.ECS.Values.QuestCompassTarget();
                item.Deserialize(reader);
                _threadLocal4.Add(item);
            }
            SetCompassTargets(in _threadLocal4);
            if (ComponentWriteContext.Current.ConflictResolver != null) ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).CompassTargetsLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
        else
        {
            _threadLocal5.TryCreate(AllocatorKind.Slab);
            var count = reader.GetInt();
            _threadLocal5.Clear();
            for (var iCompassTargets = 0; iCompassTargets < count; iCompassTargets++)
            {
                var item = new BraviLor.Relay.Common.Oblivion.ECS.Values.QuestCompassTarget();
                item.Deserialize(reader);
                _threadLocal5.Add(item);
            }
        }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void WriteDelta(NetDataWriter writer)
    {
        var mask = _dirtyMask;
        writer.Put(mask);
        if ((_dirtyMask & (1 << 0)) != 0)
        {
            var count = _quests.IsCreated ? _quests.Count : 0;
            writer.Put(count);
            if (count > 0) foreach (var item in _quests) item.Serialize(writer);
        }
        if ((_dirtyMask & (1 << 1)) != 0)
        {
            var count = _compassTargets.IsCreated ? _compassTargets.Count : 0;
            writer.Put(count);
            if (count > 0) foreach (var item in _compassTargets) item.Serialize(writer);
        }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ReadDelta(NetDataReader reader)
    {
        var mask = reader.GetByte();
        if ((mask & (1 << 0)) != 0)
        {
            _threadLocal6.TryCreate(AllocatorKind.Slab);
            var count = reader.GetInt();
            _threadLocal6.Clear();
            for (var iQuests = 0; iQuests < count; iQuests++)
            {
                var item = new BraviLor.Relay.Common.Oblivion.ECS.Values.QuestEntry();
                item.Deserialize(reader);
                _threadLocal6.Add(item);
            }
            SetQuests(in _threadLocal6);
        }
        if ((mask & (1 << 1)) != 0)
        {
            _threadLocal7.TryCreate(AllocatorKind.Slab);
            var count = reader.GetInt();
            _threadLocal7.Clear();
            for (var iCompassTargets = 0; iCompassTargets < count; iCompassTargets++)
            {
                var item = new BraviLor.Relay.Common.Oblivion.ECS.Values.QuestCompassTarget();
                item.Deserialize(reader);
                _threadLocal7.Add(item);
            }
            SetCompassTargets(in _threadLocal7);
        }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ReadDeltaTracking(NetDataReader reader, int id)
    {
        var mask = reader.GetByte();
        if ((mask & (1 << 0)) != 0)
        {
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).QuestsLastChanged ?? 0))
            {
                _threadLocal8.TryCreate(AllocatorKind.Slab);
                var count = reader.GetInt();
                _threadLocal8.Clear();
                for (var iQuests = 0; iQuests < count; iQuests++)
                {
                    var item = new BraviLor.Relay.Common.Oblivion.ECS.Values.QuestEntry();
                    item.Deserialize(reader);
                    _threadLocal8.Add(item);
                }
                SetQuests(in _threadLocal8);
                if (ComponentWriteContext.Current.ConflictResolver != null) ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).QuestsLastChanged = ComponentWriteContext.Current.LastObservedTime;
            }
            else
            {
                _threadLocal9.TryCreate(AllocatorKind.Slab);
                var count = reader.GetInt();
                _threadLocal9.Clear();
                for (var iQuests = 0; iQuests < count; iQuests++)
                {
                    var item = new BraviLor.Relay.Common.Oblivion.ECS.Values.QuestEntry();
                    item.Deserialize(reader);
                    _threadLocal9.Add(item);
                }
            }
        }
        if ((mask & (1 << 1)) != 0)
        {
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).CompassTargetsLastChanged ?? 0))
            {
                _threadLocal10.TryCreate(AllocatorKind.Slab);
                var count = reader.GetInt();
                _threadLocal10.Clear();
                for (var iCompassTargets = 0; iCompassTargets < count; iCompassTargets++)
                {
                    var item = new BraviLor.Relay.Common.Oblivion.ECS.Values.QuestCompassTarget();
                    item.Deserialize(reader);
                    _threadLocal10.Add(item);
                }
                SetCompassTargets(in _threadLocal10);
                if (ComponentWriteContext.Current.ConflictResolver != null) ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).CompassTargetsLastChanged = ComponentWriteContext.Current.LastObservedTime;
            }
            else
            {
                _threadLocal11.TryCreate(AllocatorKind.Slab);
                var count = reader.GetInt();
                _threadLocal11.Clear();
                for (var iCompassTargets = 0; iCompassTargets < count; iCompassTargets++)
                {
                    var item = new BraviLor.Relay.Common.Oblivion.ECS.Values.QuestCompassTarget();
                    item.Deserialize(reader);
                    _threadLocal11.Add(item);
                }
            }
        }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void ClearDirty()
    {
        _dirtyMask = 0;
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void ClearDirty(int field)
    {
        _dirtyMask = (byte)(_dirtyMask & ~(1 << field));
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool IsDirty => _dirtyMask != 0;

    internal void Assign(in JournalComponent value)
    {
        SetQuests(value._quests);
        SetCompassTargets(value._compassTargets);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void Dispose()
    {
        _quests.Dispose();
        _compassTargets.Dispose();
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static class Fields
    {
        public static readonly Field<JournalComponent, BraviLor.Native.Container.NativeList<BraviLor.Relay.Common.Oblivion.ECS.Values.QuestEntry>> Quests = new Field<JournalComponent, BraviLor.Native.Container.NativeList<BraviLor.Relay.Common.Oblivion.ECS.Values.QuestEntry>>(
            0,
            static c => c._quests,
            static (ref JournalComponent c, BraviLor.Native.Container.NativeList<BraviLor.Relay.Common.Oblivion.ECS.Values.QuestEntry> v) => c.SetQuests(in v),
            static (ref JournalComponent c, BraviLor.Native.Container.NativeList<BraviLor.Relay.Common.Oblivion.ECS.Values.QuestEntry> v, int e) => c.Quests_SetFromApi(v, e),
            static c => (c._apiMask & (1 << 0)) != 0
        );
        public static readonly Field<JournalComponent, BraviLor.Native.Container.NativeList<BraviLor.Relay.Common.Oblivion.ECS.Values.QuestCompassTarget>> CompassTargets = new Field<JournalComponent, BraviLor.Native.Container.NativeList<BraviLor.Relay.Common.Oblivion.ECS.Values.QuestCompassTarget>>(
            1,
            static c => c._compassTargets,
            static (ref JournalComponent c, BraviLor.Native.Container.NativeList<BraviLor.Relay.Common.Oblivion.ECS.Values.QuestCompassTarget> v) => c.SetCompassTargets(in v),
            static (ref JournalComponent c, BraviLor.Native.Container.NativeList<BraviLor.Relay.Common.Oblivion.ECS.Values.QuestCompassTarget> v, int e) => c.CompassTargets_SetFromApi(v, e),
            static c => (c._apiMask & (1 << 1)) != 0
        );
    }
}
#nullable restore
