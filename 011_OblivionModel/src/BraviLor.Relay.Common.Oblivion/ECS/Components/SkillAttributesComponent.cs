/*
 * Holds one byte-to-float native dictionary and keeps it in step across network, API and save
 * paths. Every write sets bit 0 of a dirty mask, which delta writes read, and may also set bit 0
 * of an API mask, depending on the current ComponentWriteContext. Full and delta reads fill a
 * thread-static scratch dictionary first and then pass it to SetAttribute. The tracked reads first
 * compare timestamps kept in a separate ChangeComponent. Save data goes out as named objects
 * rather than raw bytes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using BraviLor.Api.Attributes;
using BraviLor.Api.ECS;
using BraviLor.Api.ECS.Components;
using BraviLor.Api.Generators;
using BraviLor.Api.Mapping.Data;
using BraviLor.Api.Mapping.Tags;
using BraviLor.Api.Multiplayer;
using BraviLor.Api.Multiplayer.ConflictResolution;
using BraviLor.Api.Multiplayer.ECS.Components;
using BraviLor.Api.Multiplayer.Generators;
using BraviLor.Api.Saves;
using BraviLor.Api.Serialization;
using BraviLor.Native.Container;
using BraviLor.Native.LowLevel;
using Friflo.Engine.ECS;
using LiteNetLib.Utils;

#nullable disable
namespace BraviLor.Relay.Common.Oblivion.ECS.Components;

[EditorBrowsable(EditorBrowsableState.Never)]
[DeriveINetworkedComponent(SerializableMode.Both, false)]
[NativeComponent(false, false)]
[DeriveSavableComponent]
public partial struct SkillAttributesComponent : IOwnershipBased, IMappingContext<Entity>, ISaveTaggedComponent<SkillAttributesComponent>, INativeInit, INetworkedComponent, IReadyComponent, IComponent, INetSerializable, IDisposable, ISavableComponent, ISaveSerializable
{
  /// <summary>
  /// Bit 0 is the only bit used and stands for the attribute dictionary. It is set by every
  /// mutating method and read by WriteDelta and IsDirty.
  /// </summary>
  private byte _dirtyMask;
  /// <summary>
  /// Bit 0 flags the attribute as changed from the API side. ChangedFromApi and the
  /// Fields.Attribute predicate read it.
  /// </summary>
  private byte _apiMask;
  private NativeDictionary<byte, float, ByteHash> _attribute;

  public void Init(AllocatorKind allocatorKind)
  {
    // The initial capacity is 33 entries, using the caller's allocator. SetAttribute and its API
    // variant fall back to TryCreate with the Temp allocator when this has not run.
    this._attribute = new NativeDictionary<byte, float, ByteHash>(33 /*0x21*/, allocatorKind);
  }

  [EditorBrowsable(EditorBrowsableState.Never)]
  public Type GetChangeComponent() => typeof (ChangeComponent);

  private bool IsAttributeDirty() => ((int) this._dirtyMask & 1) != 0;

  private void SetAttributeDirty()
  {
    this._dirtyMask |= 1;
    if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
      this._apiMask |= 1;
  }

  public NativeDictionary<byte, float, ByteHash>.ReadOnly GetAttribute() => this._attribute.AsReadOnly();

  public void SetAttribute(in NativeDictionary<byte, float, ByteHash> value)
  {
    // When the stored contents already equal value, nothing is marked, so reassigning identical
    // data produces no delta. An uncreated dictionary skips the comparison and goes on to create
    // and assign.
    if (this._attribute.IsCreated && this._attribute.Equals<NativeDictionary<byte, float, ByteHash>>(value))
      return;
    this._attribute.TryCreate(AllocatorKind.Temp);
    this._attribute.Assign<NativeDictionary<byte, float, ByteHash>>(value);
    this._dirtyMask |= 1;
    if (!ComponentWriteContext.Current.AutoMarkApiOnWrite)
      return;
    this._apiMask |= 1;
  }

  public int AttributeCount => this._attribute.Count;

  public void SetAttribute(in byte key, in float value)
  {
    // Masks change only when TrySet reports true, so a false result leaves the component clean.
    if (!this._attribute.TrySet<float>(key, value))
      return;
    this._dirtyMask |= 1;
    if (!ComponentWriteContext.Current.AutoMarkApiOnWrite)
      return;
    this._apiMask |= 1;
  }

  public bool ContainsAttributeKey(in byte key) => this._attribute.ContainsKey(key);

  public bool ContainsAttribute(in byte key, in float value)
  {
    return this._attribute.Contains(key, value);
  }

  public bool TryGetAttributeValue(in byte key, out float value)
  {
    return this._attribute.TryGetValue(key, out value);
  }

  public bool AddAttribute(in byte key, in float value)
  {
    // The dirty bit is set whatever Add returns, so a rejected add still causes the dictionary to
    // be sent in the next delta.
    bool flag = this._attribute.Add(key, value);
    this._dirtyMask |= 1;
    if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
      this._apiMask |= 1;
    return flag;
  }

  public void ClearAttribute()
  {
    this._attribute.Clear();
    this._dirtyMask |= 1;
    if (!ComponentWriteContext.Current.AutoMarkApiOnWrite)
      return;
    this._apiMask |= 1;
  }

  public bool RemoveAttribute(in byte key)
  {
    // As with AddAttribute, the masks are set even when Remove returns false.
    bool flag = this._attribute.Remove(key);
    this._dirtyMask |= 1;
    if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
      this._apiMask |= 1;
    return flag;
  }

  /// <summary>
  /// Unlike SetAttribute, this always sets the API bit on a real change, ignoring
  /// AutoMarkApiOnWrite. The change timestamp is stamped even when the contents were equal and
  /// nothing was assigned.
  /// </summary>
  private void Attribute_SetFromApi(NativeDictionary<byte, float, ByteHash> value, int id)
  {
    if (!this._attribute.IsCreated || !this._attribute.Equals<NativeDictionary<byte, float, ByteHash>>(value))
    {
      this._attribute.TryCreate(AllocatorKind.Temp);
      this._attribute.Assign<NativeDictionary<byte, float, ByteHash>>(value);
      this._dirtyMask |= 1;
      this._apiMask |= 1;
    }
    IChangeTrackingStore conflictResolver = ComponentWriteContext.Current.ConflictResolver;
    if (conflictResolver == null)
      return;
    conflictResolver.GetChangeComponent<ChangeComponent>(id).AttributeLastChanged = ComponentWriteContext.Current.LastObservedTime;
  }

  [EditorBrowsable(EditorBrowsableState.Never)]
  public void AttributeNotifyChanged(int id)
  {
    IChangeTrackingStore conflictResolver = ComponentWriteContext.Current.ConflictResolver;
    if (conflictResolver == null)
      return;
    conflictResolver.GetChangeComponent<ChangeComponent>(id).AttributeLastChanged = ComponentWriteContext.Current.LastObservedTime;
  }

  [MethodImpl(MethodImplOptions.AggressiveInlining)]
  [EditorBrowsable(EditorBrowsableState.Never)]
  public void ClearApiFlag() => this._apiMask = 0;

  [MethodImpl(MethodImplOptions.AggressiveInlining)]
  [EditorBrowsable(EditorBrowsableState.Never)]
  public void ClearApiFlag(int field) => this._apiMask &= (byte) ~(1 << field);

  [EditorBrowsable(EditorBrowsableState.Never)]
  public readonly bool ChangedFromApi => this._apiMask != 0;

  [MethodImpl(MethodImplOptions.AggressiveInlining)]
  [EditorBrowsable(EditorBrowsableState.Never)]
  public void MarkChangedFromApi() => this._apiMask = this._dirtyMask;

  [MethodImpl(MethodImplOptions.AggressiveInlining)]
  [EditorBrowsable(EditorBrowsableState.Never)]
  public void MarkAllChangedFromApi() => this._apiMask = 1;

  public void Serialize(NetDataWriter writer)
  {
    // The wire format is an int count followed by byte/float pairs. For example, two entries take
    // 4 + 2×(1+4) = 14 bytes. An uncreated dictionary is written as count 0.
    int count = this._attribute.IsCreated ? this._attribute.Count : 0;
    writer.Put(count);
    if (count <= 0)
      return;
    foreach (KeyValuePair<byte, float> keyValuePair in this._attribute)
    {
      byte key = keyValuePair.Key;
      float value = keyValuePair.Value;
      writer.Put(key);
      writer.Put(value);
    }
  }

  public void Deserialize(NetDataReader reader)
  {
    // The scratch dictionary is per thread and is cleared before filling, so entries from an
    // earlier read never carry over. SetAttribute then applies it with its equality check, so an
    // unchanged payload leaves the masks clean.
    _threadLocal0.TryCreate(AllocatorKind.Temp);
    int count = reader.GetInt();
    _threadLocal0.Clear();
    for (int i = 0; i < count; ++i)
    {
      byte key = 0;
      float value = 0.0f;
      key = reader.GetByte();
      value = reader.GetFloat();
      _threadLocal0.Add(key, value);
    }
    this.SetAttribute(in _threadLocal0);
  }

  [EditorBrowsable(EditorBrowsableState.Never)]
  public void DeserializeTracking(NetDataReader reader, int id)
  {
    // The payload is applied only when the observed time is at or after the stored last-change
    // time. With no conflict resolver, lastChanged is 0, so every payload is applied. For example,
    // observed 10 against a stored 12 goes to the else branch.
    uint lastObservedTime = ComponentWriteContext.Current.LastObservedTime;
    IChangeTrackingStore conflictResolver = ComponentWriteContext.Current.ConflictResolver;
    uint lastChanged = conflictResolver != null ? conflictResolver.GetChangeComponent<ChangeComponent>(id).AttributeLastChanged : 0U;
    if (lastObservedTime >= lastChanged)
    {
      _threadLocal1.TryCreate(AllocatorKind.Temp);
      int count = reader.GetInt();
      _threadLocal1.Clear();
      for (int i = 0; i < count; ++i)
      {
        byte key = 0;
        float value = 0.0f;
        key = reader.GetByte();
        value = reader.GetFloat();
        _threadLocal1.Add(key, value);
      }
      this.SetAttribute(in _threadLocal1);
      IChangeTrackingStore conflictResolver1 = ComponentWriteContext.Current.ConflictResolver;
      if (conflictResolver1 == null)
        return;
      // After applying, the stamp moves to the observed time, so an older payload arriving later
      // is rejected.
      conflictResolver1.GetChangeComponent<ChangeComponent>(id).AttributeLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }
    else
    {
      // A rejected payload is still read in full into its own scratch dictionary so that the
      // reader stays positioned after this component's data.
      _threadLocal2.TryCreate(AllocatorKind.Temp);
      int count = reader.GetInt();
      _threadLocal2.Clear();
      for (int i = 0; i < count; ++i)
      {
        byte key = 0;
        float value = 0.0f;
        key = reader.GetByte();
        value = reader.GetFloat();
        _threadLocal2.Add(key, value);
      }
    }
  }

  [EditorBrowsable(EditorBrowsableState.Never)]
  public void WriteDelta(NetDataWriter writer)
  {
    byte dirtyMask = this._dirtyMask;
    // The mask byte always comes first. The body follows only when bit 0 is set, which matches
    // what ReadDelta and ReadDeltaTracking expect.
    writer.Put(dirtyMask);
    if (((int) this._dirtyMask & 1) == 0)
      return;
    int count = this._attribute.IsCreated ? this._attribute.Count : 0;
    writer.Put(count);
    if (count <= 0)
      return;
    foreach (KeyValuePair<byte, float> keyValuePair in this._attribute)
    {
      byte key = keyValuePair.Key;
      float value = keyValuePair.Value;
      writer.Put(key);
      writer.Put(value);
    }
  }

  [EditorBrowsable(EditorBrowsableState.Never)]
  public void ReadDelta(NetDataReader reader)
  {
    // When bit 0 is clear, only the mask byte is consumed and the component is left unchanged.
    if (((int) reader.GetByte() & 1) == 0)
      return;
    _threadLocal3.TryCreate(AllocatorKind.Temp);
    int count = reader.GetInt();
    _threadLocal3.Clear();
    for (int i = 0; i < count; ++i)
    {
      byte key = 0;
      float value = 0.0f;
      key = reader.GetByte();
      value = reader.GetFloat();
      _threadLocal3.Add(key, value);
    }
    this.SetAttribute(in _threadLocal3);
  }

  [EditorBrowsable(EditorBrowsableState.Never)]
  public void ReadDeltaTracking(NetDataReader reader, int id)
  {
    // The same mask-byte gate as ReadDelta, followed by the timestamp comparison used in
    // DeserializeTracking.
    if (((int) reader.GetByte() & 1) == 0)
      return;
    uint lastObservedTime = ComponentWriteContext.Current.LastObservedTime;
    IChangeTrackingStore conflictResolver = ComponentWriteContext.Current.ConflictResolver;
    uint lastChanged = conflictResolver != null ? conflictResolver.GetChangeComponent<ChangeComponent>(id).AttributeLastChanged : 0U;
    if (lastObservedTime >= lastChanged)
    {
      _threadLocal4.TryCreate(AllocatorKind.Temp);
      int count = reader.GetInt();
      _threadLocal4.Clear();
      for (int i = 0; i < count; ++i)
      {
        byte key = 0;
        float value = 0.0f;
        key = reader.GetByte();
        value = reader.GetFloat();
        _threadLocal4.Add(key, value);
      }
      this.SetAttribute(in _threadLocal4);
      IChangeTrackingStore conflictResolver1 = ComponentWriteContext.Current.ConflictResolver;
      if (conflictResolver1 == null)
        return;
      conflictResolver1.GetChangeComponent<ChangeComponent>(id).AttributeLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }
    else
    {
      // This is the stale-data branch. The body is read and dropped only to keep the reader
      // aligned.
      _threadLocal5.TryCreate(AllocatorKind.Temp);
      int count = reader.GetInt();
      _threadLocal5.Clear();
      for (int i = 0; i < count; ++i)
      {
        byte key = 0;
        float value = 0.0f;
        key = reader.GetByte();
        value = reader.GetFloat();
        _threadLocal5.Add(key, value);
      }
    }
  }

  [MethodImpl(MethodImplOptions.AggressiveInlining)]
  [EditorBrowsable(EditorBrowsableState.Never)]
  public void ClearDirty() => this._dirtyMask = 0;

  [EditorBrowsable(EditorBrowsableState.Never)]
  public bool IsDirty => this._dirtyMask != 0;

  [MethodImpl(MethodImplOptions.AggressiveInlining)]
  [EditorBrowsable(EditorBrowsableState.Never)]
  public void ClearDirty(int field) => this._dirtyMask &= (byte) ~(1 << field);

  internal void Assign(in SkillAttributesComponent value)
  {
    // Goes through SetAttribute, so copying from another component marks this one dirty unless the
    // contents already match.
    this.SetAttribute(in value._attribute);
  }

  /// <summary>
  /// There are six thread-static scratch dictionaries, one per read path, so a nested read on the
  /// same thread does not reuse a buffer in use. Each starts uncreated on every thread until its
  /// path first calls TryCreate.
  /// </summary>
  [ThreadStatic]
  private static NativeDictionary<byte, float, ByteHash> _threadLocal0;
  [ThreadStatic]
  private static NativeDictionary<byte, float, ByteHash> _threadLocal1;
  [ThreadStatic]
  private static NativeDictionary<byte, float, ByteHash> _threadLocal2;
  [ThreadStatic]
  private static NativeDictionary<byte, float, ByteHash> _threadLocal3;
  [ThreadStatic]
  private static NativeDictionary<byte, float, ByteHash> _threadLocal4;
  [ThreadStatic]
  private static NativeDictionary<byte, float, ByteHash> _threadLocal5;

  [EditorBrowsable(EditorBrowsableState.Never)]
  public void Dispose() => this._attribute.Dispose();

  /// <summary>
  /// SaveName and SaveVersion identify this component's record in save data.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public readonly string SaveName => "SkillAttributesComponent";

  [EditorBrowsable(EditorBrowsableState.Never)]
  public readonly ushort SaveVersion => 1;

  [EditorBrowsable(EditorBrowsableState.Never)]
  public void WriteSave(ISaveWriter writer, ISaveWriteContext context)
  {
    // The layout is { "Attribute": [ { "k": byte, "v": float }, … ] }. An empty or uncreated
    // dictionary writes an empty array.
    writer.BeginObject();
    writer.Name("Attribute");
    int count = this._attribute.IsCreated ? this._attribute.Count : 0;
    writer.BeginArray(count);
    if (count > 0)
    {
      foreach (KeyValuePair<byte, float> keyValuePair in this._attribute)
      {
        byte key = keyValuePair.Key;
        float value = keyValuePair.Value;
        writer.BeginObject();
        writer.Name("k");
        writer.Write(key);
        writer.Name("v");
        writer.Write(value);
        writer.EndObject();
      }
    }
    writer.EndArray();
    writer.EndObject();
  }

  [EditorBrowsable(EditorBrowsableState.Never)]
  public void ReadSave(ISaveReader reader, ISaveLoadContext context)
  {
    reader.BeginObject();
    // When the name is absent, the current contents are kept. Otherwise the dictionary is cleared
    // and refilled with Add directly, so loading a save leaves both masks as they were.
    if (reader.TryName("Attribute"))
    {
      reader.BeginArray();
      this._attribute.Clear();
      while (reader.HasMoreElements())
      {
        reader.BeginObject();
        byte key = 0;
        float value = 0.0f;
        reader.Name("k");
        key = reader.ReadByte();
        reader.Name("v");
        value = reader.ReadFloat();
        reader.EndObject();
        this._attribute.Add(key, value);
      }
      reader.EndArray();
    }
    reader.EndObject();
  }

  [EditorBrowsable(EditorBrowsableState.Never)]
  public static class Fields
  {
    /// <summary>
    /// Index 0 matches bit 0 in both masks. The getter returns the stored dictionary, the setter
    /// goes through SetAttribute, the API setter goes through Attribute_SetFromApi, and the
    /// predicate tests the API bit.
    /// </summary>
    public static readonly Field<SkillAttributesComponent, NativeDictionary<byte, float, ByteHash>> Attribute = new Field<SkillAttributesComponent, NativeDictionary<byte, float, ByteHash>>(0, (Func<SkillAttributesComponent, NativeDictionary<byte, float, ByteHash>>) (c => c._attribute), new FieldSetterDelegate<SkillAttributesComponent, NativeDictionary<byte, float, ByteHash>>((ref SkillAttributesComponent c, NativeDictionary<byte, float, ByteHash> v) => c.SetAttribute(in v)), new FieldSetterFromApiDelegate<SkillAttributesComponent, NativeDictionary<byte, float, ByteHash>>((ref SkillAttributesComponent c, NativeDictionary<byte, float, ByteHash> v, int id) => c.Attribute_SetFromApi(v, id)), (Func<SkillAttributesComponent, bool>) (c => ((int) c._apiMask & 1) != 0));
  }

  [EditorBrowsable(EditorBrowsableState.Never)]
  [ComponentKey("SkillAttributesComponent.ChangeComponent")]
  public struct ChangeComponent : IComponent
  {
    /// <summary>
    /// This is the last observed time at which the attribute changed for an entity id. Tracked
    /// reads compare against it and update it, and so do the API setter and AttributeNotifyChanged.
    /// </summary>
    public uint AttributeLastChanged;
  }
}
