using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Friflo.Engine.ECS;
using LiteNetLib.Utils;
using BraviLor.Api.Attributes;
using BraviLor.Api.Generators;
using BraviLor.Api.Mapping.Data;
using BraviLor.Api.Multiplayer.ConflictResolution;
using BraviLor.Api.Multiplayer.ECS.Components;
using BraviLor.Api.Multiplayer.Generators;
using BraviLor.Api.Saves;
using BraviLor.Api.Serialization;
namespace BraviLor.Relay.Common.Oblivion.ECS.Components;

[NativeComponent]
[DeriveSavableComponent]
[EditorBrowsable(EditorBrowsableState.Never)]
[DeriveINetworkedComponent(SerializableMode.Dirty | SerializableMode.TrackConflicts | SerializableMode.SupportsExternalApi)]
public struct StackCountComponent : BraviLor.Api.Multiplayer.ECS.Components.INetworkedComponent, BraviLor.Api.Mapping.Tags.IOwnershipBased, ISavableComponent
{
    // ===== DELTA/BITMASK TRACKING =====
    private byte _dirtyMask;
    private byte _apiMask; // Which fields were set from external API (ModAPI)

    private int _count;

    public StackCountComponent(
        int count
    )
    {
        _dirtyMask = 0;
        _apiMask = 0;
        _count = count;
    }

    // ===== ChangeComponent Detection =====

    [EditorBrowsable(EditorBrowsableState.Never)]
    public System.Type GetChangeComponent() => typeof(ChangeComponent);

    // ===== FIELD COUNT =====
    private bool IsCountDirty() => (_dirtyMask & (1 << 0)) != 0;

    private void SetCountDirty()
    {
        _dirtyMask |= (1 << 0);
        if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.AutoMarkApiOnWrite)
        {
            _apiMask |= (1 << 0);
        }
    }

    
    public int Count 
    { 
        readonly get => _count;
        set
        {
            if (_count != value)
            {
                _count = value;
                _dirtyMask |= (1 << 0);
                if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.AutoMarkApiOnWrite)
                {
                    _apiMask |= (1 << 0);
                }
            }
        }
    }

    private void Count_SetFromApi(int value, int id)
    {
        if (_count != value)
        {
            _count = value;
            _dirtyMask |= (1 << 0);
            _apiMask |= (1 << 0);
        }
        if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver != null)
            BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).CountLastChanged = BraviLor.Api.Multiplayer.ComponentWriteContext.Current.LastObservedTime;
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    /// <summary>
    /// Should be called after ANY Count change to track changes.
    /// </summary>
    public void CountNotifyChanged(int id)
    {
        if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver != null)
            BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).CountLastChanged = BraviLor.Api.Multiplayer.ComponentWriteContext.Current.LastObservedTime;
    }

    // ===== External API (ModAPI) Support =====

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    /// <summary>
    /// Clears the external API change flag. Call after persisting API changes to disk.
    /// </summary>
    public void ClearApiFlag()
    {
        _apiMask = 0;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    /// <summary>
    /// Clears the API flag for a specific field.
    /// </summary>
    public void ClearApiFlag(int field)
    {
        _apiMask = (byte)(_apiMask & ~(1 << field));
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    /// <summary>
    /// Returns true if any field was set from external API this frame.
    /// </summary>
    public readonly bool ChangedFromApi => _apiMask != 0;

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    /// <summary>
    /// Marks all currently dirty fields as API-changed. Call after deserialization.
    /// </summary>
    public void MarkChangedFromApi()
    {
        _apiMask = _dirtyMask;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    /// <summary>
    /// Marks all fields as API-changed (used when creating new files).
    /// </summary>
    public void MarkAllChangedFromApi()
    {
        _apiMask = 1; // All fields
    }


    // ===== Serialization =====

    public void Serialize(NetDataWriter writer)
    {
        writer.Put(_count);
    }
    
    public void Deserialize(NetDataReader reader)
    {
        int count = 0;
        count = reader.GetInt();
        Count = count;
    }
    
    [EditorBrowsable(EditorBrowsableState.Never)]
    /// <summary>
    /// Deserializes with timestamp comparison support for a Count field.<br /> 
    /// If the incoming data's LastObservedTime is older than the current LastObservedTime, it is ignored.<br />
    /// </summary>
    public void DeserializeTracking(NetDataReader reader, int id)
    {
        if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.LastObservedTime >= (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).CountLastChanged ?? 0))
        {
            int count = 0;
            count = reader.GetInt();
            Count = count;
            if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver != null)
                BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).CountLastChanged = BraviLor.Api.Multiplayer.ComponentWriteContext.Current.LastObservedTime;
            return;
        }
        
        // This data is too old, discard it.
        int countDummy = reader.GetInt();
        
    }

    // ===== Delta Serialization =====

    [EditorBrowsable(EditorBrowsableState.Never)]
    /// <summary>
    /// Writes delta: dirty mask + delta values.
    /// </summary>
    public void WriteDelta(NetDataWriter writer)
    {
        var mask = _dirtyMask;
        writer.Put(mask);

        
        if ((_dirtyMask & (1 << 0)) != 0)
        {
            writer.Put(_count);
        }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    /// <summary>
    /// Reads delta: applies only fields marked in the dirty mask.
    /// </summary>
    public void ReadDelta(NetDataReader reader)
    {
        var mask = reader.GetByte();
        
        if ((mask & (1 << 0)) != 0)
        {
            int count3 = 0;
            count3 = reader.GetInt();
            Count = count3;
        }
    
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    /// <summary>
    /// Reads delta with timestamp comparison support.<br />
    /// If the incoming data's LastObservedTime is older than the current LastObservedTime, it is ignored.<br />
    /// </summary>
    public void ReadDeltaTracking(NetDataReader reader, int id)
    {
        var mask = reader.GetByte();

        

        if ((mask & (1 << 0)) != 0)
        {
            if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.LastObservedTime >= (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).CountLastChanged ?? 0))
            {
                int count6 = 0;
                count6 = reader.GetInt();
                Count = count6;
                if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver != null)
                    BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).CountLastChanged = BraviLor.Api.Multiplayer.ComponentWriteContext.Current.LastObservedTime;
            }
            else
            {
                // This data is too old, discard it.
                int count7 = reader.GetInt();
                
                
            }
        }
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    /// <summary>
    /// Clears the dirty state. Call after sending network updates.
    /// </summary>
    public void ClearDirty()
    {
        _dirtyMask = 0;
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    /// <summary>
    /// Returns true if any field is dirty.
    /// </summary>
    public bool IsDirty => _dirtyMask != 0;
    
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    /// <summary>
    /// Clears the dirty state for a specific field.
    /// </summary>
    public void ClearDirty(int field)
    {
        _dirtyMask &= (byte)~(1 << field);
    }

    internal void Assign(in StackCountComponent value)
    {
        Count = value.Count;
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public readonly string SaveName => "StackCountComponent";

    [EditorBrowsable(EditorBrowsableState.Never)]
    public readonly ushort SaveVersion => 1;

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void WriteSave(ISaveWriter writer, ISaveWriteContext context)
    {
        writer.BeginObject();
        writer.Name("Count");
        writer.Write(_count);
        writer.EndObject();
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ReadSave(ISaveReader reader, ISaveLoadContext context)
    {
        reader.BeginObject();
        if (reader.TryName("Count")) _count = reader.ReadInt();
        reader.EndObject();
    }
    
    
    [EditorBrowsable(EditorBrowsableState.Never)]
    /// <summary>
    /// Provides Field descriptors for reflection-free property and syncvar access.
    /// </summary>
    public static class Fields
    {
        public static readonly BraviLor.Api.Mapping.Data.Field<StackCountComponent, int> Count = new BraviLor.Api.Mapping.Data.Field<StackCountComponent, int>(
            0,
            c => c.Count,
            (ref StackCountComponent c, int v) => c.Count = v,
            (ref StackCountComponent c, int v, int id) => c.Count_SetFromApi(v, id),
            c => (c._apiMask & (1 << 0)) != 0
        );
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    [ComponentKey("StackCountComponent.ChangeComponent")]
    public struct ChangeComponent : Friflo.Engine.ECS.IComponent
    {
        public uint CountLastChanged;
    }
}
