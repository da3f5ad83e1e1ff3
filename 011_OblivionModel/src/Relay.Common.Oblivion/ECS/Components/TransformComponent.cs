/*
 * Holds an entity's position, heading angle and sample time, and tracks which of them changed in
 * two bitmasks: bit 0 is Position, bit 1 is Rotation and bit 2 is SampleTime, matching the field
 * indices in Fields. The property setters ignore values that Quantization reports as unchanged at
 * the wire precision; otherwise they store the value, set the dirty bit and, when the ambient
 * ComponentWriteContext asks for it, the API bit as well. Serialize and Deserialize move every
 * field. WriteDelta and ReadDelta move a mask byte followed by only the flagged fields. The
 * Tracking readers consult per-entity ChangeComponent timestamps through the context's conflict
 * resolver, and skip an incoming field whose observed time is older than the stored stamp.
 */
using System.ComponentModel;
using System.Numerics;
using System.Runtime.CompilerServices;
using Friflo.Engine.ECS;
using LiteNetLib.Utils;
using BraviLor.Api.Attributes;
using BraviLor.Api.Extensions;
using BraviLor.Api.Generators;
using BraviLor.Api.Mapping.Data;
using BraviLor.Api.Mapping.Tags;
using BraviLor.Api.Multiplayer;
using BraviLor.Api.Multiplayer.ECS.Components;
using BraviLor.Api.Multiplayer.Generators;
using BraviLor.Api.Multiplayer.Serialization;
using BraviLor.Api.Saves;
using BraviLor.Api.Serialization;
using BraviLor.Relay.Common.Oblivion.ECS.Components;

namespace BraviLor.Relay.Common.Oblivion.ECS.Components;

[EditorBrowsable(EditorBrowsableState.Never)]
[DeriveINetworkedComponentAttribute(SerializableMode.S2C | SerializableMode.C2C, false)]
[DeriveSavableComponentAttribute]
[NativeComponentAttribute(false, false)]
public unsafe struct TransformComponent : IOwnershipBased, IMappingContext<Entity>, INetworkedComponent, IReadyComponent, Friflo.Engine.ECS.IComponent, INetSerializable, ISavableComponent, ISaveSerializable
{
	/// <summary>
	/// Set by the property setters and the API setters, and read by WriteDelta. Only ClearDirty
	/// resets it, so bits pile up across writes until a caller clears them.
	/// </summary>
	private byte _dirtyMask;
	/// <summary>Bitmask of fields modified by the API.</summary>
	private byte _apiMask;

	/// <summary>
	/// The position is sent as 24 bits per axis over ±1048576. That range is 2,097,152 units wide,
	/// so with evenly spaced levels one step is 0.125 units.
	/// </summary>
	[Quantize(-1048576f, 1048576f, 24)]
	private Vector3 _position;

	[QuantizeAngle(16)]
	private float _rotation;

	/// <summary>
	/// Not quantized: compared exactly, and sent as a full 4-byte uint.
	/// </summary>
	private uint _sampleTime;

	/// <summary>
	/// Gets the Change component type for accessing change tracking timestamps.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public System.Type GetChangeComponent()
	{
		return typeof(ChangeComponent);
	}

	private bool IsPositionDirty()
	{
		return (_dirtyMask & 1) != 0;
	}

	/// <summary>
	/// Performs the same masking as the Position setter, without storing a value.
	/// </summary>
	private void SetPositionDirty()
	{
		_dirtyMask |= 1;
		if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
		{
			_apiMask |= 1;
		}
	}

	/// <summary>
	/// Sets Position and manages dirty flags automatically.
	/// </summary>
	public Vector3 Position
	{
		get
		{
			return _position;
		}
		set
		{
			// A move smaller than one quantization step leaves the old value in place and sets no
			// dirty bit, so it produces no delta traffic.
			if (!Quantization.Unchanged(_position, value, -1048576f, 1048576f, 24))
			{
				_position = value;
				_dirtyMask |= 1;
				if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
				{
					_apiMask |= 1;
				}
			}
		}
	}

	/// <summary>
	/// Unlike the property setter, this always sets the API bit, whatever AutoMarkApiOnWrite says.
	/// It stamps the change time even when the value is equal, so a redundant API write still makes
	/// older incoming network values lose in DeserializeTracking and ReadDeltaTracking.
	/// </summary>
	private void Position_SetFromApi(Vector3 value, int id)
	{
		if (!Quantization.Unchanged(_position, value, -1048576f, 1048576f, 24))
		{
			_position = value;
			_dirtyMask |= 1;
			_apiMask |= 1;
		}
		if (ComponentWriteContext.Current.ConflictResolver != null)
		{
			// Assigning to a field of the returned struct compiles only if the call returns a
			// reference, so the stamp lands in the stored ChangeComponent for entity id.
			ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).PositionLastChanged = ComponentWriteContext.Current.LastObservedTime;
		}
	}

	/// <summary>
	/// Updates Position change tracking timestamp to the current time.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public void PositionNotifyChanged(int id)
	{
		if (ComponentWriteContext.Current.ConflictResolver != null)
		{
			ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).PositionLastChanged = ComponentWriteContext.Current.LastObservedTime;
		}
	}

	private bool IsRotationDirty()
	{
		return (_dirtyMask & 2) != 0;
	}

	private void SetRotationDirty()
	{
		_dirtyMask |= 2;
		if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
		{
			_apiMask |= 2;
		}
	}

	/// <summary>
	/// Sets Rotation and manages dirty flags automatically.
	/// </summary>
	public float Rotation
	{
		get
		{
			return _rotation;
		}
		set
		{
			// Angles are compared at the same 16-bit precision used on the wire.
			if (!Quantization.UnchangedAngle(_rotation, value, 16))
			{
				_rotation = value;
				_dirtyMask |= 2;
				if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
				{
					_apiMask |= 2;
				}
			}
		}
	}

	private void Rotation_SetFromApi(float value, int id)
	{
		if (!Quantization.UnchangedAngle(_rotation, value, 16))
		{
			_rotation = value;
			_dirtyMask |= 2;
			_apiMask |= 2;
		}
		if (ComponentWriteContext.Current.ConflictResolver != null)
		{
			ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).RotationLastChanged = ComponentWriteContext.Current.LastObservedTime;
		}
	}

	/// <summary>
	/// Updates Rotation change tracking timestamp to the current time.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public void RotationNotifyChanged(int id)
	{
		if (ComponentWriteContext.Current.ConflictResolver != null)
		{
			ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).RotationLastChanged = ComponentWriteContext.Current.LastObservedTime;
		}
	}

	private bool IsSampleTimeDirty()
	{
		return (_dirtyMask & 4) != 0;
	}

	private void SetSampleTimeDirty()
	{
		_dirtyMask |= 4;
		if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
		{
			_apiMask |= 4;
		}
	}

	/// <summary>
	/// Sets SampleTime and manages dirty flags automatically.
	/// </summary>
	public uint SampleTime
	{
		get
		{
			return _sampleTime;
		}
		set
		{
			// Any different value counts as a change, since this field has no quantization.
			if (_sampleTime != value)
			{
				_sampleTime = value;
				_dirtyMask |= 4;
				if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
				{
					_apiMask |= 4;
				}
			}
		}
	}

	private void SampleTime_SetFromApi(uint value, int id)
	{
		if (_sampleTime != value)
		{
			_sampleTime = value;
			_dirtyMask |= 4;
			_apiMask |= 4;
		}
		if (ComponentWriteContext.Current.ConflictResolver != null)
		{
			ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).SampleTimeLastChanged = ComponentWriteContext.Current.LastObservedTime;
		}
	}

	/// <summary>
	/// Updates SampleTime change tracking timestamp to the current time.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public void SampleTimeNotifyChanged(int id)
	{
		if (ComponentWriteContext.Current.ConflictResolver != null)
		{
			ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).SampleTimeLastChanged = ComponentWriteContext.Current.LastObservedTime;
		}
	}

	[EditorBrowsable(EditorBrowsableState.Never)]
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public void ClearApiFlag()
	{
		_apiMask = 0;
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public void ClearApiFlag(int field)
	{
		// field is a bit index 0–2. For field 1, ~(1 << 1) is a negative int whose low byte is
		// 0xFD, which clears only the Rotation bit. The unchecked cast keeps that low byte.
		_apiMask &= unchecked((byte)(~(1 << field)));
	}

	[EditorBrowsable(EditorBrowsableState.Never)]
	public readonly bool ChangedFromApi => _apiMask != 0;

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public void MarkChangedFromApi()
	{
		// Copies the dirty mask, so the API flags then name exactly the fields changed since the
		// last ClearDirty, and any API bit on a non-dirty field is dropped.
		_apiMask = _dirtyMask;
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public void MarkAllChangedFromApi()
	{
		// 7 sets bits 0, 1 and 2, one for each of the three fields.
		_apiMask = 7;
	}

	/// <summary>
	/// Writes all asserted <see cref="T:BraviLor.Api.Multiplayer.ECS.Components.INetworkedComponent" /> values to <paramref name="writer" />.
	/// </summary>
	public void Serialize(NetDataWriter writer)
	{
		// There is no mask byte here, so Deserialize must read the fields in this same order:
		// position, angle, then sample time.
		Quantization.Write(writer, _position, -1048576f, 1048576f, 24);
		Quantization.WriteAngle(writer, _rotation, 16);
		writer.Put(_sampleTime);
	}

	/// <summary>
	/// Sets asserted <see cref="T:BraviLor.Api.Multiplayer.ECS.Components.INetworkedComponent" /> values from <paramref name="reader" />.
	/// </summary>
	public void Deserialize(NetDataReader reader)
	{
		Vector3 v = default;
		v = Quantization.ReadVector3(reader, -1048576f, 1048576f, 24);
		// Values go through the setters, so only fields that differ after quantization become
		// dirty, and possibly API-flagged.
		Position = v;
		float v2 = 0f;
		v2 = Quantization.ReadAngle(reader, 16);
		Rotation = v2;
		uint v3 = 0u;
		v3 = reader.GetUInt();
		SampleTime = v3;
	}

	/// <summary>
	/// Sets asserted <see cref="T:BraviLor.Api.Multiplayer.ECS.Components.INetworkedComponent" /> values from <paramref name="reader" /> and marks fields dirty for change tracking.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public void DeserializeTracking(NetDataReader reader, int id)
	{
		var resolver = ComponentWriteContext.Current.ConflictResolver;
		// Without a resolver the stored stamp counts as 0, and no uint is below 0, so every field
		// is applied.
		uint positionLastChanged = resolver == null ? 0u : resolver.GetChangeComponent<ChangeComponent>(id).PositionLastChanged;
		// Incoming data wins on equal or newer time. For example, a local stamp of 120 and an
		// observed time of 100 give 100 >= 120 as false, so the local position is kept.
		if (ComponentWriteContext.Current.LastObservedTime >= positionLastChanged)
		{
			Vector3 v = default;
			v = Quantization.ReadVector3(reader, -1048576f, 1048576f, 24);
			Position = v;
			if (ComponentWriteContext.Current.ConflictResolver != null)
			{
				ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).PositionLastChanged = ComponentWriteContext.Current.LastObservedTime;
			}
		}
		else
		{
			// The value is read and discarded so the reader stays aligned for the rotation and
			// sample time that follow.
			Quantization.ReadVector3(reader, -1048576f, 1048576f, 24);
		}
		var resolver2 = ComponentWriteContext.Current.ConflictResolver;
		uint rotationLastChanged = resolver2 == null ? 0u : resolver2.GetChangeComponent<ChangeComponent>(id).RotationLastChanged;
		if (ComponentWriteContext.Current.LastObservedTime >= rotationLastChanged)
		{
			float v2 = 0f;
			v2 = Quantization.ReadAngle(reader, 16);
			Rotation = v2;
			if (ComponentWriteContext.Current.ConflictResolver != null)
			{
				ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).RotationLastChanged = ComponentWriteContext.Current.LastObservedTime;
			}
		}
		else
		{
			// Consumes the 16-bit angle so the sample time is read from the right offset.
			Quantization.ReadAngle(reader, 16);
		}
		var resolver3 = ComponentWriteContext.Current.ConflictResolver;
		uint sampleTimeLastChanged = resolver3 == null ? 0u : resolver3.GetChangeComponent<ChangeComponent>(id).SampleTimeLastChanged;
		if (ComponentWriteContext.Current.LastObservedTime >= sampleTimeLastChanged)
		{
			uint v3 = 0u;
			v3 = reader.GetUInt();
			SampleTime = v3;
			if (ComponentWriteContext.Current.ConflictResolver != null)
			{
				ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).SampleTimeLastChanged = ComponentWriteContext.Current.LastObservedTime;
			}
		}
		else
		{
			reader.GetUInt();
		}
	}

	/// <summary>
	/// Writes only changed <see cref="T:BraviLor.Api.Multiplayer.ECS.Components.INetworkedComponent" /> values to <paramref name="writer" />.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public void WriteDelta(NetDataWriter writer)
	{
		// The mask byte goes first, then the flagged fields in bit order. For example, dirty = 5
		// writes the byte 5, then the position, then the sample time. The mask is not cleared
		// here; callers must call ClearDirty afterwards, or the same fields are sent again.
		byte dirty = _dirtyMask;
		writer.Put(dirty);
		if ((_dirtyMask & 1) != 0)
		{
			Quantization.Write(writer, _position, -1048576f, 1048576f, 24);
		}
		if ((_dirtyMask & 2) != 0)
		{
			Quantization.WriteAngle(writer, _rotation, 16);
		}
		if ((_dirtyMask & 4) != 0)
		{
			writer.Put(_sampleTime);
		}
	}

	/// <summary>
	/// Reads dirty-field mask from <paramref name="reader" /> and updates only changed fields.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public void ReadDelta(NetDataReader reader)
	{
		// Fields whose bit is absent are not on the wire and keep their current values. Applied
		// fields go through the setters, so they also become dirty on this side.
		byte dirty = reader.GetByte();
		if ((dirty & 1) != 0)
		{
			Vector3 v = default;
			v = Quantization.ReadVector3(reader, -1048576f, 1048576f, 24);
			Position = v;
		}
		if ((dirty & 2) != 0)
		{
			float v2 = 0f;
			v2 = Quantization.ReadAngle(reader, 16);
			Rotation = v2;
		}
		if ((dirty & 4) != 0)
		{
			uint v3 = 0u;
			v3 = reader.GetUInt();
			SampleTime = v3;
		}
	}

	/// <summary>
	/// Reads dirty-field mask from <paramref name="reader" /> and updates changed fields and their change-tracking timestamps.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public void ReadDeltaTracking(NetDataReader reader, int id)
	{
		// Has the same mask-first layout as ReadDelta. The timestamp check runs only for fields
		// present in the mask, and a rejected field is still consumed.
		byte dirty = reader.GetByte();
		if ((dirty & 1) != 0)
		{
			var resolver = ComponentWriteContext.Current.ConflictResolver;
			uint positionLastChanged = resolver == null ? 0u : resolver.GetChangeComponent<ChangeComponent>(id).PositionLastChanged;
			if (ComponentWriteContext.Current.LastObservedTime >= positionLastChanged)
			{
				Vector3 v = default;
				v = Quantization.ReadVector3(reader, -1048576f, 1048576f, 24);
				Position = v;
				if (ComponentWriteContext.Current.ConflictResolver != null)
				{
					ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).PositionLastChanged = ComponentWriteContext.Current.LastObservedTime;
				}
			}
			else
			{
				Quantization.ReadVector3(reader, -1048576f, 1048576f, 24);
			}
		}
		if ((dirty & 2) != 0)
		{
			var resolver2 = ComponentWriteContext.Current.ConflictResolver;
			uint rotationLastChanged = resolver2 == null ? 0u : resolver2.GetChangeComponent<ChangeComponent>(id).RotationLastChanged;
			if (ComponentWriteContext.Current.LastObservedTime >= rotationLastChanged)
			{
				float v2 = 0f;
				v2 = Quantization.ReadAngle(reader, 16);
				Rotation = v2;
				if (ComponentWriteContext.Current.ConflictResolver != null)
				{
					ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).RotationLastChanged = ComponentWriteContext.Current.LastObservedTime;
				}
			}
			else
			{
				// Discards the angle so the reader stays aligned for a sample time that may
				// follow.
				Quantization.ReadAngle(reader, 16);
			}
		}
		if ((dirty & 4) != 0)
		{
			var resolver3 = ComponentWriteContext.Current.ConflictResolver;
			uint sampleTimeLastChanged = resolver3 == null ? 0u : resolver3.GetChangeComponent<ChangeComponent>(id).SampleTimeLastChanged;
			if (ComponentWriteContext.Current.LastObservedTime >= sampleTimeLastChanged)
			{
				uint v3 = 0u;
				v3 = reader.GetUInt();
				SampleTime = v3;
				if (ComponentWriteContext.Current.ConflictResolver != null)
				{
					ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).SampleTimeLastChanged = ComponentWriteContext.Current.LastObservedTime;
				}
			}
			else
			{
				reader.GetUInt();
			}
		}
	}

	[EditorBrowsable(EditorBrowsableState.Never)]
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public void ClearDirty()
	{
		// Resets all three dirty bits at once; the API mask is left untouched.
		_dirtyMask = 0;
	}

	[EditorBrowsable(EditorBrowsableState.Never)]
	public bool IsDirty => _dirtyMask != 0;

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public void ClearDirty(int field)
	{
		// Uses the same bit arithmetic as ClearApiFlag(int); for example, field 2 clears bit 2
		// (value 4), the SampleTime bit.
		_dirtyMask &= unchecked((byte)(~(1 << field)));
	}

	internal void Assign(in TransformComponent value)
	{
		// Goes through the setters, so only fields that differ after quantization become dirty.
		// The source's own masks are not copied.
		Position = value.Position;
		Rotation = value.Rotation;
		SampleTime = value.SampleTime;
	}

	[EditorBrowsable(EditorBrowsableState.Never)]
	public readonly string SaveName => "TransformComponent";

	[EditorBrowsable(EditorBrowsableState.Never)]
	public readonly ushort SaveVersion => 1;

	[EditorBrowsable(EditorBrowsableState.Never)]
	public void WriteSave(ISaveWriter writer, ISaveWriteContext context)
	{
		// Saves keep the full-precision values, not the quantized wire form. The names written
		// here must match the TryName calls in ReadSave.
		writer.BeginObject();
		writer.Name("Position");
		_position.WriteSave(writer, context);
		writer.Name("Rotation");
		writer.Write(_rotation);
		writer.Name("SampleTime");
		writer.Write(_sampleTime);
		writer.EndObject();
	}

	[EditorBrowsable(EditorBrowsableState.Never)]
	public void ReadSave(ISaveReader reader, ISaveLoadContext context)
	{
		// A missing name leaves that field at its current value. Fields are assigned directly, so
		// loading sets no dirty or API bits.
		reader.BeginObject();
		if (reader.TryName("Position"))
		{
			_position.ReadSave(reader, context);
		}
		if (reader.TryName("Rotation"))
		{
			_rotation = reader.ReadFloat();
		}
		if (reader.TryName("SampleTime"))
		{
			_sampleTime = reader.ReadUInt();
		}
		reader.EndObject();
	}

	/// <summary>
	/// Provides fast access to component fields using field indices.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public static class Fields
	{
		/// <summary>
		/// Field accessor for Position (field index 0)
		/// </summary>
		public static readonly Field<TransformComponent, Vector3> Position = new Field<TransformComponent, Vector3>(0, (TransformComponent c) => c.Position, delegate(ref TransformComponent c, Vector3 v)
		{
			c.Position = v;
		}, delegate(ref TransformComponent c, Vector3 v, int e)
		{
			// Routes to the private API setter so the ChangeComponent timestamp for entity e is
			// updated.
			c.Position_SetFromApi(v, e);
		}, (TransformComponent c) => (c._apiMask & 1) != 0);

		/// <summary>
		/// Field accessor for Rotation (field index 1)
		/// </summary>
		public static readonly Field<TransformComponent, float> Rotation = new Field<TransformComponent, float>(1, (TransformComponent c) => c.Rotation, delegate(ref TransformComponent c, float v)
		{
			c.Rotation = v;
		}, delegate(ref TransformComponent c, float v, int e)
		{
			c.Rotation_SetFromApi(v, e);
		}, (TransformComponent c) => (c._apiMask & 2) != 0);

		/// <summary>
		/// Field accessor for SampleTime (field index 2)
		/// </summary>
		public static readonly Field<TransformComponent, uint> SampleTime = new Field<TransformComponent, uint>(2, (TransformComponent c) => c.SampleTime, delegate(ref TransformComponent c, uint v)
		{
			c.SampleTime = v;
		}, delegate(ref TransformComponent c, uint v, int e)
		{
			c.SampleTime_SetFromApi(v, e);
		}, (TransformComponent c) => (c._apiMask & 4) != 0);
	}

	/// <summary>
	/// Client-side change tracking component storing per-field timestamps.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	[ComponentKey(nameof(TransformComponent)+"."+nameof(ChangeComponent))]
	public struct ChangeComponent : Friflo.Engine.ECS.IComponent
	{
		public uint PositionLastChanged;

		public uint RotationLastChanged;

		public uint SampleTimeLastChanged;
	}
}
