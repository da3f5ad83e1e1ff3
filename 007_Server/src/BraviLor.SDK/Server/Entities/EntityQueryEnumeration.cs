using BraviLor.SDK.Archetypes;

namespace BraviLor.SDK.Server.Entities
{
	/// <summary>Lets <c>foreach</c> walk an entity query's entities.</summary>
	public static class EntityQueryEnumeration
	{
		public static EntityQuery<T>.IdentityEnumerator GetEnumerator<T>(this EntityQuery<T> query)
			where T : struct, IArchetypeQueryable => query.Identities();
	}
}
