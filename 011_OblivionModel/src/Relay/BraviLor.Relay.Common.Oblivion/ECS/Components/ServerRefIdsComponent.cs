/*
 * An ECS component holding one unsigned counter, NextServerRefId, that is sent over the network,
 * tracked for changes and saved. A write through the property that changes the value sets bit 0 of
 * a dirty mask, and also bit 0 of an API mask when the current write context asks for it.
 * WriteDelta sends a mask byte and then only the dirty fields, and the bit stays set until
 * ClearDirty resets it. The tracking readers compare the context's last observed time with a
 * per-field timestamp kept in the nested ChangeComponent. They apply an incoming value only when
 * it is not older, and otherwise read and drop it.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using BraviLor.Api.Mapping.Data;
using BraviLor.Api.Mapping.Tags;
using BraviLor.Api.Multiplayer;
using BraviLor.Api.Multiplayer.Generators;
using BraviLor.Api.Multiplayer.ECS.Components;
using BraviLor.Api.Multiplayer.ConflictResolution;
using BraviLor.Api.Serialization;
using Friflo.Engine.ECS;

namespace BraviLor.Relay.Common.Oblivion.ECS.Components;

[EditorBrowsable(EditorBrowsableState.Never)]
[BraviLor.Api.Generators.DeriveSavableComponentAttribute]
[DeriveINetworkedComponent(SerializableMode.Wire | SerializableMode.Standard, false)]
public struct ServerRefIdsComponent : IServerAuthoritative, IMappingContext<Entity>, INetworkedComponent, IReadyComponent, Friflo.Engine.ECS.IComponent, LiteNetLib.Utils.INetSerializable, BraviLor.Api.Saves.ISavableComponent, BraviLor.Api.Saves.ISaveSerializable {
	/// <summary>
	/// Change tracking component for <see cref="ServerRefIdsComponent"/>.
	/// Stores per-field timestamps for conflict resolution.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	[ComponentKey(nameof(ServerRefIdsComponent) + ".ChangeComponent")]
	public struct ChangeComponent : Friflo.Engine.ECS.IComponent {
		/// <summary>
	/// Timestamp of last change to NextServerRefId.
	/// </summary>
public uint NextServerRefIdLastChanged;
	}

	/// <summary>
	/// Get the change tracking component type for this component.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public System.Type GetChangeComponent() => typeof(ChangeComponent);

	private byte _dirtyMask; // Per-field dirty tracking: bit 0 = NextServerRefId
	private byte _apiMask; // Per-field API tracking: bit 0 = NextServerRefId
	
	private bool IsNextServerRefIdDirty() => (_dirtyMask & (1 << 0)) != 0;
	
	private void SetNextServerRefIdDirty() {
		_dirtyMask |= (1 << 0);
		if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= (1 << 0);
	}
private uint _nextServerRefId; // Auto-tracking field
	
	public uint NextServerRefId {
		get => _nextServerRefId;
		set {
			// The equality check makes writing the current value a no-op, so neither mask changes
			// and no delta is produced for it.
			if (_nextServerRefId != value) {
				_nextServerRefId = value;
				_dirtyMask |= (1 << 0);
				if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= (1 << 0);
			}
		}
	}
	/// <summary>
	/// Always flags the API bit on a real change, whatever AutoMarkApiOnWrite says. It stamps the
	/// timestamp even when the value is unchanged, but only if a conflict resolver is present.
	/// </summary>
	private void NextServerRefId_SetFromApi(uint value, int id) {
				if (_nextServerRefId != value) {
					_nextServerRefId = value;
					_dirtyMask |= (1 << 0);
					_apiMask |= (1 << 0);
				}
		ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).NextServerRefIdLastChanged = ComponentWriteContext.Current.LastObservedTime;
	}
	
	[EditorBrowsable(EditorBrowsableState.Never)]
	public void NextServerRefIdNotifyChanged(int id) {
		ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).NextServerRefIdLastChanged = ComponentWriteContext.Current.LastObservedTime;
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public void ClearApiFlag() => _apiMask = 0;

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public void ClearApiFlag(int field) => _apiMask &= (byte)~(1 << field);

	[EditorBrowsable(EditorBrowsableState.Never)]
	public readonly bool ChangedFromApi => _apiMask != 0;

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public void MarkChangedFromApi() => _apiMask = _dirtyMask;

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public void MarkAllChangedFromApi() => _apiMask = 0x01;

	[EditorBrowsable(EditorBrowsableState.Never)]
	public static class Fields {
		/// <summary>
		/// Index 0 matches bit 0 of both masks. The plain setter goes through the property, so
		/// dirty tracking applies, while the API setter also records the timestamp.
		/// </summary>
		public static readonly Field<ServerRefIdsComponent, uint> NextServerRefId = new(
			0,
			static c => c.NextServerRefId,
			static (ref c, v) => c.NextServerRefId = v,
			static (ref c, v, id) => c.NextServerRefId_SetFromApi(v, id),
			static c => (c._apiMask & (1 << 0)) != 0
		);
	}
	public void Serialize(LiteNetLib.Utils.NetDataWriter writer) {
	writer.Put(_nextServerRefId);
	}
	
	public void Deserialize(LiteNetLib.Utils.NetDataReader reader) {
		uint v0 = default;
		v0 = reader.GetUInt();
		// Assigning through the property marks the field dirty when the received value differs
		// from the current one.
		NextServerRefId = v0;
	}

	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	public void DeserializeTracking(LiteNetLib.Utils.NetDataReader reader, int id) {
		// Ties win: with a stored timestamp of 120, an observed time of 100 skips the value and
		// 120 applies it. With no resolver the stored time counts as 0.
		if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).NextServerRefIdLastChanged ?? 0)) {
			uint v0 = default;
			v0 = reader.GetUInt();
			NextServerRefId = v0;
		ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).NextServerRefIdLastChanged = ComponentWriteContext.Current.LastObservedTime;
		} else {
			// The value is still consumed so the reader stays aligned with whatever follows in the
			// message.
			reader.GetUInt();
		}
	}

	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	public void WriteDelta(LiteNetLib.Utils.NetDataWriter writer) {
		// The mask byte goes first so the receiver knows which fields follow. A clean component
		// writes one byte, and a dirty one writes that byte plus a 4-byte uint.
		byte deltaFieldMask = _dirtyMask;
		writer.Put(deltaFieldMask);
		if ((_dirtyMask & (1 << 0)) != 0) {
			writer.Put(_nextServerRefId);
		}
	}

	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	public void ReadDelta(LiteNetLib.Utils.NetDataReader reader) {
		// Must mirror WriteDelta's layout exactly, or every later read in the stream shifts.
		byte fieldMask = reader.GetByte();
		if ((fieldMask & (1 << 0)) != 0) {
			uint v0 = default;
			v0 = reader.GetUInt();
			NextServerRefId = v0;
		}
	}

	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	public void ReadDeltaTracking(LiteNetLib.Utils.NetDataReader reader, int id) {
		byte fieldMask = reader.GetByte();
		if ((fieldMask & (1 << 0)) != 0) {
			// Same newer-or-equal rule as DeserializeTracking, applied only when the mask says the
			// field was sent.
			if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).NextServerRefIdLastChanged ?? 0)) {
				uint v0 = default;
				v0 = reader.GetUInt();
				NextServerRefId = v0;
			ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).NextServerRefIdLastChanged = ComponentWriteContext.Current.LastObservedTime;
			} else {
				reader.GetUInt();
			}
		}
	}
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public void ClearDirty() => _dirtyMask = 0;

	[EditorBrowsable(EditorBrowsableState.Never)]
	public bool IsDirty => _dirtyMask != 0;
	
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public void ClearDirty(int field) => _dirtyMask &= (byte)~(1 << field);

	/// <summary>
	/// Copies through the property, so the target becomes dirty only if the value actually differs.
	/// </summary>
	internal void Assign(in ServerRefIdsComponent value) {
			NextServerRefId = value.NextServerRefId;
	}


	[EditorBrowsable(EditorBrowsableState.Never)]
	public readonly string SaveName => "ServerRefIdsComponent";

	[EditorBrowsable(EditorBrowsableState.Never)]
	public readonly ushort SaveVersion => 1;

	[EditorBrowsable(EditorBrowsableState.Never)]
	public void WriteSave(BraviLor.Api.Saves.ISaveWriter writer, BraviLor.Api.Saves.ISaveWriteContext context) {
		writer.BeginObject();
			writer.Name("NextServerRefId"); writer.Write(_nextServerRefId);
		writer.EndObject();
	}

	[EditorBrowsable(EditorBrowsableState.Never)]
	public void ReadSave(BraviLor.Api.Saves.ISaveReader reader, BraviLor.Api.Saves.ISaveLoadContext context) {
		reader.BeginObject();
		// Sets the backing field directly, so loading a save marks nothing dirty or API-changed.
		// If TryName does not succeed, the current value is kept.
		if (reader.TryName("NextServerRefId")) _nextServerRefId = reader.ReadUInt();
		reader.EndObject();
	}
}
