using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Entities;

namespace BraviLor.SDK.Server.Entities
{
	/// <summary>The <c>ref</c> forms of the lookups some callers use, beside the <c>out</c> instance methods.</summary>
	public static class EntitiesRefExtensions
	{
		public static bool TryLookup<T, TKey>(this IEntitiesBase entities, TKey key, ref T shape)
			where T : struct, IArchetypeQueryable, IIndexed<TKey> =>
			entities.TryLookup(key, out shape);

		public static bool TryGetScope<TScope>(this IEntitiesBase entities, ref EntityHandle handle, ref TScope scope)
			where TScope : struct, IArchetypeQueryable, IScope =>
			entities.TryGetScope(in handle, out scope);
	}
}
