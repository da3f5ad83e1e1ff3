using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Entities;

namespace BraviLor.SDK.Server.Entities
{
	/// <summary>The views of an entity shape as another archetype or mixin, for shapes that do not declare them.</summary>
	public static class EntityShapeExtensions
	{
		/// <summary>
		/// Both defer to the shape's Handle, so the check concerns the entity and not the shape's
		/// own type.
		/// </summary>
		public static T As<T>(this IEntityShape shape) where T : struct, IArchetypeQueryable => shape.Handle.As<T>();

		public static bool TryAs<T>(this IEntityShape shape, out T archetype) where T : struct, IArchetypeQueryable =>
			shape.Handle.TryAs<T>(out archetype);
	}
}
