/*
 * Implements the entity interface over ServerEntityApi. Every create overload ends in the private
 * Create, which has the api make the entity with the archetype's registered components, then runs
 * CreateHandlerRegistry, then wraps the handle as T. Delete runs DeleteHandlerRegistry before the
 * api removes the entity, so handlers still reach its components. Queries and lookups are thin
 * wrappers over the api and the index and scope registries.
 */
using BraviLor.Api.Idents;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Archetypes.Core;
using BraviLor.SDK.Entities;
using Friflo.Engine.ECS;

namespace BraviLor.SDK.Server.Entities
{
	/// <summary>
	/// <see cref="IEntities"/> over the server's entity api. Creating and deleting run the archetypes' create and
	/// delete handlers.
	/// </summary>
	public sealed class ServerEntities : IEntities
	{
		private readonly ServerEntityApi _api;

		public ServerEntities(ServerEntityApi api) { _api = api; }

		/// <summary>The world entity; made on first use when the host has none.</summary>
		public World World
		{
			get
			{
				// Each read runs a new query and returns the first World found. The using block
				// disposes the enumerator even on the early return.
				using (var worlds = Query<World>().GetEnumerator())
				{
					if (worlds.MoveNext()) { return worlds.Current; }
				}

				return Create<World>();
			}
		}

		public EntityQuery<T> Query<T>() where T : struct, IArchetypeQueryable => new EntityQuery<T>(_api);

		public EntityQuery<T1, T2> Query<T1, T2>()
			where T1 : struct, IArchetypeQueryable
			where T2 : struct, IArchetypeMixin => new EntityQuery<T1, T2>(_api);

		public EntityQuery<T1, T2, T3> Query<T1, T2, T3>()
			where T1 : struct, IArchetypeQueryable
			where T2 : struct, IArchetypeMixin
			where T3 : struct, IArchetypeMixin => new EntityQuery<T1, T2, T3>(_api);

		public T Create<T>() where T : struct, IArchetype => Create<T>(null, null);

		public T Create<T>(Scope scope) where T : struct, IArchetype => Create<T>(scope.Handle.Raw, null);

		public T Create<T>(Scope entityScope, PlayerId? owner = null) where T : struct, IArchetype =>
			Create<T>(entityScope.Handle.Raw, owner);

		public bool Delete<T>(ref T shape) where T : struct, IArchetypeQueryable
		{
			var handle = shape.Handle;
			// The caller's view is cleared before the alive check, so it is default afterwards
			// even when false is returned.
			shape = default;
			if (!handle.IsAlive()) { return false; }

			DeleteHandlerRegistry.Run(handle);
			return _api.Delete(handle.Raw);
		}

		public bool TryLookup<T, TKey>(TKey key, out T shape) where T : struct, IArchetypeQueryable, IIndexed<TKey>
		{
			// An index hit must still pass TryAs before shape is filled; otherwise shape is left
			// default and false is returned.
			if (IndexRegistry.TryFind<T, TKey>(_api, key, out var entity) && new EntityHandle(entity, _api).TryAs(out shape))
			{
				return true;
			}

			shape = default;
			return false;
		}

		public bool TryGetScope<TShape, TScope>(in TShape shape, out TScope scope)
			where TShape : struct, IEntityShape, allows ref struct
			where TScope : struct, IArchetypeQueryable, IScope =>
			ScopeLookup.TryFind(_api, shape.Handle, out scope);

		public bool TryGetScope<TScope>(in EntityHandle handle, out TScope scope)
			where TScope : struct, IArchetypeQueryable, IScope =>
			ScopeLookup.TryFind(_api, handle, out scope);

		private T Create<T>(RawEntity? scope, PlayerId? owner) where T : struct, IArchetype
		{
			var handle = new EntityHandle(_api.Create(ArchetypeRegistry.ComponentsOf<T>(), scope, owner), _api);
			CreateHandlerRegistry.Run(handle);
			return new T { Handle = handle };
		}
	}
}
