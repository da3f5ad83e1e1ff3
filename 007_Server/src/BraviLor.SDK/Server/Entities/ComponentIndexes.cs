/*
 * Keeps one dictionary per indexed component type, mapping each key to the entity that last
 * claimed it. Remember, Forget and TryFind all go through GetTable, which creates a component
 * type's table on first use.
 */
using System.Collections.Generic;
using Friflo.Engine.ECS;
using BraviLor.Api.Idents;
using BraviLor.SDK.Archetypes;

namespace BraviLor.SDK.Server.Entities
{
	/// <summary>
	/// Host-side mirror of the component indexes, with one dictionary per indexed component type.
	/// Removing an entry here never touches Friflo's own index.
	///
	/// Not thread safe.
	/// </summary>
	internal sealed class ComponentIndexes
	{
		private readonly Dictionary<System.Type, object> _tables = new Dictionary<System.Type, object>();

		internal void Remember<TComponent, TKey>(TKey key, RawEntity entity)
			where TComponent : struct, IIndexedComponent<TKey>
		{
			// A later entity with the same key overwrites the earlier mapping rather than failing.
			GetTable<TComponent, TKey>()[key] = entity;
		}

		internal void Forget<TComponent, TKey>(TKey key, RawEntity entity)
			where TComponent : struct, IIndexedComponent<TKey>
		{
			var table = GetTable<TComponent, TKey>();
			// The key is removed only if it still maps to this entity. For example, Remember(5,
			// A), Remember(5, B), Forget(5, A) leaves 5 mapped to B.
			if (table.TryGetValue(key, out var current) && current == entity)
			{
				table.Remove(key);
			}
		}

		internal bool TryFind<TComponent, TKey>(TKey key, out RawEntity entity)
			where TComponent : struct, IIndexedComponent<TKey>
		{
			return GetTable<TComponent, TKey>().TryGetValue(key, out entity);
		}

		private Dictionary<TKey, RawEntity> GetTable<TComponent, TKey>()
			where TComponent : struct, IIndexedComponent<TKey>
		{
			if (_tables.TryGetValue(typeof(TComponent), out var existing)) { return (Dictionary<TKey, RawEntity>)existing; }

			// A lookup on a type with no table yet also creates an empty one here, so TryFind
			// simply returns false.
			var fresh = new Dictionary<TKey, RawEntity>();
			_tables[typeof(TComponent)] = fresh;
			return fresh;
		}
	}
}
