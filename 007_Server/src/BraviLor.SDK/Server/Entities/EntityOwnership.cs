using BraviLor.Api.Idents;
using BraviLor.Api.Multiplayer.ECS.Components;
using BraviLor.SDK.Entities;

namespace BraviLor.SDK.Server.Entities
{
	/// <summary>
	/// Who may speak for an entity. This is read from the logical owner recorded in the entity's
	/// metadata, not from a separate record kept beside it.
	/// </summary>
	internal static class EntityOwnership
	{
		/// <summary>
		/// The logical owner. Returns false for a dead entity or for one that carries no metadata.
		/// </summary>
		internal static bool TryGetOwner(this EntityHandle entity, out PlayerId owner)
		{
			if (entity.IsAlive() && entity.TryGetComponent<MetadataComponent>(out var metadata))
			{
				owner = metadata.Owner;
				return true;
			}

			owner = default;
			return false;
		}
	}
}
