// ReSharper disable once CheckNamespace
namespace BraviLor.Relay.Common.Oblivion.ECS.Components;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Api.Mapping;
using Api.Mapping.Data;
using Api.Mapping.Tags;
using Api.Multiplayer;
using Api.Multiplayer.ConflictResolution;
using Api.Multiplayer.ECS.Components;
using Values;
using global::Friflo.Engine.ECS;
using LiteNetLib.Utils;
using Api.Attributes;
using Api.Generators;
using Api.Multiplayer.Generators;
using Api.Saves;
using Api.Serialization;
using IComponent = global::Friflo.Engine.ECS.IComponent;

/// <summary>
/// Holds one LinkedPathPoints value as a networked, savable ECS component and tracks its changes
/// for replication. Writes through State set bit 0 of _dirtyMask, and also of _apiMask when the
/// current ComponentWriteContext has AutoMarkApiOnWrite. WriteDelta sends the mask and then the
/// byte only when that bit is set, and ReadDelta and ReadDeltaTracking read the same layout. The
/// tracking readers apply incoming data only when the context's LastObservedTime is not older than
/// the per-entity ChangeComponent timestamp, and then store that time. WriteSave and ReadSave keep
/// the value as a byte under the name "State".
/// </summary>
[EditorBrowsable(EditorBrowsableState.Never)]
[DeriveINetworkedComponent(SerializableMode.Map, false)]
[NativeComponent(false, false)]
[DeriveSavableComponent]
public struct LinkedPathPointsComponent : IServerAuthoritative, IMappingContext<Entity>, INetworkedComponent, IReadyComponent, IComponent, INetSerializable, ISavableComponent, ISaveSerializable
{
	/// <summary>
	/// Names the nested struct that holds the per-entity change timestamps used by the tracking
	/// readers.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public Type GetChangeComponent()
	{
		return typeof(ChangeComponent);
	}

	// ==================================================
	// Dirty Mask
	// ==================================================

	private byte _dirtyMask;

	/// <summary>
	/// Each bit mirrors a bit of _dirtyMask and marks a change made through the API rather than by
	/// replication; only bit 0 is in use.
	/// </summary>
	private byte _apiMask;
	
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
		// Clears one bit; for field 0, the mask becomes _apiMask & ~1.
		_apiMask &= (byte)~(1 << field);
	}

	[EditorBrowsable(EditorBrowsableState.Never)]
	public readonly bool ChangedFromApi => _apiMask != 0;

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public void MarkChangedFromApi()
	{
		// Overwrites rather than ORs, so API bits whose dirty bit is clear are dropped.
		_apiMask = _dirtyMask;
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public void MarkAllChangedFromApi()
	{
		// Bit 0 is the only field, so setting it flags every field.
		_apiMask = (1 << 0);
	}

	private bool IsStateDirty()
	{
		return (_dirtyMask & (1 << 0)) != 0;
	}

	private void SetStateDirty()
	{
		// Marks the field dirty without comparing values, unlike the State setter.
		_dirtyMask |= (1 << 0);

		var context = ComponentWriteContext.Current;
		if (context.AutoMarkApiOnWrite)
			_apiMask |= (1 << 0);
	}

	[EditorBrowsable(EditorBrowsableState.Never)]
	public void DeserializeTracking(NetDataReader reader, int id)
	{
		var incomingTime = ComponentWriteContext.Current.LastObservedTime;
		// With no conflict resolver the local time defaults to 0, so any incoming update is
		// applied.
		var localChangeTime = ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).StateLastChanged ?? 0;
		// Equal times are accepted; incoming 10 against local 12 is dropped, and incoming 12
		// against local 12 is applied.
		if (incomingTime >= localChangeTime)
		{
			var __fieldValue = LinkedPathPoints.Untouched;
			__fieldValue = (LinkedPathPoints)reader.GetByte();
			// Goes through the setter, so the dirty bit is set only if the value actually differs.
			State = __fieldValue;
			
			// Stamping the incoming time makes later updates that carry an older time lose the
			// comparison above.
			if (ComponentWriteContext.Current.ConflictResolver != null)
				ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).StateLastChanged = ComponentWriteContext.Current.LastObservedTime;
		}
		else
		{
			// Skip the data so we move the reader forward, but explicitly drop it.
			reader.GetByte(); 
		}
	}
	
	[EditorBrowsable(EditorBrowsableState.Never)]
	public void StateNotifyChanged(int id)
	{
		// Stamps the current observed time so older incoming updates for this entity are rejected.
		if (ComponentWriteContext.Current.ConflictResolver != null)
			ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).StateLastChanged = ComponentWriteContext.Current.LastObservedTime;
	}

	// ==================================================
	// Serialization
	// ==================================================
	public void Serialize(NetDataWriter writer)
	{
		// A full snapshot is one byte with no mask, so Deserialize must read exactly one byte.
		writer.Put((byte)_state);
	}

	public void Deserialize(NetDataReader reader)
	{
		var state = LinkedPathPoints.Untouched;
		state = (LinkedPathPoints)reader.GetByte();
		State = state;
	}

	[EditorBrowsable(EditorBrowsableState.Never)]
	public void WriteDelta(NetDataWriter writer)
	{
		// 1. Write global mask
		var mask = _dirtyMask;
		// The mask is written even when it is zero, so a clean component costs one byte and the
		// reader always consumes it.
		writer.Put(mask);

		// 2. Write each dirty field
		if ((_dirtyMask & (1 << 0)) != 0)
			writer.Put((byte)_state);
	}

	[EditorBrowsable(EditorBrowsableState.Never)]
	public void ReadDelta(NetDataReader reader)
	{
		// 1. Read global mask
		var incomingMask = reader.GetByte();

		// 2. Read fields
		if ((incomingMask & (1 << 0)) != 0)
		{
			// Unlike ReadDeltaTracking, this applies the value with no timestamp check.
			var __fieldValue = LinkedPathPoints.Untouched;
			__fieldValue = (LinkedPathPoints)reader.GetByte();
			State = __fieldValue;
		}
	}

	[EditorBrowsable(EditorBrowsableState.Never)]
	public void ReadDeltaTracking(NetDataReader reader, int id)
	{
		// 1. Read global mask
		var incomingMask = reader.GetByte();
		
		// 2. Read fields
		if ((incomingMask & (1 << 0)) != 0)
		{
			var incomingTime = ComponentWriteContext.Current.LastObservedTime;
			var localFieldChange = ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).StateLastChanged ?? 0;

			// The check runs per field, only when the incoming mask carries that field's bit.
			if (incomingTime >= localFieldChange)
			{
				var __fieldValue = LinkedPathPoints.Untouched;
				__fieldValue = (LinkedPathPoints)reader.GetByte();
				State = __fieldValue;

				if (ComponentWriteContext.Current.ConflictResolver != null)
					ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).StateLastChanged = ComponentWriteContext.Current.LastObservedTime;
			}
			else
			{
				// The incoming data is dropped; the byte is read only to move the reader forward.
				reader.GetByte(); 
			}
		}
	}

	// ==================================================
	// Dirty Mask Ops
	// ==================================================
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public void ClearDirty()
	{
		// After this, WriteDelta sends only a zero mask until the state changes again.
		_dirtyMask = 0;
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public void ClearDirty(int field)
	{
		_dirtyMask &= (byte)~(1 << field);
	}

	[EditorBrowsable(EditorBrowsableState.Never)]
	public bool IsDirty => _dirtyMask != 0;

	// ==================================================
	// ECS Field Accessors
	// ==================================================
	[EditorBrowsable(EditorBrowsableState.Never)]
	public static class Fields
	{
		/// <summary>
		/// Index 0 matches bit 0 in both masks; the delegates are a getter, a plain setter, an API
		/// setter that takes the entity id, and a check for the API flag.
		/// </summary>
		public static readonly Field<LinkedPathPointsComponent, LinkedPathPoints> State =
			new(0, c => c.State, (ref LinkedPathPointsComponent c, LinkedPathPoints v) => c.State = v, (ref LinkedPathPointsComponent c, LinkedPathPoints v, int id) => c.State_SetFromApi(v, id), (c => (c._apiMask & (1 << 0)) != 0));
	}

	// ==================================================
	// ECS Accessors
	// ==================================================

	private LinkedPathPoints _state;
	public LinkedPathPoints State
	{
		get => _state;
		set
		{
			// Writing the current value again marks nothing.
			if (_state != value)
			{
				_state = value;
				_dirtyMask |= (1 << 0);

				var context = ComponentWriteContext.Current;
				// The context decides whether plain writes also count as API changes.
				if (context.AutoMarkApiOnWrite)
					_apiMask |= (1 << 0);
			}
		}
	}
	
	private void State_SetFromApi(LinkedPathPoints value, int id)
	{
		// An API write sets the API bit whenever the value changes, whatever the context says.
		if (_state != value)
		{
			_state = value;
			_dirtyMask |= (1 << 0);
			_apiMask |= (1 << 0);
		}

		// The timestamp is updated even when the value did not change.
		if (ComponentWriteContext.Current.ConflictResolver != null)
			ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).StateLastChanged = ComponentWriteContext.Current.LastObservedTime;
	}

	// ==================================================
	// Assign Method
	// ==================================================

	internal void Assign(in LinkedPathPointsComponent value)
	{
		// Goes through the setter, so the copy sets the dirty and API bits like any other write.
		this.State = value.State;
	}
	// ==================================================
	// Change Tracking Component
	// ==================================================

	[EditorBrowsable(EditorBrowsableState.Never)]
	[ComponentKey(nameof(LinkedPathPointsComponent) + ".ChangeComponent")]
	public struct ChangeComponent : IComponent
	{
		/// <summary>
		/// Stores the LastObservedTime of the last accepted change; 0 is the default, so any
		/// incoming time is accepted against it.
		/// </summary>
		public uint StateLastChanged;
	}
	
	[EditorBrowsable(EditorBrowsableState.Never)]
	public readonly string SaveName => nameof(LinkedPathPointsComponent);

	[EditorBrowsable(EditorBrowsableState.Never)]
	public readonly ushort SaveVersion => 1;

	[EditorBrowsable(EditorBrowsableState.Never)]
	public void WriteSave(ISaveWriter writer, ISaveWriteContext context)
	{
		writer.BeginObject();
		writer.Name("State");
		writer.Write((byte)_state);
		writer.EndObject();
	}

	[EditorBrowsable(EditorBrowsableState.Never)]
	public void ReadSave(ISaveReader reader, ISaveLoadContext context)
	{
		reader.BeginObject();
		// Assigns _state directly, so a loaded value sets no dirty or API bit; if "State" is
		// missing, the current value stays.
		if (reader.TryName("State"))
		{
			_state = (LinkedPathPoints)reader.ReadByte();
		}
		reader.EndObject();
	}
}
