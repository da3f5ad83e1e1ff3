using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Friflo.Engine.ECS;
using LiteNetLib.Utils;
using BraviLor.Api.Attributes;
using BraviLor.Api.Generators;
using BraviLor.Api.Mapping.Data;
using BraviLor.Api.Mapping.Tags;
using BraviLor.Api.Multiplayer;
using BraviLor.Api.Multiplayer.ConflictResolution;
using BraviLor.Api.Multiplayer.ECS.Components;
using BraviLor.Api.Multiplayer.Generators;
using BraviLor.Api.Serialization;
using BraviLor.Api.Saves;
using BraviLor.Relay.Common.Oblivion.ECS.Values;
namespace BraviLor.Relay.Common.Oblivion.ECS.Components;
/// <summary>
/// Generated component for the [ReadyComponent] ParentCellComponent.
/// </summary>
[EditorBrowsable(EditorBrowsableState.Never)]
[DeriveINetworkedComponent(SerializableMode.Complete, false)]
[NativeComponent(false, false)]
[DeriveSavableComponent]
public struct ParentCellComponent : IOwnershipBased, IMappingContext<Entity>, INetworkedComponent, IReadyComponent, IComponent, INetSerializable, ISavableComponent, ISaveSerializable
{
	byte _dirtyMask;
	byte _apiMask;
	ParentCellKind _kind;
	int _x;
	int _y;
	/// <summary>
	/// Needed to load the type
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public Type GetChangeComponent() => typeof(ChangeComponent);
	bool IsKindDirty() => (_dirtyMask & 1u) != 0;
	void SetKindDirty()                                       
	{
		_dirtyMask |= 1;
		if (ComponentWriteContext.Current.AutoMarkApiOnWrite)     
			_apiMask |= 1;
	}
	/// <summary>
	/// Tracked property of the [ReadyComponent] ParentCellComponent
	/// </summary>
	public ParentCellKind Kind
	{
		get
		{
			return _kind;
		}

		set
		{
			if (_kind != value)
			{
				_kind = value;
				_dirtyMask |= 1;
				if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
					_apiMask |= 1;
			}
		}
	}

	void Kind_SetFromApi(ParentCellKind value, int id)
	{
		if (_kind != value)
		{
			_kind = value;
			_dirtyMask |= 1;
			_apiMask |= 1;
		}
		if (ComponentWriteContext.Current.ConflictResolver is not null)
			ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).KindLastChanged = ComponentWriteContext.Current.LastObservedTime;
	}
	/// <summary>
	/// Updates change tracking in [ReadyComponent] ParentCellComponent.Kind
	/// without changing the value or dirty flags.
	/// Intended for API receive paths where data is already authoritative.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public void KindNotifyChanged(int id)
	{
		if (ComponentWriteContext.Current.ConflictResolver is not null)
			ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).KindLastChanged = ComponentWriteContext.Current.LastObservedTime;
	}
	bool IsXDirty() => (_dirtyMask & 2u) != 0;
	void SetXDirty()                                       
	{
		_dirtyMask |= 2;
		if (ComponentWriteContext.Current.AutoMarkApiOnWrite)     
			_apiMask |= 2;
	}
	/// <summary>
	/// Tracked property of the [ReadyComponent] ParentCellComponent
	/// </summary>
	public int X
	{
		get
		{
			return _x;
		}

		set
		{
			if (_x != value)
			{
				_x = value;
				_dirtyMask |= 2;
				if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
					_apiMask |= 2;
			}
		}
	}

	void X_SetFromApi(int value, int id)
	{
		if (_x != value)
		{
			_x = value;
			_dirtyMask |= 2;
			_apiMask |= 2;
		}
		if (ComponentWriteContext.Current.ConflictResolver is not null)
			ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).XLastChanged = ComponentWriteContext.Current.LastObservedTime;
	}
	/// <summary>
	/// Updates change tracking in [ReadyComponent] ParentCellComponent.X
	/// without changing the value or dirty flags.
	/// Intended for API receive paths where data is already authoritative.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public void XNotifyChanged(int id)
	{
		if (ComponentWriteContext.Current.ConflictResolver is not null)
			ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).XLastChanged = ComponentWriteContext.Current.LastObservedTime;
	}
	bool IsYDirty() => (_dirtyMask & 4u) != 0;
	void SetYDirty()                                       
	{
		_dirtyMask |= 4;
		if (ComponentWriteContext.Current.AutoMarkApiOnWrite)     
			_apiMask |= 4;
	}
	/// <summary>
	/// Tracked property of the [ReadyComponent] ParentCellComponent
	/// </summary>
	public int Y
	{
		get
		{
			return _y;
		}

		set
		{
			if (_y != value)
			{
				_y = value;
				_dirtyMask |= 4;
				if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
					_apiMask |= 4;
			}
		}
	}

	void Y_SetFromApi(int value, int id)
	{
		if (_y != value)
		{
			_y = value;
			_dirtyMask |= 4;
			_apiMask |= 4;
		}
		if (ComponentWriteContext.Current.ConflictResolver is not null)
			ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).YLastChanged = ComponentWriteContext.Current.LastObservedTime;
	}
	/// <summary>
	/// Updates change tracking in [ReadyComponent] ParentCellComponent.Y
	/// without changing the value or dirty flags.
	/// Intended for API receive paths where data is already authoritative.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public void YNotifyChanged(int id)
	{
		if (ComponentWriteContext.Current.ConflictResolver is not null)
			ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).YLastChanged = ComponentWriteContext.Current.LastObservedTime;
	}
	/// <summary>
	/// Internal method used to clear the tainted flag, meant for dirty tracking systems.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void ClearApiFlag() => _apiMask = 0;
	/// <summary>
	/// Internal method used to clear the tainted flag, meant for dirty tracking systems.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void ClearApiFlag(int field) => _apiMask &= (byte)~(1 << field);
	/// <summary>
	/// Internal method with an api to check if an api change is waiting to be generated.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public readonly bool ChangedFromApi => _apiMask != 0;
	/// <summary>
	/// Internal method with an api to mark the dirty fields as tainted, meant for api use.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void MarkChangedFromApi() => _apiMask = _dirtyMask;
	/// <summary>
	/// Internal method with an api to mark all fields as tainted, meant for api use.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void MarkAllChangedFromApi() => _apiMask = 7;
	/// <summary>
	/// Used to provide compatibility for serialization with Litenetlib
	/// </summary>
	/// <param name="writer"></param>
	public void Serialize(NetDataWriter writer)
	{
		writer.Put((byte)_kind);
		writer.Put(_x);
		writer.Put(_y);
	}
	/// <summary>
	/// Used to provide compatibility for serialization with Litenetlib
	/// </summary>
	/// <param name="reader"></param>
	public void Deserialize(NetDataReader reader)
	{
		var tempKind = ParentCellKind.Unknown;
		tempKind = (ParentCellKind)reader.GetByte();
		Kind = tempKind;
		var tempX = default(int);
		tempX = reader.GetInt();
		X = tempX;
		var tempY = default(int);
		tempY = reader.GetInt();
		Y = tempY;
	}
	/// <summary>
	/// Used to provide compatibility for deserialization
	/// </summary>
	/// <param name="reader"></param>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public void DeserializeTracking(NetDataReader reader, int id)
	{
		if (ComponentWriteContext.Current.LastObservedTime >= (uint)(ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).KindLastChanged ?? 0))
		{
			var tempKind = ParentCellKind.Unknown;
			tempKind = (ParentCellKind)reader.GetByte();
			Kind = tempKind;
			if (ComponentWriteContext.Current.ConflictResolver is not null)
				ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).KindLastChanged = ComponentWriteContext.Current.LastObservedTime;
		}
		else
		{
			reader.GetByte();
		}
		if (ComponentWriteContext.Current.LastObservedTime >= (uint)(ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).XLastChanged ?? 0))
		{
			var tempX = default(int);
			tempX = reader.GetInt();
			X = tempX;
			if (ComponentWriteContext.Current.ConflictResolver is not null)
				ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).XLastChanged = ComponentWriteContext.Current.LastObservedTime;
		}
		else
		{
			reader.GetInt();
		}
		if (ComponentWriteContext.Current.LastObservedTime >= (uint)(ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).YLastChanged ?? 0))
		{
			var tempY = default(int);
			tempY = reader.GetInt();
			Y = tempY;
			if (ComponentWriteContext.Current.ConflictResolver is not null)
				ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).YLastChanged = ComponentWriteContext.Current.LastObservedTime;
		}
		else
		{
			reader.GetInt();
		}
	}
	/// <summary>
	/// Used to provide networking serialization code
	/// </summary>
	/// <param name="writer"></param>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public void WriteDelta(NetDataWriter writer)
	{
		var tempMask = _dirtyMask;
		writer.Put(tempMask);
		if ((_dirtyMask & 1u) != 0)
		{
			writer.Put((byte)_kind);
		}
		if ((_dirtyMask & 2u) != 0)
		{
			writer.Put(_x);
		}
		if ((_dirtyMask & 4u) != 0)
		{
			writer.Put(_y);
		}
	}
	/// <summary>
	/// Used to provide networking deserialization code
	/// </summary>
	/// <param name="reader"></param>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public void ReadDelta(NetDataReader reader)
	{
		var tempReadMask = reader.GetByte();
		if ((tempReadMask & 1u) != 0)
		{
			var tempKind = ParentCellKind.Unknown;
			tempKind = (ParentCellKind)reader.GetByte();
			Kind = tempKind;
		}
		if ((tempReadMask & 2u) != 0)
		{
			var tempX = default(int);
			tempX = reader.GetInt();
			X = tempX;
		}
		if ((tempReadMask & 4u) != 0)
		{
			var tempY = default(int);
			tempY = reader.GetInt();
			Y = tempY;
		}
	}
	/// <summary>
	/// Used to provide networking deserialization code with change tracking
	/// </summary>
	/// <param name="reader"></param>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public void ReadDeltaTracking(NetDataReader reader, int id)
	{
		var tempReadMask = reader.GetByte();
		if ((tempReadMask & 1u) != 0)
		{
			if (ComponentWriteContext.Current.LastObservedTime >= (uint)(ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).KindLastChanged ?? 0))
			{
				var tempKind = ParentCellKind.Unknown;
				tempKind = (ParentCellKind)reader.GetByte();
				Kind = tempKind;
				if (ComponentWriteContext.Current.ConflictResolver is not null)
					ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).KindLastChanged = ComponentWriteContext.Current.LastObservedTime;
			}
			else
			{
				reader.GetByte();
			}
		}
		if ((tempReadMask & 2u) != 0)
		{
			if (ComponentWriteContext.Current.LastObservedTime >= (uint)(ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).XLastChanged ?? 0))
			{
				var tempX = default(int);
				tempX = reader.GetInt();
				X = tempX;
				if (ComponentWriteContext.Current.ConflictResolver is not null)
					ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).XLastChanged = ComponentWriteContext.Current.LastObservedTime;
			}
			else
			{
				reader.GetInt();
			}
		}
		if ((tempReadMask & 4u) != 0)
		{
			if (ComponentWriteContext.Current.LastObservedTime >= (uint)(ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).YLastChanged ?? 0))
			{
				var tempY = default(int);
				tempY = reader.GetInt();
				Y = tempY;
				if (ComponentWriteContext.Current.ConflictResolver is not null)
					ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).YLastChanged = ComponentWriteContext.Current.LastObservedTime;
			}
			else
			{
				reader.GetInt();
			}
		}
	}
	/// <summary>
	/// Internal method used to clear dirty flags, meant for dirty tracking systems.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public void ClearDirty() => _dirtyMask = 0;
	/// <summary>
	/// Internal method used to check if a change in the ParentCellComponent is waiting to be sent.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public bool IsDirty => _dirtyMask != 0;
	/// <summary>
	/// Internal method used to clear dirty flags, meant for dirty tracking systems.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public void ClearDirty(int field) => _dirtyMask &= (byte)~(1 << field);

	internal void Assign(in ParentCellComponent value)
	{
		this.Kind = value.Kind;
		this.X = value.X;
		this.Y = value.Y;
	}

	/// <summary>
	/// Field value constants used with delta tracking and callbacks.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public static class Fields
	{
		public static readonly Field<ParentCellComponent, ParentCellKind> Kind = new Field<ParentCellComponent, ParentCellKind>(0, static c => c.Kind, static (ref ParentCellComponent c, ParentCellKind v) => c.Kind = v, static (ref ParentCellComponent c, ParentCellKind v, int e) => c.Kind_SetFromApi(v, e), static c => ((c)._apiMask & 1) != 0);
		public static readonly Field<ParentCellComponent, int> X = new Field<ParentCellComponent, int>(1, static c => c.X, static (ref ParentCellComponent c, int v) => c.X = v, static (ref ParentCellComponent c, int v, int e) => c.X_SetFromApi(v, e), static c => ((c)._apiMask & 2) != 0);
		public static readonly Field<ParentCellComponent, int> Y = new Field<ParentCellComponent, int>(2, static c => c.Y, static (ref ParentCellComponent c, int v) => c.Y = v, static (ref ParentCellComponent c, int v, int e) => c.Y_SetFromApi(v, e), static c => ((c)._apiMask & 4) != 0);
	}
	/// <summary>
	/// Conflict resolution tracking for [ReadyComponent] ParentCellComponent
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	[ComponentKey("ParentCellComponent.ChangeComponent")]
	public struct ChangeComponent : IComponent
	{
		public uint KindLastChanged;
		public uint XLastChanged;
		public uint YLastChanged;
	}
	[EditorBrowsable(EditorBrowsableState.Never)]
	public readonly string SaveName => "ParentCellComponent";
	[EditorBrowsable(EditorBrowsableState.Never)]
	public readonly ushort SaveVersion => 1;
	/// <summary>
	/// Save [Save/Load] ParentCellComponent
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public void WriteSave(ISaveWriter writer, ISaveWriteContext context)
	{
		writer.BeginObject();
		writer.Name("Kind");
		writer.Write((byte)_kind);
		writer.Name("X");
		writer.Write(_x);
		writer.Name("Y");
		writer.Write(_y);
		writer.EndObject();
	}
	/// <summary>
	/// Load [Save/Load] ParentCellComponent
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public void ReadSave(ISaveReader reader, ISaveLoadContext context)
	{
		reader.BeginObject();
		if (reader.TryName("Kind"))
			_kind = (ParentCellKind)reader.ReadByte();
		if (reader.TryName("X"))
			_x = reader.ReadInt();
		if (reader.TryName("Y"))
			_y = reader.ReadInt();
		reader.EndObject();
	}
}
