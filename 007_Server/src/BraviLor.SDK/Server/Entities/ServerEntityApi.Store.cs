/*
 * Implements server entity storage over the host's function tables. Creation adds each component
 * at its managed size, and reads and writes locate the host memory by entity and component id.
 * Indexed components keep a managed key-to-entity index beside the host data, with per-entity undo
 * actions that Delete runs. Queries call the host twice, once to count and once to fill, and
 * return buffers that callers hand back.
 */
using System.Runtime.CompilerServices;
using BraviLor.Api.Idents;
using BraviLor.Api.Mapping.Data;
using BraviLor.Api.Multiplayer.ECS.Components;
using BraviLor.Relay.Server.Sdk.Ecs;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Chunks;
using BraviLor.SDK.Entities;
using Friflo.Engine.ECS;

namespace BraviLor.SDK.Server.Entities
{
	/// <summary>
	/// The server's entity api: the native relay server owns the entities, reached through the host's pointer
	/// structs. Components are read and written in place in the host's memory.
	/// </summary>
	public sealed unsafe class ServerEntityApi : IEntityApi, IChunkSource
	{
		private readonly EcsApiPointers _ecs;
		private readonly ArchetypePointers _archetypes;
		private readonly ModComponentIds _componentIds;
		/// <summary>
		/// The managed index from indexed-component keys to entities. The host knows nothing of it,
		/// so ReplaceIndexed and Delete keep it in step.
		/// </summary>
		private readonly ComponentIndexes _indexes = new ComponentIndexes();
		/// <summary>
		/// For each entity, one action per indexed component type that removes that entity's
		/// current key from _indexes; Delete runs these and drops them.
		/// </summary>
		private readonly Dictionary<RawEntity, Dictionary<Type, Action>> _indexed = new Dictionary<RawEntity, Dictionary<Type, Action>>();
		private readonly int _worldThread;

		public ServerEntityApi(EcsApiPointers ecs, ArchetypePointers archetypes, ModComponentIds componentIds)
		{
			_ecs = ecs;
			_archetypes = archetypes;
			_componentIds = componentIds;
			_worldThread = Environment.CurrentManagedThreadId;
		}

		/// <summary>The world runs on the thread the host built its apis on.</summary>
		internal bool IsOnWorldThread => Environment.CurrentManagedThreadId == _worldThread;

		EntityHandle IChunkSource.Prototype => new EntityHandle(default, this);

		public int ComponentIdOf(Type type) => _componentIds.IdOf(type);

		ComponentRef IEntityApi.Locate(RawEntity rawEntity, int componentId) => new ComponentRef(LocateMemory(rawEntity, componentId));

		private void* LocateMemory(RawEntity rawEntity, int componentId)
		{
			// The host gives null when the entity lacks the component; that becomes an exception
			// here rather than a null pointer returned to the caller.
			var memory = _ecs.GetComponent(_ecs.Context, rawEntity.Id, componentId);
			if (memory == null)
			{
				throw new InvalidOperationException($"Entity {rawEntity.Id} has no component {componentId}.");
			}

			return memory;
		}

		public void ReplaceIndexed<TComponent, TKey>(RawEntity rawEntity, TComponent component)
			where TComponent : struct, IIndexedComponent<TKey>
		{
			// The old key must be read and forgotten before the stored value is overwritten,
			// because afterwards the memory holds the new key. A missing component throws in
			// LocateMemory before the index changes.
			ref var stored = ref Unsafe.AsRef<TComponent>(LocateMemory(rawEntity, ComponentIdOf(typeof(TComponent))));
			_indexes.Forget<TComponent, TKey>(stored.GetIndexedValue(), rawEntity);
			stored = component;
			var key = component.GetIndexedValue();
			_indexes.Remember<TComponent, TKey>(key, rawEntity);

			if (!_indexed.TryGetValue(rawEntity, out var forget))
			{
				_indexed[rawEntity] = forget = new Dictionary<Type, Action>();
			}

			// Only the latest key per component type is kept: replacing key 5 with key 9 leaves a
			// single action, which forgets 9.
			forget[typeof(TComponent)] = () => _indexes.Forget<TComponent, TKey>(key, rawEntity);
		}

		EntityBuffer IEntityApi.CollectInScope(RawEntity scope, ComponentSet components) => CollectInScope(scope, components);

		/// <summary>
		/// CollectInScope passes the scope's id and CollectMatching passes 0, the same id Create
		/// sends for an entity with no scope.
		/// </summary>
		internal EntityBuffer CollectInScope(RawEntity scope, ComponentSet components) => Collect(components, scope.Id);

		internal EntityBuffer CollectMatching(ComponentSet components) => Collect(components, 0);

		public bool TryGetScope(RawEntity entity, out RawEntity scope)
		{
			// An id of 0 from the host is reported as false, with scope still set to that raw
			// entity.
			scope = new RawEntity(_ecs.GetScope(_ecs.Context, entity.Id));
			return scope.Id != 0;
		}

		public bool TryFindByIndex<TComponent, TKey>(TKey key, out RawEntity entity)
			where TComponent : struct, IIndexedComponent<TKey> =>
			_indexes.TryFind<TComponent, TKey>(key, out entity) && IsAlive(entity);

		/// <summary>The server has no game memory; a live entity takes every write.</summary>
		public bool Allows(RawEntity rawEntity, Type component, WriteKind kind) => IsAlive(rawEntity);

		public bool Mirrors<TComponent, TValue>(RawEntity rawEntity, in TComponent component, Field<TComponent, TValue> field)
			where TComponent : struct, IComponent => IsAlive(rawEntity);

		/// <summary>Mirror writes as the api (flagged for replication); Override writes the value alone.</summary>
		public bool Write<TComponent, TValue>(
			RawEntity rawEntity,
			ref TComponent component,
			Field<TComponent, TValue> field,
			TValue value,
			WriteKind kind)
			where TComponent : struct, IComponent
		{
			// A dead entity is refused before the field is touched, so false means nothing was
			// written.
			if (!Allows(rawEntity, typeof(TComponent), kind))
			{
				return false;
			}

			if (kind == WriteKind.Mirror)
			{
				field.SetFromApi(ref component, value, rawEntity.Id);
			}
			else
			{
				field.Set(ref component, value);
			}

			return true;
		}

		/// <summary>The server has no game to apply to.</summary>
		public bool ShouldApplyToGame(RawEntity rawEntity, Type component) => false;

		public void Predict<TComponent, TValue>(RawEntity rawEntity, Field<TComponent, TValue> field, TValue value, string member)
			where TComponent : struct, INetworkedComponent =>
			throw new InvalidOperationException($"'{member}' cannot be predicted on the server; only a client predicts.");

		public bool IsAlive(RawEntity rawEntity) => rawEntity.Id != 0 && _ecs.IsAlive(_ecs.Context, rawEntity.Id) != 0;

		public bool HasComponents(RawEntity rawEntity, ComponentSet components)
		{
			foreach (var type in components.Types)
			{
				if (_ecs.GetComponent(_ecs.Context, rawEntity.Id, ComponentIdOf(type)) == null)
				{
					return false;
				}
			}

			return true;
		}

		public RawEntity Create(ComponentSet components, RawEntity? scope = null, PlayerId? owner = null)
		{
			var entity = new RawEntity(_archetypes.CreateEntity(_archetypes.Context, scope?.Id ?? 0));
			foreach (var type in components.Types)
			{
				// Each component is added at its managed size from RuntimeHelpers.SizeOf, so the
				// native slot is as large as the struct that is read and written in place.
				_ecs.AddComponent(_ecs.Context, entity.Id, ComponentIdOf(type), RuntimeHelpers.SizeOf(type.TypeHandle));
			}

			if (owner is { } logicalOwner)
			{
				// Owner is written straight into the memory that AddComponent returns. Without an
				// owner, no MetadataComponent is added.
				var metadata = _ecs.AddComponent(_ecs.Context, entity.Id, ComponentIdOf(typeof(MetadataComponent)), sizeof(MetadataComponent));
				((MetadataComponent*)metadata)->Owner = logicalOwner;
			}

			return entity;
		}

		public bool Delete(RawEntity rawEntity)
		{
			// Remove takes the undo actions out before running them, so each one runs once. The
			// index is cleared even when the host delete then fails.
			if (_indexed.Remove(rawEntity, out var forget))
			{
				foreach (var action in forget.Values)
				{
					action();
				}
			}

			return _archetypes.DeleteEntity(_archetypes.Context, rawEntity.Id) != 0;
		}

		/// <summary>Queries walk a snapshot of the matched ids, so the store needs no guard while they run.</summary>
		public void EnterQuery()
		{
		}

		public void LeaveQuery()
		{
		}

		ChunkBuffer IChunkSource.Collect(ComponentSet components)
		{
			var matched = Collect(components, 0);
			try
			{
				// Ids are copied out because the matched buffer is returned in the finally block.
				var entities = new RawEntity[matched.Count];
				var slots = new ChunkSlot[matched.Count * components.Types.Count];
				for (var i = 0; i < matched.Count; i++)
				{
					entities[i] = matched[i];
					for (var c = 0; c < components.Types.Count; c++)
					{
						// Slots are laid out entity by entity: with 3 components, entity 2's
						// component 1 sits at 2 * 3 + 1 = 7.
						slots[i * components.Types.Count + c] = new ChunkSlot(
							_ecs.GetComponent(_ecs.Context, matched[i].Id, ComponentIdOf(components.Types[c])));
					}
				}

				return new ChunkBuffer(entities, slots, components.Types.Count);
			}
			finally
			{
				matched.Return();
			}
		}

		private EntityBuffer Collect(ComponentSet components, int scope)
		{
			// At least one int is reserved, so an empty set still has a valid pointer.
			var ids = stackalloc int[Math.Max(components.Types.Count, 1)];
			for (var i = 0; i < components.Types.Count; i++)
			{
				ids[i] = ComponentIdOf(components.Types[i]);
			}

			var count = _ecs.Query(_ecs.Context, ids, components.Types.Count, scope, null, 0);
			var found = new int[count];
			fixed (int* result = found)
			{
				// The first call, with a null buffer, only counts; this one fills. The host may
				// report a different count now, and Math.Min keeps the span inside the array: 5
				// counted, then 7 reported, gives 5 ids.
				count = Math.Min(count, _ecs.Query(_ecs.Context, ids, components.Types.Count, scope, result, found.Length));
			}

			return new EntityBuffer(found.AsSpan(0, count));
		}
	}
}
