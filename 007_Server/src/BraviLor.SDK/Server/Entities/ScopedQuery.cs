/*
 * Enumerates a scope's entities that match a component set, wrapping each one as a T view.
 * GetEnumerator asks the ServerEntityApi for an EntityBuffer of matching ids. The enumerator turns
 * each id into a T through its Handle initializer, and Dispose hands the buffer back; foreach
 * calls Dispose on its own. The two- and three-type forms build one set from all their types and
 * reuse the single-type enumerator.
 */
using System;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Entities;

namespace BraviLor.SDK.Server.Entities
{
	/// <summary>The entities of an archetype that live in a scope, directly or further down.</summary>
	public readonly ref struct ScopedQuery<T>
		where T : struct, IArchetypeQueryable
	{
		private readonly ServerEntityApi _api;
		private readonly Scope _scope;
		private readonly ComponentSet _components;

		/// <summary>
		/// default(T) is built only to read its Components.
		/// </summary>
		internal ScopedQuery(ServerEntityApi api, Scope scope) : this(api, scope, default(T).Components) { }

		internal ScopedQuery(ServerEntityApi api, Scope scope, ComponentSet components)
		{
			_api = api;
			_scope = scope;
			_components = components;
		}

		/// <summary>
		/// A default query has a null api, so no buffer is collected and MoveNext returns false at
		/// once.
		/// </summary>
		public Enumerator GetEnumerator() => new Enumerator(_api, _api?.CollectInScope(_scope.Handle.Raw, _components));

		public struct Enumerator : IDisposable
		{
			private readonly ServerEntityApi _api;
			private readonly EntityBuffer? _buffer;
			private int _index;

			internal Enumerator(ServerEntityApi api, EntityBuffer? buffer)
			{
				_api = api;
				_buffer = buffer;
				// Starts at -1 so the first MoveNext lands on index 0. Current is valid only after
				// MoveNext has returned true.
				_index = -1;
			}

			public readonly T Current => new T { Handle = new EntityHandle(_buffer![_index], _api) };

			public bool MoveNext() => _buffer != null && ++_index < _buffer.Count;

			public readonly void Dispose() => _buffer?.Return();
		}
	}

	/// <inheritdoc cref="ScopedQuery{T}"/>
	public readonly ref struct ScopedQuery<T1, T2>
		where T1 : struct, IArchetypeQueryable
		where T2 : struct, IArchetypeMixin
	{
		private readonly ScopedQuery<T1> _query;

		internal ScopedQuery(ServerEntityApi api, Scope scope)
		{
			_query = new ScopedQuery<T1>(api, scope, ComponentSet.Of(typeof(T1), typeof(T2)));
		}

		public ScopedQuery<T1>.Enumerator GetEnumerator() => _query.GetEnumerator();
	}

	/// <inheritdoc cref="ScopedQuery{T}"/>
	public readonly ref struct ScopedQuery<T1, T2, T3>
		where T1 : struct, IArchetypeQueryable
		where T2 : struct, IArchetypeMixin
		where T3 : struct, IArchetypeMixin
	{
		private readonly ScopedQuery<T1> _query;

		internal ScopedQuery(ServerEntityApi api, Scope scope)
		{
			_query = new ScopedQuery<T1>(api, scope, ComponentSet.Of(typeof(T1), typeof(T2), typeof(T3)));
		}

		public ScopedQuery<T1>.Enumerator GetEnumerator() => _query.GetEnumerator();
	}
}
