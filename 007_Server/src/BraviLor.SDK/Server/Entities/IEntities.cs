using BraviLor.Api.Idents;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Entities;

namespace BraviLor.SDK.Server.Entities
{
	/// <summary>The server's entities: queries, creation with an owner, deletion.</summary>
	public interface IEntities : IEntitiesBase
	{
		EntityQuery<T> Query<T>() where T : struct, IArchetypeQueryable;

		EntityQuery<T1, T2> Query<T1, T2>()
			where T1 : struct, IArchetypeQueryable
			where T2 : struct, IArchetypeMixin;

		EntityQuery<T1, T2, T3> Query<T1, T2, T3>()
			where T1 : struct, IArchetypeQueryable
			where T2 : struct, IArchetypeMixin
			where T3 : struct, IArchetypeMixin;

		/// <summary>Create an entity in a scope, owned by a player when one is given.</summary>
		T Create<T>(Scope entityScope, PlayerId? owner = null) where T : struct, IArchetype;

		/// <summary>Delete the entity behind a view and clear the view; false when it was not alive.</summary>
		bool Delete<T>(ref T shape) where T : struct, IArchetypeQueryable;
	}
}
