/*
 * Walks the chunks a source collects for a view's components, binding the view to each chunk's
 * slots and entities in turn. Building the enumerator enters a query on the source and Dispose
 * leaves it, so `foreach`, which disposes, keeps the two calls paired.
 */
using System;
using BraviLor.SDK.Chunks;

namespace BraviLor.SDK.Server.Entities
{
	/// <summary>Walks the chunks holding a view's components, yielding the view of each entity.</summary>
	public readonly ref struct ChunkQuery<TView>
		where TView : IArchetypeChunkView<TView>, allows ref struct
	{
		private readonly IChunkSource _source;

		internal ChunkQuery(IChunkSource source) { _source = source; }

		public Enumerator GetEnumerator() => new Enumerator(_source);

		public ref struct Enumerator : IDisposable
		{
			private readonly IChunkSource _source;
			private readonly ChunkBuffer _buffer;
			private int _chunk;

			internal Enumerator(IChunkSource source)
			{
				_buffer = source.Collect(TView.Components);
				source.EnterQuery();
				_source = source;
				// Starts before the first chunk: the first MoveNext moves to chunk 0.
				_chunk = -1;
			}

			public readonly TView Current => TView.Bind(_buffer.Slots(_chunk), _buffer.Entities(_chunk), _source.Prototype).At(0);

			/// <summary>
			/// A null buffer yields no chunks.
			/// </summary>
			public bool MoveNext() => _buffer != null && ++_chunk < _buffer.Count;

			public readonly void Dispose()
			{
				// A default enumerator has no source and never entered a query, so there is
				// nothing to leave.
				if (_source == null) { return; }
				_source.LeaveQuery();
			}
		}
	}
}
