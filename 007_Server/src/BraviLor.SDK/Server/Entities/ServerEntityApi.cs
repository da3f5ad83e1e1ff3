/*
 * Wraps entity queries over an archetype, optionally combined with one or two mixins, for server
 * code working through ServerEntityApi. Each query struct holds only the api and offers chunk
 * enumeration, an enumerator over the matching entities and a scoped form through InScope. An
 * identity enumerator takes a buffer of matching entities from CollectMatching and then calls
 * EnterQuery. Its Dispose returns the buffer and then calls LeaveQuery, so every enumeration that
 * is started must be disposed to keep that pairing balanced. A null api gives an enumerator that
 * yields nothing and does nothing on Dispose.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Friflo.Engine.ECS;
using BraviLor.Api.Idents;
using BraviLor.Api.Multiplayer.ECS.Components;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Archetypes.Core;
using BraviLor.SDK.Chunks;
using BraviLor.SDK.Entities;

namespace BraviLor.SDK.Server.Entities
{
	public readonly ref struct EntityQuery<T>
		where T : struct, IArchetypeQueryable
	{
		private readonly ServerEntityApi _api;

		/// <summary>
		/// Read from a default T on each access, so the set is whatever T reports at that moment
		/// rather than a cached copy.
		/// </summary>
		private static ComponentSet Components => default(T).Components;

		internal EntityQuery(ServerEntityApi api) { _api = api; }

		/// <summary>The plural form for this query, letting <see cref="ChunkView{TView,T}"/> be satisfied by <see cref="T"/>.</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public ChunkQuery<TView>.Enumerator Chunks<TView>()
			where TView : IArchetypeChunkView<TView>, allows ref struct
			=> new ChunkQuery<TView>(_api).GetEnumerator();

		[EditorBrowsable(EditorBrowsableState.Never)]
		public IdentityEnumerator Identities() => new IdentityEnumerator(_api, Components);

		public ScopedQuery<T> InScope(Scope scope) => new ScopedQuery<T>(_api, scope);

		/// <summary>Enumerates every entity matched, regardless of scope.</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public struct IdentityEnumerator : IDisposable
		{
			private readonly ServerEntityApi _api;
			private readonly EntityBuffer _buffer;
			private int _index;

			internal IdentityEnumerator(ServerEntityApi api, ComponentSet components)
			{
				// With no api there is nothing to query or enter, so the buffer stays null.
				// MoveNext then reports false and Dispose skips LeaveQuery.
				if (api == null)
				{
					_api = null;
					_buffer = null;
					_index = -1;
					return;
				}

				// The matching entities are gathered into a buffer before the query is entered, so
				// iteration walks this buffer rather than the live world.
				_buffer = api.CollectMatching(components);
				api.EnterQuery();
				_api = api;
				_index = -1;
			}

			public readonly T Current
			{
				get
				{
					// Valid only after MoveNext has returned true. It pairs the buffered entity at
					// the current index with the api to build a handle of type T.
					return new T { Handle = new EntityHandle(_buffer[_index], _api) };
				}
			}

			/// <summary>
			/// The index starts at -1, so the first call moves it to 0. With three buffered
			/// entities, calls return true for indices 0, 1 and 2, and the fourth call returns
			/// false.
			/// </summary>
			public bool MoveNext() => _buffer != null && ++_index < _buffer.Count;

			public readonly void Dispose()
			{
				// A null buffer means the api was null and EnterQuery never ran, so there is no
				// LeaveQuery to balance.
				if (_buffer == null) { return; }
				_buffer.Return();
				_api.LeaveQuery();
			}
		}
	}

	public readonly ref struct EntityQuery<T1, T2>
		where T1 : struct, IArchetypeQueryable
		where T2 : struct, IArchetypeMixin
	{
		private readonly ServerEntityApi _api;
		/// <summary>
		/// Built once per closed generic type from both type arguments, unlike the single-type
		/// query, which asks T for its set.
		/// </summary>
		private static readonly ComponentSet Components = ComponentSet.Of(typeof(T1), typeof(T2));

		internal EntityQuery(ServerEntityApi api) { _api = api; }

		/// <summary>The plural form for this query, letting <see cref="ChunkView{TView,T}"/> be satisfied by <see cref="T1"/>.</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public ChunkQuery<TView>.Enumerator Chunks<TView>()
			where TView : IArchetypeChunkView<TView>, allows ref struct
			=> new ChunkQuery<TView>(_api).GetEnumerator();

		[EditorBrowsable(EditorBrowsableState.Never)]
		public IdentityEnumerator Identities() => new IdentityEnumerator(_api, Components);

		public ScopedQuery<T1, T2> InScope(Scope scope) => new ScopedQuery<T1, T2>(_api, scope);

		/// <summary>Enumerates every entity matched, regardless of scope.</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public struct IdentityEnumerator : IDisposable
		{
			private readonly ServerEntityApi _api;
			private readonly EntityBuffer _buffer;
			private int _index;

			internal IdentityEnumerator(ServerEntityApi api, ComponentSet components)
			{
				if (api == null)
				{
					_api = null;
					_buffer = null;
					_index = -1;
					return;
				}

				_buffer = api.CollectMatching(components);
				api.EnterQuery();
				_api = api;
				_index = -1;
			}

			public bool MoveNext() => _buffer != null && ++_index < _buffer.Count;

			public readonly void Dispose()
			{
				if (_buffer == null) { return; }
				_buffer.Return();
				_api.LeaveQuery();
			}
		}
	}

	public readonly ref struct EntityQuery<T1, T2, T3>
		where T1 : struct, IArchetypeQueryable
		where T2 : struct, IArchetypeMixin
		where T3 : struct, IArchetypeMixin
	{
		private readonly ServerEntityApi _api;
		/// <summary>
		/// Likewise built once per closed generic type, here from all three type arguments.
		/// </summary>
		private static readonly ComponentSet Components = ComponentSet.Of(typeof(T1), typeof(T2), typeof(T3));

		internal EntityQuery(ServerEntityApi api) { _api = api; }

		/// <summary>The plural form for this query, letting <see cref="ChunkView{TView,T}"/> be satisfied by <see cref="T1"/>.</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public ChunkQuery<TView>.Enumerator Chunks<TView>()
			where TView : IArchetypeChunkView<TView>, allows ref struct
			=> new ChunkQuery<TView>(_api).GetEnumerator();

		[EditorBrowsable(EditorBrowsableState.Never)]
		public IdentityEnumerator Identities() => new IdentityEnumerator(_api, Components);

		public ScopedQuery<T1, T2, T3> InScope(Scope scope) => new ScopedQuery<T1, T2, T3>(_api, scope);

		/// <summary>Enumerates every entity matched, regardless of scope.</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public struct IdentityEnumerator : IDisposable
		{
			private readonly ServerEntityApi _api;
			private readonly EntityBuffer _buffer;
			private int _index;

			internal IdentityEnumerator(ServerEntityApi api, ComponentSet components)
			{
				if (api == null)
				{
					_api = null;
					_buffer = null;
					_index = -1;
					return;
				}

				_buffer = api.CollectMatching(components);
				api.EnterQuery();
				_api = api;
				_index = -1;
			}

			public bool MoveNext() => _buffer != null && ++_index < _buffer.Count;

			public readonly void Dispose()
			{
				if (_buffer == null) { return; }
				_buffer.Return();
				_api.LeaveQuery();
			}
		}
	}
}
