using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Friflo.Engine.ECS;
using BraviLor.Api.Attributes;
using System.Diagnostics.CodeAnalysis;
using LiteNetLib.Utils;
using BraviLor.Api;
using BraviLor.Api.ECS.Components;
using BraviLor.Api.Generators;
using BraviLor.Api.Mapping.Data;
using BraviLor.Api.Mapping.Tags;
using BraviLor.Api.Multiplayer;
using BraviLor.Api.Saves;
using BraviLor.Api.Serialization;
using BraviLor.Api.Multiplayer.ECS.Components;
using BraviLor.Api.Multiplayer.Generators;
using BraviLor.Native.Container;
using BraviLor.Native.LowLevel;

namespace BraviLor.Relay.Common.Oblivion.ECS.Components;

[EditorBrowsable(EditorBrowsableState.Never)]
[DeriveINetworkedComponent(mode: SerializableMode.Minimal)]
[NativeComponent]
[DeriveSavableComponent]
public partial struct SocialAttributesComponent : IOwnershipBased, IMappingContext<Entity>, ISaveTaggedComponent<SocialAttributesComponent>, INativeInit, INetworkedComponent, IReadyComponent, Friflo.Engine.ECS.IComponent, INetSerializable, IDisposable, ISavableComponent, ISaveSerializable
{
    #region Dirty Mask (Status)

    private byte _dirtyMask;
    private byte _apiMask;

    #endregion

    #region Data

    private NativeDictionary<byte, float, ByteHash> _attribute; // Mask: 1

    #endregion

    #region Thread Locals

    [ThreadStatic] private static NativeDictionary<byte, float, ByteHash> _threadLocal0;
    [ThreadStatic] private static NativeDictionary<byte, float, ByteHash> _threadLocal1;
    [ThreadStatic] private static NativeDictionary<byte, float, ByteHash> _threadLocal2;
    [ThreadStatic] private static NativeDictionary<byte, float, ByteHash> _threadLocal3;
    [ThreadStatic] private static NativeDictionary<byte, float, ByteHash> _threadLocal4;
    [ThreadStatic] private static NativeDictionary<byte, float, ByteHash> _threadLocal5;

    #endregion

    #region Native Init

    /// <summary>
    /// Sets all native fields to created and fitting.
    /// </summary>
    /// <param name="allocatorKind">The allocator kind to set the memory.</param>
    public void Init(AllocatorKind allocatorKind)
    {
        _attribute = new NativeDictionary<byte, float, ByteHash>(size: 40, allocatorKind);
    }
    #endregion


    [EditorBrowsable(EditorBrowsableState.Never)]
    public Type GetChangeComponent() => typeof(ChangeComponent);

    private bool IsAttributeDirty() => (_dirtyMask & (1 << 0)) != 0;
    private void SetAttributeDirty()
    {
        _dirtyMask |= 1 << 0;
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
            _apiMask |= 1 << 0;
    }

    #region Getter & Setter (Data)
    // Attribute
    public NativeDictionary<byte, float, ByteHash>.ReadOnly GetAttribute() => _attribute.AsReadOnly();
    public void SetAttribute(in NativeDictionary<byte, float, ByteHash> value)
    {
        if (!_attribute.IsCreated || !_attribute.Equals(in value))
        {
            _attribute.TryCreate();
            _attribute.Assign(in value);
            _dirtyMask |= 1 << 0;
            if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
                _apiMask |= 1 << 0;
        }
    }

    public int AttributeCount => _attribute.Count;
    public void SetAttribute(in byte key, in float value)
    {
        if (_attribute.TrySet(in key, value))
        {
            _dirtyMask |= 1 << 0;
            if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
                _apiMask |= 1 << 0;
        }
    }

    public bool ContainsAttributeKey(in byte key) => _attribute.ContainsKey(in key);

    public bool ContainsAttribute(in byte key, in float value) => _attribute.Contains(in key, value);

    public bool TryGetAttributeValue(in byte key, out float value) => _attribute.TryGetValue(in key, out value);

    public bool AddAttribute(in byte key, in float value)
    {
        var result = _attribute.Add(in key, value);
        _dirtyMask |= 1 << 0;
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
            _apiMask |= 1 << 0;
        return result;
    }

    public void ClearAttribute()
    {
        _attribute.Clear();
        _dirtyMask |= 1 << 0;
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
            _apiMask |= 1 << 0;
    }

    public bool RemoveAttribute(in byte key)
    {
        var result = _attribute.Remove(in key);
        _dirtyMask |= 1 << 0;
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
            _apiMask |= 1 << 0;
        return result;
    }

    /// <summary>
    /// Internal setter for Attribute that receives the entity id from the API.
    /// </summary>
    private void Attribute_SetFromApi(NativeDictionary<byte, float, ByteHash> value, int id)
    {
        if (!_attribute.IsCreated || !_attribute.Equals(in value))
        {
            _attribute.TryCreate();
            _attribute.Assign(in value);
            _dirtyMask |= 1 << 0;
            _apiMask |= 1 << 0;
        }
        // Record the change time of the field.
        ComponentWriteContext.Current.ConflictResolver?
            .GetChangeComponent<ChangeComponent>(id).AttributeLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }


    /// <summary>
    /// Records the current observed time as the last change time of the Attribute field.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void AttributeNotifyChanged(int id)
    {
        ComponentWriteContext.Current.ConflictResolver?
            .GetChangeComponent<ChangeComponent>(id).AttributeLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }

    #endregion

    #region Write/Read API-Changes & Flag Manipulation

    /// <summary>
    /// Clears the API-change flag.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void ClearApiFlag() => _apiMask = ((byte)0);

    /// <summary>
    /// Clears the API-change flag for the specified field.
    /// </summary>
    /// <param name="field">The field index to clear.</param>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void ClearApiFlag(int field)
    {
        _apiMask &= unchecked((byte)~(1 << (field)));
    }

    /// <summary>
    /// Gets whether any field has API-made changes.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public readonly bool ChangedFromApi => _apiMask != 0;

    /// <summary>
    /// Marks dirty fields as API-made changes. Called before ContentSync to
    /// record which dirty fields were from the API vs Source.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void MarkChangedFromApi() => _apiMask = _dirtyMask;

    /// <summary>
    /// Marks all fields as API-made changes. Used by BulkCopyTo when
    /// replicating all fields to remote entities.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void MarkAllChangedFromApi() => _apiMask = (1 << 0);

    #endregion

    #region Write/Read Compressed/Full/Delta

    /// <summary>
    /// Serializes all fields to the writer. Every networked field is
    /// serialized regardless of dirty state.
    /// </summary>
    public void Serialize(NetDataWriter writer)
    {
        {
            var count = _attribute.IsCreated ? _attribute.Count : 0;
            writer.Put(count);
            if (count > 0)
            {
                foreach (var kv in _attribute)
                {
                    var k = kv.Key;
                    writer.Put(k);
                    var v = kv.Value;
                    writer.Put(v);
                }
            }
        }
    }

    /// <summary>
    /// Deserializes all fields from the reader and sets them on the component.
    /// </summary>
    public void Deserialize(NetDataReader reader)
    {
        _threadLocal0.TryCreate();
        {
            var count = reader.GetInt();
            _threadLocal0.Clear();
            for (int i = 0; i < count; i++)
            {
                byte key = 0;
                float value = 0;
                key = reader.GetByte();
                value = reader.GetFloat();
                _threadLocal0.Add(in key, value);
            }
            SetAttribute(in _threadLocal0);
        }
    }

    /// <summary>
    /// Serializes only the dirty fields, prefixed with a field dirty mask.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void WriteDelta(NetDataWriter writer)
    {
        {
            var mask = _dirtyMask;
            writer.Put(mask);
        }
        if ((_dirtyMask & (1 << 0)) != 0)
        {
            var count = _attribute.IsCreated ? _attribute.Count : 0;
            writer.Put(count);
            if (count > 0)
            {
                foreach (var kv in _attribute)
                {
                    var k = kv.Key;
                    writer.Put(k);
                    var v = kv.Value;
                    writer.Put(v);
                }
            }
        }
    }
    /// <summary>
    /// Deserializes a delta packet and applies only the changed fields.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ReadDelta(NetDataReader reader)
    {
        var mask = reader.GetByte();
        if ((mask & (1 << 0)) != 0)
        {
            _threadLocal3.TryCreate();
            {
                var count = reader.GetInt();
                _threadLocal3.Clear();
                for (int i = 0; i < count; i++)
                {
                    byte key = 0;
                    float value = 0;
                    key = reader.GetByte();
                    value = reader.GetFloat();
                    _threadLocal3.Add(in key, value);
                }
                SetAttribute(in _threadLocal3);
            }
        }
    }


    #region [SendModes.Tracking]

    /// <summary>
    /// Deserializes all fields and sets per-field remote change tracking to the provided entity.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void DeserializeTracking(NetDataReader reader, int id)
    {
        var ourLastChanged = ComponentWriteContext.Current.LastObservedTime;
        var lastChanged = ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).AttributeLastChanged ?? 0;
        if (ourLastChanged >= lastChanged)
        {
            _threadLocal1.TryCreate();
            {
                var count = reader.GetInt();
                _threadLocal1.Clear();
                for (int i = 0; i < count; i++)
                {
                    byte key = 0;
                    float value = 0;
                    key = reader.GetByte();
                    value = reader.GetFloat();
                    _threadLocal1.Add(in key, value);
                }
                SetAttribute(in _threadLocal1);
                ComponentWriteContext.Current.ConflictResolver?
                    .GetChangeComponent<ChangeComponent>(id).AttributeLastChanged = ComponentWriteContext.Current.LastObservedTime;
            }
        }
        else
        {
            // local data take precedence - but the Stream MUST still be read!
            _threadLocal2.TryCreate();
            {
                var count = reader.GetInt();
                _threadLocal2.Clear();
                for (int i = 0; i < count; i++)
                {
                    byte key = 0;
                    float value = 0;
                    key = reader.GetByte();
                    value = reader.GetFloat();
                    _threadLocal2.Add(in key, value);
                }
            }
        }
    }

    /// <summary>
    /// Deserializes a delta packet and applies only the changed fields to the ECS-stored component, respecting local changes.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ReadDeltaTracking(NetDataReader reader, int id)
    {
        var mask = reader.GetByte();
        if ((mask & (1 << 0)) != 0)
        {
            var ourLastChanged = ComponentWriteContext.Current.LastObservedTime;
            var lastChanged = ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).AttributeLastChanged ?? 0;
            if (ourLastChanged >= lastChanged)
            {
                _threadLocal4.TryCreate();
                {
                    var count = reader.GetInt();
                    _threadLocal4.Clear();
                    for (int i = 0; i < count; i++)
                    {
                        byte key = 0;
                        float value = 0;
                        key = reader.GetByte();
                        value = reader.GetFloat();
                        _threadLocal4.Add(in key, value);
                    }
                    SetAttribute(in _threadLocal4);
                    ComponentWriteContext.Current.ConflictResolver?
                        .GetChangeComponent<ChangeComponent>(id).AttributeLastChanged = ComponentWriteContext.Current.LastObservedTime;
                }
            }
            else
            {
                // local data take precedence - but the Stream MUST still be read!
                _threadLocal5.TryCreate();
                {
                    var count = reader.GetInt();
                    _threadLocal5.Clear();
                    for (int i = 0; i < count; i++)
                    {
                        byte key = 0;
                        float value = 0;
                        key = reader.GetByte();
                        value = reader.GetFloat();
                        _threadLocal5.Add(in key, value);
                    }
                }
            }
        }
    }
    #endregion

    #endregion

    #region Dirty Flag Manipulation

    /// <summary>
    /// Clears the dirty state.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void ClearDirty() => _dirtyMask = ((byte)0);

    /// <summary>
    /// Gets whether any field is dirty.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool IsDirty => _dirtyMask != 0;

    /// <summary>
    /// Clears the dirty state of the specified field.
    /// </summary>
    /// <param name="field">The field index to clear.</param>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void ClearDirty(int field)
    {
        _dirtyMask &= unchecked((byte)~(1 << (field)));
    }

    #endregion

    #region Internal Assign

    /// <summary>
    /// Assigns all data fields from another instance of this component.
    /// </summary>
    internal void Assign(in SocialAttributesComponent value)
    {
        SetAttribute(in value._attribute);
    }

    #endregion

    #region Dispose

    /// <summary>
    /// Disposes all nested native collections recursively.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void Dispose()
    {
        _attribute.Dispose();
    }

    #endregion

    #region Field Descriptors

    /// <summary>
    /// Provides static field descriptors for each data field.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public static class Fields
    {
        public static readonly Field<SocialAttributesComponent, NativeDictionary<byte, float, ByteHash>> Attribute = new Field<SocialAttributesComponent, NativeDictionary<byte, float, ByteHash>>(bit: 0,
            getter: c => c._attribute,
            setter: (ref c, v) => c.SetAttribute(in v),
            setterFromApi: (ref c, v, id) => c.Attribute_SetFromApi(v, id),
            isDirty: c => (c._apiMask & (1 << 0)) != 0);
    }


    #endregion

    #region Command Components

    /// <summary>
    /// ECS component holding the per-field last remote-change timestamps for conflict resolution.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [ComponentKey("SocialAttributesComponent.ChangeComponent")]
    public struct ChangeComponent : Friflo.Engine.ECS.IComponent
    {
        /// <summary>
        /// Per-field last remote change timestamps for per-field conflict resolution.
        /// </summary>
        public uint AttributeLastChanged;

    }
    #endregion

    #region Save/Load (ISaveTaggedComponent)

    /// <summary>
    /// Returns <c>"SocialAttributesComponent"</c>.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public readonly string SaveName => "SocialAttributesComponent";
    /// <summary>
    /// Returns <c>1</c>.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public readonly ushort SaveVersion => 1;

    /// <summary>
    /// Writes all data fields to the save writer.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void WriteSave(ISaveWriter writer, ISaveWriteContext context)
    {
        writer.BeginObject();
        writer.Name("Attribute");
        {
            var count = _attribute.IsCreated ? _attribute.Count : 0;
            writer.BeginArray(count);
            if (count > 0)
            {
                foreach (var kv in _attribute)
                {
                    var k = kv.Key;
                    var v = kv.Value;
                    writer.BeginObject();
                    writer.Name("k");
                    writer.Write(k);
                    writer.Name("v");
                    writer.Write(v);
                    writer.EndObject();
                }
            }
            writer.EndArray();
        }
        writer.EndObject();
    }

    /// <summary>
    /// Reads all data fields from the save reader.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ReadSave(ISaveReader reader, ISaveLoadContext context)
    {
        reader.BeginObject();
        if (reader.TryName("Attribute"))
        {
            {
                reader.BeginArray();
                _attribute.Clear();
                while (reader.HasMoreElements())
                {
                    reader.BeginObject();
                    byte key = 0;
                    float value = 0;
                    reader.Name("k");
                    key = reader.ReadByte();
                    reader.Name("v");
                    value = reader.ReadFloat();
                    reader.EndObject();
                    _attribute.Add(in key, value);
                }
                reader.EndArray();
            }
        }
        reader.EndObject();
    }

    #endregion
}
