/*
 * Holds one NativeString64 field naming the last finished entry, with dirty and API tracking,
 * network full and delta forms, save and load, and timestamp-based merging. Bit 0 of the dirty
 * mask marks the field as changed, and WriteDelta writes the mask and then the string only when
 * that bit is set. Tracked reads compare the context's observed time with the timestamp in
 * ChangeComponent and keep the newer value. Saves store the string as text plus a width flag, and
 * loading rebuilds the string from both.
 */
using System;
using Friflo.Engine.ECS;
using System.Numerics;
using System.Runtime.CompilerServices;
using LiteNetLib.Utils;
using BraviLor.Api.Attributes;
using BraviLor.Api.Generators;
using BraviLor.Api.Mapping.Data;
using BraviLor.Api.Multiplayer.ConflictResolution;
using BraviLor.Api.Multiplayer.Generators;
using BraviLor.Api.Multiplayer;
using BraviLor.Api.Multiplayer.ECS.Components;
using BraviLor.Api.Mapping.Tags;
using BraviLor.Api.Saves;
using BraviLor.Api.Serialization;
using BraviLor.Native.Container;
using BraviLor.Native.Serialization;
using System.ComponentModel;

namespace BraviLor.Relay.Common.Oblivion.ECS.Components;

[EditorBrowsable(EditorBrowsableState.Never)]
[NativeComponent]
[DeriveINetworkedComponent(SerializableMode.Delta | SerializableMode.Full)]
[DeriveSavableComponent]
public partial struct SequenceComponent : IReadyComponent, IServerAuthoritative, INetworkedComponent, ISavableComponent
{
    private byte _dirtyMask;
    private byte _apiMask;
    /// <summary>
    /// Equality is checked with Equals, so assigning an equal string does not mark the field dirty.
    /// </summary>
    private NativeString64 _lastFinished;

    [EditorBrowsable(EditorBrowsableState.Never)]
    public Type GetChangeComponent() => typeof(ChangeComponent);

    private bool IsLastFinishedDirty() => (_dirtyMask & 1) != 0;

    private void SetLastFinishedDirty()
    {
        _dirtyMask |= 1;
        // Plain writes count as API changes only when the current write context has
        // AutoMarkApiOnWrite turned on.
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
            _apiMask |= 1;
    }

    public NativeString64 LastFinished
    {
        get => _lastFinished;
        set
        {
            if (!_lastFinished.Equals(value))
            {
                _lastFinished = value;
                SetLastFinishedDirty();
            }
        }
    }

    /// <summary>
    /// Always sets the API bit on a change, and it stamps the change time even when the value is
    /// equal.
    /// </summary>
    private void LastFinished_SetFromApi(NativeString64 value, int id)
    {
        if (!_lastFinished.Equals(value))
        {
            _lastFinished = value;
            _dirtyMask |= 1;
            _apiMask |= 1;
        }
        LastFinishedNotifyChanged(id);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void LastFinishedNotifyChanged(int id)
    {
        // With no conflict resolver there is nothing to stamp, and the call does nothing.
        var resolver = ComponentWriteContext.Current.ConflictResolver;
        if (resolver != null)
            resolver.GetChangeComponent<ChangeComponent>(id).LastFinishedLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ClearApiFlag()
    {
        _apiMask = 0;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ClearApiFlag(int field)
    {
        // Only bit 0 is in use, so only ClearApiFlag(0) has any effect.
        _apiMask = (byte)(_apiMask & ~(1 << field));
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public readonly bool ChangedFromApi => _apiMask != 0;

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void MarkChangedFromApi()
    {
        // Flags the field as an API change only if it is currently dirty.
        _apiMask = _dirtyMask;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void MarkAllChangedFromApi()
    {
        // There is a single field, so bit 0 covers all of them.
        _apiMask = 1;
    }

    public void Serialize(NetDataWriter writer)
    {
        // The string's wire format comes from NetSerializationExtensions. Deserialize reads it
        // back with the matching call.
        NetSerializationExtensions.Serialize(ref _lastFinished, writer);
    }

    public void Deserialize(NetDataReader reader)
    {
        NativeString64 value = default;
        NetSerializationExtensions.Deserialize(ref value, reader);
        // Assigning through the setter means only a different string sets the dirty bit.
        LastFinished = value;
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void DeserializeTracking(NetDataReader reader, int id)
    {
        ReadLastFinishedTracked(reader, id);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void WriteDelta(NetDataWriter writer)
    {
        writer.Put(_dirtyMask);
        // With a clean field the delta is just the mask byte 0.
        if ((_dirtyMask & 1) != 0)
            NetSerializationExtensions.Serialize(ref _lastFinished, writer);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ReadDelta(NetDataReader reader)
    {
        // The mask byte is read inline, and only bit 0 matters.
        if ((reader.GetByte() & 1) != 0)
        {
            NativeString64 value = default;
            NetSerializationExtensions.Deserialize(ref value, reader);
            LastFinished = value;
        }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ReadDeltaTracking(NetDataReader reader, int id)
    {
        if ((reader.GetByte() & 1) != 0)
            ReadLastFinishedTracked(reader, id);
    }

    private void ReadLastFinishedTracked(NetDataReader reader, int id)
    {
        uint observed = ComponentWriteContext.Current.LastObservedTime;
        var resolver = ComponentWriteContext.Current.ConflictResolver;
        // With no resolver, lastChanged is 0 and every incoming string is accepted.
        uint lastChanged = resolver == null ? 0 : resolver.GetChangeComponent<ChangeComponent>(id).LastFinishedLastChanged;
        NativeString64 value = default;
        // The string is deserialized before the timestamp check so that a rejected value is still
        // consumed and the reader stays aligned.
        NetSerializationExtensions.Deserialize(ref value, reader);
        // For example, a local change stamped 50 beats an update observed at 40. An observed time
        // of 50 or more wins.
        if (observed >= lastChanged)
        {
            LastFinished = value;
            LastFinishedNotifyChanged(id);
        }
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ClearDirty()
    {
        _dirtyMask = 0;
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool IsDirty => _dirtyMask != 0;

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ClearDirty(int field)
    {
        _dirtyMask = (byte)(_dirtyMask & ~(1 << field));
    }

    internal void Assign(in SequenceComponent value)
    {
        // Goes through the setter, so the source's masks are not copied.
        LastFinished = value.LastFinished;
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public readonly string SaveName => "SequenceComponent";

    [EditorBrowsable(EditorBrowsableState.Never)]
    public readonly ushort SaveVersion => 1;

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void WriteSave(ISaveWriter writer, ISaveWriteContext context)
    {
        writer.BeginObject();
        writer.Name("LastFinished");
        // The value is saved as a nested object holding the width flag and the text, which
        // ReadSave needs to rebuild the string.
        writer.BeginObject();
        writer.Name("wide");
        writer.Write(_lastFinished.IsWide);
        writer.Name("value");
        writer.Write(_lastFinished.ToString());
        writer.EndObject();
        writer.EndObject();
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ReadSave(ISaveReader reader, ISaveLoadContext context)
    {
        reader.BeginObject();
        if (reader.TryName("LastFinished"))
        {
            reader.BeginObject();
            // The outer name is optional, but once LastFinished is present, "wide" and then
            // "value" are read in that fixed order with Name rather than TryName.
            reader.Name("wide");
            bool wide = reader.ReadBool();
            reader.Name("value");
            string text = reader.ReadString();
            // A direct field write, so loading sets no dirty or API bits.
            _lastFinished = new NativeString64(text, wide);
            reader.EndObject();
        }
        reader.EndObject();
    }

    /// <summary>
    /// Change tracking component for field-level timestamp tracking.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [ComponentKey("SequenceComponent.ChangeComponent")]
    public struct ChangeComponent : Friflo.Engine.ECS.IComponent
    {
        /// <summary>
        /// Holds the LastObservedTime of the last accepted or API change to LastFinished.
        /// </summary>
        public uint LastFinishedLastChanged;
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static class Fields
    {
        /// <summary>
        /// Index 0 matches bit 0 in both masks. The last delegate reports whether the API bit is
        /// set.
        /// </summary>
        public static readonly Field<SequenceComponent, NativeString64> LastFinished = new(
            0,
            c => c.LastFinished,
            (ref SequenceComponent c, NativeString64 v) => c.LastFinished = v,
            static (ref SequenceComponent c, NativeString64 v, int id) => c.LastFinished_SetFromApi(v, id),
            static c => (c._apiMask & 1) != 0
        );
    }

}
