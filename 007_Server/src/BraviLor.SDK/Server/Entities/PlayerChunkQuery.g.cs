using System.ComponentModel;
using BraviLor.SDK.Archetypes.Core;

namespace BraviLor.SDK.Server.Entities
{
	[EditorBrowsable(EditorBrowsableState.Never)]
	public static class PlayerChunkQuery
	{
		public static ChunkQuery<PlayerView>.Enumerator GetEnumerator(this EntityQuery<Player> query)
			=> query.Chunks<PlayerView>();
	}
}
