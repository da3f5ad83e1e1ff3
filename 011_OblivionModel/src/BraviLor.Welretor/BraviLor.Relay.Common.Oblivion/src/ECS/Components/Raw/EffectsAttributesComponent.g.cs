using System.ComponentModel;
using System.Runtime.CompilerServices;
using LiteNetLib.Utils;
using Friflo.Engine.ECS;
using BraviLor.Api.ECS.Components;
using BraviLor.Api.Mapping.Data;
using BraviLor.Api.Multiplayer;
using BraviLor.Api.Multiplayer.ECS.Components;
using BraviLor.Api.Saves;
using BraviLor.Native.Container;
using BraviLor.Native.LowLevel;

namespace BraviLor.Relay.Common.Oblivion.ECS.Components;

public partial struct EffectsAttributesComponent : INetworkedComponent, INetSerializable, IDisposable, INativeInit
{
    private byte _dirtyMask;
    private byte _apiMask;

    private bool IsAttributeDirty() => (_dirtyMask & (1 << 0)) != 0;
    private void SetAttributeDirty() { _dirtyMask |= 1 << 0; if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= (byte)(1 << 0); }
    public NativeDictionary<byte, float, ByteHash>.ReadOnly GetAttribute() => _attribute.AsReadOnly();
    public void SetAttribute(in NativeDictionary<byte, float, ByteHash> value)
    {
        if (!_attribute.IsCreated || !_attribute.Equals(in value)) { _attribute.TryCreate(AllocatorKind.Persistent); _attribute.Assign(in value); SetAttributeDirty(); }
    }
    public int AttributeCount => _attribute.Count;
    public void SetAttribute(in byte key, in float value) { if (_attribute.TrySet(in key, value)) SetAttributeDirty(); }
    public bool ContainsAttributeKey(in byte key) => _attribute.ContainsKey(in key);
    public bool ContainsAttribute(in byte key, in float value) => _attribute.Contains(in key, value);
    public bool TryGetAttributeValue(in byte key, out float value) => _attribute.TryGetValue(in key, out value);
    public bool AddAttribute(in byte key, in float value) { var added = _attribute.Add(in key, value); SetAttributeDirty(); return added; }
    public void ClearAttribute() { _attribute.Clear(); SetAttributeDirty(); }
    public bool RemoveAttribute(in byte key) { var removed = _attribute.Remove(in key); SetAttributeDirty(); return removed; }
    private void Attribute_SetFromApi(NativeDictionary<byte, float, ByteHash> value, int id)
    {
        if (!_attribute.IsCreated || !_attribute.Equals(in value)) { _attribute.TryCreate(AllocatorKind.Persistent); _attribute.Assign(in value); _dirtyMask |= 1 << 0; _apiMask |= (byte)(1 << 0); }
        ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).AttributeLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }
    private static NativeDictionary<byte, float, ByteHash> ReadDictAttribute(NetDataReader reader)
    {
        int count = reader.GetInt();
        if (count < 0 || count > reader.AvailableBytes) throw new FormatException("Attribute count exceeds the remaining data.");
        var map = new NativeDictionary<byte, float, ByteHash>(count, AllocatorKind.Temp);
        for (int i = 0; i < count; i++) { var key = reader.GetByte(); var value = reader.GetFloat(); map.TrySet(in key, value); }
        return map;
    }
    [EditorBrowsable(EditorBrowsableState.Never)] public void AttributeNotifyChanged(int id) { ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).AttributeLastChanged = ComponentWriteContext.Current.LastObservedTime; }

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
        _apiMask &= (byte)~(1 << field);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public readonly bool ChangedFromApi => _apiMask != 0;

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void MarkChangedFromApi()
    {
        _apiMask = _dirtyMask;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void MarkAllChangedFromApi()
    {
        _apiMask = 0b1;
    }

    public void Serialize(NetDataWriter writer)
    {
        writer.Put(_attribute.Count); foreach (var __pair in _attribute) { writer.Put(__pair.Key); writer.Put(__pair.Value); }
    }

    public void Deserialize(NetDataReader reader)
    {
        { var __v = ReadDictAttribute(reader); SetAttribute(in __v); }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void DeserializeTracking(NetDataReader reader, int id)
    {
        { var __v = ReadDictAttribute(reader); if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).AttributeLastChanged ?? 0)) { SetAttribute(in __v); ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).AttributeLastChanged = ComponentWriteContext.Current.LastObservedTime; } }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void WriteDelta(NetDataWriter writer)
    {
        writer.Put(_dirtyMask);
        if ((_dirtyMask & (1 << 0)) != 0) { writer.Put(_attribute.Count); foreach (var __pair in _attribute) { writer.Put(__pair.Key); writer.Put(__pair.Value); } }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ReadDelta(NetDataReader reader)
    {
        var mask = reader.GetByte();
        if ((mask & (1 << 0)) != 0) { var __v = ReadDictAttribute(reader); SetAttribute(in __v); }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ReadDeltaTracking(NetDataReader reader, int id)
    {
        var mask = reader.GetByte();
        if ((mask & (1 << 0)) != 0)
        {
            var __v = ReadDictAttribute(reader);
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).AttributeLastChanged ?? 0)) { SetAttribute(in __v); ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).AttributeLastChanged = ComponentWriteContext.Current.LastObservedTime; }
        }
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ClearDirty()
    {
        _dirtyMask = 0;
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public readonly bool IsDirty => _dirtyMask != 0;

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ClearDirty(int field)
    {
        _dirtyMask &= (byte)~(1 << field);
    }

    internal void Assign(in EffectsAttributesComponent value)
    {
        SetAttribute(in value._attribute);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void Dispose()
    {
        _attribute.Dispose();
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static class Fields
    {
        public static readonly Field<EffectsAttributesComponent, NativeDictionary<byte, float, ByteHash>> Attribute = new Field<EffectsAttributesComponent, NativeDictionary<byte, float, ByteHash>>(
            0,
            static c => c._attribute,
            static (ref EffectsAttributesComponent c, NativeDictionary<byte, float, ByteHash> v) => c.SetAttribute(in v),
            static (ref EffectsAttributesComponent c, NativeDictionary<byte, float, ByteHash> v, int id) => c.Attribute_SetFromApi(v, id),
            static (c) => (c._apiMask & (1 << 0)) != 0
        );
    }
}
public partial struct EffectsAttributesComponent : ISavableComponent
{

    [EditorBrowsable(EditorBrowsableState.Never)]
    public readonly string SaveName => "EffectsAttributesComponent";

    [EditorBrowsable(EditorBrowsableState.Never)]
    public readonly ushort SaveVersion => 1;

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void WriteSave(ISaveWriter writer, ISaveWriteContext context)
    {
        writer.BeginObject();
        writer.Name("Attribute"); { var count = _attribute.IsCreated ? _attribute.Count : 0; writer.BeginArray(count); foreach (var pair in _attribute) { writer.BeginObject(); writer.Name("k"); writer.Write(pair.Key); writer.Name("v"); writer.Write(pair.Value); writer.EndObject(); } writer.EndArray(); }
        writer.EndObject();
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ReadSave(ISaveReader reader, ISaveLoadContext context)
    {
        reader.BeginObject();
        if (reader.TryName("Attribute")) { reader.BeginArray(); _attribute.TryCreate(AllocatorKind.Persistent); _attribute.Clear(); while (reader.HasMoreElements()) { reader.BeginObject(); reader.Name("k"); var key = reader.ReadByte(); reader.Name("v"); var value = reader.ReadFloat(); reader.EndObject(); _attribute.TrySet(in key, value); } reader.EndArray(); }
        reader.EndObject();
    }
}
public partial struct EffectsAttributesComponent
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public System.Type GetChangeComponent() => typeof(ChangeComponent);

    [EditorBrowsable(EditorBrowsableState.Never)]
    [ComponentKey("EffectsAttributesComponent.ChangeComponent")]
    public struct ChangeComponent : Friflo.Engine.ECS.IComponent
    {
        public uint AttributeLastChanged;
    }
}
