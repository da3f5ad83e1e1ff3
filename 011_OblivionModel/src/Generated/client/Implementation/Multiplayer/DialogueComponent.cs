/*
 * A networked ECS component that holds two native lists, dialogue topics and dialogue responses,
 * and tracks changes to each with two bitmasks: bit 0 (value 1) for topics and bit 1 (value 2) for
 * responses. Every mutator sets the field's bit in _dirtyMask, and may also set it in _apiMask.
 * Serialize and Deserialize move the full state. WriteDelta and ReadDelta move only the lists
 * named by a leading mask byte. The Tracking variants compare
 * ComponentWriteContext.Current.LastObservedTime with per-field timestamps in ChangeComponent,
 * held by the conflict resolver, to decide whether incoming data replaces local data. Incoming
 * items are decoded into thread-static scratch lists and then applied through SetTopics or
 * SetResponses.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Friflo.Engine.ECS;
using LiteNetLib.Utils;
using BraviLor.Api.ECS.Components;
using BraviLor.Api.Mapping.Data;
using BraviLor.Api.Mapping.Tags;
using BraviLor.Api.Multiplayer;
using BraviLor.Api.Multiplayer.ConflictResolution;
using BraviLor.Api.Multiplayer.ECS.Components;
using BraviLor.Api.Multiplayer.Generators;
using BraviLor.Relay.Common.Oblivion.ECS.Values;
using BraviLor.Api.Serialization;
using BraviLor.Api.Attributes;
using BraviLor.Api;
using BraviLor.Native.Container;
using BraviLor.Native.Logging;
using BraviLor.Native.LowLevel;

namespace BraviLor.Relay.Common.Oblivion.ECS.Components
{
	/// <summary>
	/// Component with two list fields whose field index, bit position and wire order all match:
	/// topics first, responses second.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	[DeriveINetworkedComponent((SerializableMode)13, false)]
	[NativeComponent(false, false)]
	public struct DialogueComponent : IServerAuthoritative, IMappingContext<Entity>, INativeInit, INetworkedComponent, IReadyComponent, IComponent, INetSerializable, IDisposable
	{
		/// <summary>
		/// Pending-send bits: bit 0 for topics and bit 1 for responses. Every mutator sets them,
		/// WriteDelta reads them, and ClearDirty resets them.
		/// </summary>
		private byte _dirtyMask;
		/// <summary>
		/// Same bit layout as _dirtyMask, but it records changes attributed to the API. The
		/// *_SetFromApi methods always set it; the other mutators set it only when
		/// AutoMarkApiOnWrite is on.
		/// </summary>
		private byte _apiMask;
		private NativeList<DialogueTopic> _topics;
		private NativeList<DialogueResponse> _responses;
		/// <summary>
		/// Twelve per-thread scratch lists, one for each decode site. Each is created lazily with
		/// TryCreate and cleared before it is filled, so repeated decodes on one thread reuse the
		/// same lists instead of allocating new ones.
		/// </summary>
		[ThreadStatic]
		private static NativeList<DialogueTopic> _threadLocal0;
		[ThreadStatic]
		private static NativeList<DialogueResponse> _threadLocal1;
		[ThreadStatic]
		private static NativeList<DialogueTopic> _threadLocal2;
		[ThreadStatic]
		private static NativeList<DialogueTopic> _threadLocal3;
		[ThreadStatic]
		private static NativeList<DialogueResponse> _threadLocal4;
		[ThreadStatic]
		private static NativeList<DialogueResponse> _threadLocal5;
		[ThreadStatic]
		private static NativeList<DialogueTopic> _threadLocal6;
		[ThreadStatic]
		private static NativeList<DialogueResponse> _threadLocal7;
		[ThreadStatic]
		private static NativeList<DialogueTopic> _threadLocal8;
		[ThreadStatic]
		private static NativeList<DialogueTopic> _threadLocal9;
		[ThreadStatic]
		private static NativeList<DialogueResponse> _threadLocal10;
		[ThreadStatic]
		private static NativeList<DialogueResponse> _threadLocal11;
		/// <summary>
		/// Allocates both lists with initial capacities of 8 and 32. If Init was not called, the
		/// whole-list setters create a Persistent list on first use.
		/// </summary>
		public void Init(AllocatorKind allocatorKind)
		{
			this._topics = new NativeList<DialogueTopic>(8, allocatorKind, NativeLogLevel.OFF);
			this._responses = new NativeList<DialogueResponse>(32, allocatorKind, NativeLogLevel.OFF);
		}
		/// <summary>
		/// Names the nested type that stores the per-field last-changed timestamps the conflict
		/// resolver keeps for each entity.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public Type GetChangeComponent()
		{
			return typeof(DialogueComponent.ChangeComponent);
		}

		/// <summary>
		/// The public mutators below repeat this same bit logic inline instead of calling these
		/// helpers.
		/// </summary>
		private bool IsTopicsDirty() => (_dirtyMask & 1) != 0;
		private void SetTopicsDirty()
		{
			_dirtyMask |= 1;
			if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
				_apiMask |= 1;
		}

		public NativeList<DialogueTopic>.ReadOnly GetTopics()
		{
			return this._topics.AsReadOnly();
		}

		/// <summary>
		/// Does nothing when the list already exists and Equals reports no difference, so
		/// reapplying an equal list leaves both masks unchanged. Otherwise it makes sure the list
		/// exists, Assigns the value and sets bit 0.
		/// </summary>
		public void SetTopics(in NativeList<DialogueTopic> value)
		{
			if (!this._topics.IsCreated || !this._topics.Equals(value))
			{
				// TryCreate returns false on failure, and the failure is reported through
				// RDebug.InternalInvalidState.
				if (!this._topics.TryCreate(AllocatorKind.Persistent))
					RDebug.InternalInvalidState($"Failed to create {nameof(this._topics)} list");
				this._topics.Assign(value);
				_dirtyMask |= 1;
			if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
				_apiMask |= 1;
			}
		}

		public int TopicsCount => this._topics.Count;

		public DialogueTopic GetTopics(int index)
		{
			return this._topics[index];
		}

		/// <summary>
		/// Sets the masks only when TrySet returns true, so an index that TrySet rejects leaves the
		/// masks unchanged.
		/// </summary>
		public void SetTopics(int index, in DialogueTopic value)
		{
			if (this._topics.TrySet(index, value))
			{
				_dirtyMask |= 1;
			if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
				_apiMask |= 1;
			}
		}

		public bool ContainsTopics(in DialogueTopic value)
		{
			return this._topics.Contains(value);
		}

		/// <summary>
		/// Unlike the whole-list setter, this and the Insert, RemoveAt and Clear mutators set the
		/// bit without comparing, so clearing an already empty list still marks topics dirty.
		/// </summary>
		public void AddTopics(in DialogueTopic value)
		{
			this._topics.Add(value);
			_dirtyMask |= 1;
			if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
				_apiMask |= 1;
		}

		public void InsertTopics(int index, in DialogueTopic value)
		{
			this._topics.Insert(index, value);
			_dirtyMask |= 1;
			if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
				_apiMask |= 1;
		}

		/// <summary>
		/// Returns the element that RemoveAt gave back, after the dirty bit has been set.
		/// </summary>
		public DialogueTopic RemoveAtTopics(int index)
		{
			var removed = this._topics.RemoveAt(index);
			_dirtyMask |= 1;
			if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
				_apiMask |= 1;
			return removed;
		}

		public void ClearTopics()
		{
			this._topics.Clear();
			_dirtyMask |= 1;
			if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
				_apiMask |= 1;
		}

		/// <summary>
		/// Reached through Fields.Topics' fromApiSetter with an entity id. It sets the API bit
		/// whatever AutoMarkApiOnWrite says. It stamps TopicsLastChanged even when the value was
		/// equal, so older network data for this field is then rejected by the Tracking readers.
		/// </summary>
		private void Topics_SetFromApi(NativeList<DialogueTopic> value, int id)
		{
			if (!this._topics.IsCreated || !this._topics.Equals(value))
			{
				if (!this._topics.TryCreate(AllocatorKind.Persistent))
					RDebug.InternalInvalidState($"Failed to create {nameof(this._topics)} list");
				this._topics.Assign(value);
				_dirtyMask |= 1;
				_apiMask |= 1;
			}
			if (ComponentWriteContext.Current.ConflictResolver != null)
				ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).TopicsLastChanged = ComponentWriteContext.Current.LastObservedTime;
		}
		/// <summary>
		/// Stamps only the timestamp. It lets in-place edits such as AddTopics, which never touch
		/// the resolver, be protected from older incoming data.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void TopicsNotifyChanged(int id)
		{
			if (ComponentWriteContext.Current.ConflictResolver != null)
				ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).TopicsLastChanged = ComponentWriteContext.Current.LastObservedTime;
		}

		/// <summary>
		/// Responses use bit 1 (value 2) in both masks; the rest mirrors the topics members above.
		/// </summary>
		private bool IsResponsesDirty() => (_dirtyMask & 2) != 0;
		private void SetResponsesDirty()
		{
			_dirtyMask |= 2;
		if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
			_apiMask |= 2;
		}

		public NativeList<DialogueResponse>.ReadOnly GetResponses()
		{
			return this._responses.AsReadOnly();
		}

		/// <summary>
		/// Same compare, create, Assign and mark sequence as SetTopics, but on _responses and bit
		/// 1.
		/// </summary>
		public void SetResponses(in NativeList<DialogueResponse> value)
		{
			if (!this._responses.IsCreated || !this._responses.Equals(value))
			{
				if (!this._responses.TryCreate(AllocatorKind.Persistent))
					RDebug.InternalInvalidState($"Failed to create {nameof(this._responses)} list");
				this._responses.Assign(value);
				_dirtyMask |= 2;
			if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
				_apiMask |= 2;
			}
		}

		public int ResponsesCount => this._responses.Count;

		public DialogueResponse GetResponses(int index)
		{
			return this._responses[index];
		}

		/// <summary>
		/// Sets the masks only when TrySet returns true.
		/// </summary>
		public void SetResponses(int index, in DialogueResponse value)
		{
			if (this._responses.TrySet(index, value))
			{
				_dirtyMask |= 2;
			if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
				_apiMask |= 2;
			}
		}

		public bool ContainsResponses(in DialogueResponse value)
		{
			return this._responses.Contains(value);
		}

		public void AddResponses(in DialogueResponse value)
		{
			this._responses.Add(value);
			_dirtyMask |= 2;
			if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
				_apiMask |= 2;
		}

		public void InsertResponses(int index, in DialogueResponse value)
		{
			this._responses.Insert(index, value);
			_dirtyMask |= 2;
			if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
				_apiMask |= 2;
		}

		public DialogueResponse RemoveAtResponses(int index)
		{
			var removed = this._responses.RemoveAt(index);
			_dirtyMask |= 2;
			if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
				_apiMask |= 2;
			return removed;
		}

		public void ClearResponses()
		{
			this._responses.Clear();
			_dirtyMask |= 2;
			if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
				_apiMask |= 2;
		}

		/// <summary>
		/// Mirror of Topics_SetFromApi for responses, stamping ResponsesLastChanged.
		/// </summary>
		private void Responses_SetFromApi(NativeList<DialogueResponse> value, int id)
		{
			if (!this._responses.IsCreated || !this._responses.Equals(value))
			{
				if (!this._responses.TryCreate(AllocatorKind.Persistent))
					RDebug.InternalInvalidState($"Failed to create {nameof(this._responses)} list");
				this._responses.Assign(value);
				_dirtyMask |= 2;
				_apiMask |= 2;
			}
			if (ComponentWriteContext.Current.ConflictResolver != null)
				ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).ResponsesLastChanged = ComponentWriteContext.Current.LastObservedTime;
		}
		/// <summary>
		/// Timestamp-only counterpart for in-place response edits.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResponsesNotifyChanged(int id)
		{
			if (ComponentWriteContext.Current.ConflictResolver != null)
				ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).ResponsesLastChanged = ComponentWriteContext.Current.LastObservedTime;
		}
		/// <summary>
		/// Resets every API bit; the dirty bits are kept.
		/// </summary>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ClearApiFlag()
		{
			_apiMask = 0;
		}

		/// <summary>
		/// Clears one API bit by field index. For example, field 1 with _apiMask 0b11 gives 0b11
		/// &amp; ~0b10 = 0b01, so topics stay marked.
		/// </summary>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ClearApiFlag(int field)
		{
			_apiMask = (byte)(_apiMask & ~(1 << field));
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public readonly bool ChangedFromApi
		{
			[MethodImpl(MethodImplOptions.AggressiveInlining)]
			get => _apiMask != 0;
		}

		/// <summary>
		/// Copies the dirty bits, so every field that is pending send is also reported as an API
		/// change; any API bit not in _dirtyMask is dropped.
		/// </summary>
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
			// Sets both bits, one for each list field.
			_apiMask = 0b11; // all 2 fields
		}
		/// <summary>
		/// Wire layout: for topics and then responses, an int count followed by each item's own
		/// serialization. A list that was never created is written as count 0. Deserialize reads in
		/// exactly this order.
		/// </summary>
		public void Serialize(NetDataWriter writer)
		{
			{
				int count = _topics.IsCreated ? _topics.Count : 0;
				writer.Put(count);
				if (count > 0)
				{
					foreach (var item in _topics)
					{
						item.Serialize(writer);
					}
				}
			}
			{
				int count = _responses.IsCreated ? _responses.Count : 0;
				writer.Put(count);
				if (count > 0)
				{
					foreach (var item in _responses)
					{
						item.Serialize(writer);
					}
				}
			}
		}

		/// <summary>
		/// Reads the layout written by Serialize into scratch lists, then applies them through the
		/// setters, so dirty bits are set only for lists that differ. A count of 0 or less leaves
		/// the scratch list empty, which is still applied.
		/// </summary>
		public void Deserialize(NetDataReader reader)
		{
			_threadLocal0.TryCreate(AllocatorKind.Persistent);
			int topics_count = reader.GetInt();
			_threadLocal0.Clear();
			for (int i = 0; i < topics_count; i++)
			{
				DialogueTopic item;
				{
					item = new DialogueTopic();
					item.Deserialize(reader);
				}
				_threadLocal0.Add(item);
			}
			SetTopics(_threadLocal0);
			_threadLocal1.TryCreate(AllocatorKind.Persistent);
			int responses_count = reader.GetInt();
			_threadLocal1.Clear();
			for (int i = 0; i < responses_count; i++)
			{
				DialogueResponse item;
				{
					item = new DialogueResponse();
					item.Deserialize(reader);
				}
				_threadLocal1.Add(item);
			}
			SetResponses(_threadLocal1);
		}
		/// <summary>
		/// For each field it applies the incoming list only if LastObservedTime is at least the
		/// stored timestamp. For example, with the observed time at 100 and a local change stamped
		/// at 120, the list is read but discarded. Without a resolver the right side becomes 0, and
		/// since the values are unsigned, the list is always applied.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void DeserializeTracking(NetDataReader reader, int id)
		{
			if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).TopicsLastChanged ?? 0))
			{
				_threadLocal2.TryCreate(AllocatorKind.Persistent);
				int count = reader.GetInt();
				_threadLocal2.Clear();
				for (int i = 0; i < count; i++)
				{
					DialogueTopic item;
					{
						item = new DialogueTopic();
						item.Deserialize(reader);
					}
					_threadLocal2.Add(item);
				}
				SetTopics(_threadLocal2);
				// Records the time of the data just applied so that a later, older update for this
				// field is rejected.
				if (ComponentWriteContext.Current.ConflictResolver != null)
					ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).TopicsLastChanged = ComponentWriteContext.Current.LastObservedTime;
			}
			else
			{
				// skip the entire array

				_threadLocal3.TryCreate(AllocatorKind.Persistent);
				// The items must still be fully decoded here, because only then is the reader
				// positioned at the responses count that follows.
				int count = reader.GetInt();
				_threadLocal3.Clear();
				for (int i = 0; i < count; i++)
				{
					DialogueTopic item;
					{
						item = new DialogueTopic();
						item.Deserialize(reader);
					}
					_threadLocal3.Add(item);
				}
			}
			// Same stale check for responses, using ResponsesLastChanged.
			if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).ResponsesLastChanged ?? 0))
			{
				_threadLocal4.TryCreate(AllocatorKind.Persistent);
				int count = reader.GetInt();
				_threadLocal4.Clear();
				for (int i = 0; i < count; i++)
				{
					DialogueResponse item;
					{
						item = new DialogueResponse();
						item.Deserialize(reader);
					}
					_threadLocal4.Add(item);
				}
				SetResponses(_threadLocal4);
				if (ComponentWriteContext.Current.ConflictResolver != null)
					ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).ResponsesLastChanged = ComponentWriteContext.Current.LastObservedTime;
			}
			else
			{
				// skip the entire array

				_threadLocal5.TryCreate(AllocatorKind.Persistent);
				// Read and discarded for the same reason: it keeps the reader aligned with
				// whatever the caller reads next.
				int count = reader.GetInt();
				_threadLocal5.Clear();
				for (int i = 0; i < count; i++)
				{
					DialogueResponse item;
					{
						item = new DialogueResponse();
						item.Deserialize(reader);
					}
					_threadLocal5.Add(item);
				}
			}
		}

		/// <summary>
		/// Writes the dirty mask byte, then only the flagged lists in bit order. For example, a
		/// mask of 2 produces the byte 2 followed by only the responses count and items. The mask
		/// is not reset here; ClearDirty does that.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void WriteDelta(NetDataWriter writer)
		{
			var mask = _dirtyMask;

			writer.Put(mask);

			if ((_dirtyMask & 1) != 0)
			{
				int count = _topics.IsCreated ? _topics.Count : 0;
				writer.Put(count);
				if (count > 0)
				{
					foreach (var item in _topics)
					{
						item.Serialize(writer);
					}
				}
			}

			if ((_dirtyMask & 2) != 0)
			{
				int count = _responses.IsCreated ? _responses.Count : 0;
				writer.Put(count);
				if (count > 0)
				{
					foreach (var item in _responses)
					{
						item.Serialize(writer);
					}
				}
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ReadDelta(NetDataReader reader)
		{
			// The mask byte from WriteDelta decides which list blocks follow. Because the blocks
			// have no length prefix, the reader has to decode them in the same order.
			var mask = reader.GetByte();

			if ((mask & 1) != 0)
			{
				_threadLocal6.TryCreate(AllocatorKind.Persistent);
				int count = reader.GetInt();
				_threadLocal6.Clear();
				for (int i = 0; i < count; i++)
				{
					DialogueTopic item;
					{
						item = new DialogueTopic();
						item.Deserialize(reader);
					}
					_threadLocal6.Add(item);
				}
				// Applied through SetTopics, so an equal incoming list does not set any dirty bit.
				SetTopics(_threadLocal6);
			}

			if ((mask & 2) != 0)
			{
				_threadLocal7.TryCreate(AllocatorKind.Persistent);
				int count = reader.GetInt();
				_threadLocal7.Clear();
				for (int i = 0; i < count; i++)
				{
					DialogueResponse item;
					{
						item = new DialogueResponse();
						item.Deserialize(reader);
					}
					_threadLocal7.Add(item);
				}
				SetResponses(_threadLocal7);
			}
		}

		/// <summary>
		/// Delta reading combined with the per-field stale check used by DeserializeTracking. Lists
		/// whose bit is absent from the mask are neither read nor stamped.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ReadDeltaTracking(NetDataReader reader, int id)
		{
			var mask = reader.GetByte();

			if ((mask & 1) != 0)
			{
				if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).TopicsLastChanged ?? 0))
				{
					_threadLocal8.TryCreate(AllocatorKind.Persistent);
					int count = reader.GetInt();
					_threadLocal8.Clear();
					for (int i = 0; i < count; i++)
					{
						DialogueTopic item;
						{
							item = new DialogueTopic();
							item.Deserialize(reader);
						}
						_threadLocal8.Add(item);
					}
					SetTopics(_threadLocal8);
					if (ComponentWriteContext.Current.ConflictResolver != null)
						ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).TopicsLastChanged = ComponentWriteContext.Current.LastObservedTime;
				}
				else
				{
					// skip the entire array

					_threadLocal9.TryCreate(AllocatorKind.Persistent);
					// Decoded and dropped only to move the reader past this block.
					int count = reader.GetInt();
					_threadLocal9.Clear();
					for (int i = 0; i < count; i++)
					{
						DialogueTopic item;
						{
							item = new DialogueTopic();
							item.Deserialize(reader);
						}
						_threadLocal9.Add(item);
					}
				}
			}

			if ((mask & 2) != 0)
			{
				if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).ResponsesLastChanged ?? 0))
				{
					_threadLocal10.TryCreate(AllocatorKind.Persistent);
					int count = reader.GetInt();
					_threadLocal10.Clear();
					for (int i = 0; i < count; i++)
					{
						DialogueResponse item;
						{
							item = new DialogueResponse();
							item.Deserialize(reader);
						}
						_threadLocal10.Add(item);
					}
					SetResponses(_threadLocal10);
					if (ComponentWriteContext.Current.ConflictResolver != null)
						ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).ResponsesLastChanged = ComponentWriteContext.Current.LastObservedTime;
				}
				else
				{
					// skip the entire array

					_threadLocal11.TryCreate(AllocatorKind.Persistent);
					// Decoded and dropped so the reader ends after the responses block.
					int count = reader.GetInt();
					_threadLocal11.Clear();
					for (int i = 0; i < count; i++)
					{
						DialogueResponse item;
						{
							item = new DialogueResponse();
							item.Deserialize(reader);
						}
						_threadLocal11.Add(item);
					}
				}
			}
		}
		/// <summary>
		/// Resets all pending-send bits; the API bits are kept.
		/// </summary>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ClearDirty()
		{
			_dirtyMask = 0;
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool IsDirty
		{
			[MethodImpl(MethodImplOptions.AggressiveInlining)]
			get => _dirtyMask != 0;
		
		}

		/// <summary>
		/// Clears one dirty bit by field index. For example, field 0 with _dirtyMask 0b11 gives
		/// 0b10, leaving only responses pending.
		/// </summary>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ClearDirty(int field)
		{
			_dirtyMask = (byte)(_dirtyMask & ~(1 << field));
		}
		/// <summary>
		/// Field descriptors whose index matches the bit used by both masks. Their plain setter
		/// goes through SetTopics or SetResponses, which respect AutoMarkApiOnWrite, while
		/// fromApiSetter always marks the API bit and stamps the timestamp.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static class Fields
		{
			public static readonly Field<DialogueComponent, NativeList<DialogueTopic>> Topics = new Field<DialogueComponent, NativeList<DialogueTopic>>(
				index: 0,
				getter: static c => c._topics,
				setter: static (ref DialogueComponent c, NativeList<DialogueTopic> v) => c.SetTopics(v),
				fromApiSetter: static (ref DialogueComponent c, NativeList<DialogueTopic> v, int e) => c.Topics_SetFromApi(v, e),
				changedFromApi: static c => (c._apiMask & 0b1) != 0
			);
			public static readonly Field<DialogueComponent, NativeList<DialogueResponse>> Responses = new Field<DialogueComponent, NativeList<DialogueResponse>>(
				index: 1,
				getter: static c => c._responses,
				setter: static (ref DialogueComponent c, NativeList<DialogueResponse> v) => c.SetResponses(v),
				fromApiSetter: static (ref DialogueComponent c, NativeList<DialogueResponse> v, int e) => c.Responses_SetFromApi(v, e),
				changedFromApi: static c => (c._apiMask & 0b10) != 0
			);
		}

		/// <summary>
		/// Per-entity timestamps fetched from the conflict resolver by id. A timestamp of 0 lets
		/// any incoming observed time apply, because the comparison is &gt;= on unsigned values.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[ComponentKey("DialogueComponent.ChangeComponent")]
		public struct ChangeComponent : IComponent
		{
			public uint TopicsLastChanged;
			public uint ResponsesLastChanged;
		}

		/// <summary>
		/// Copies both lists from another component through the setters, so only fields that differ
		/// become dirty.
		/// </summary>
		internal void Assign(in DialogueComponent value)
		{
			SetTopics(value._topics);
			SetResponses(value._responses);
		}

		/// <summary>
		/// Disposes the two instance lists; the thread-static scratch lists are not touched here.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void Dispose()
		{
			this._topics.Dispose();
			this._responses.Dispose();
		}
	}
}
