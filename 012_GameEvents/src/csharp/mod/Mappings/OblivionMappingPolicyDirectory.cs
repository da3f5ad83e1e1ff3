/*
 * Resolves a native character pointer to its mapped ECS entity and forwards data and event policy
 * lookups to the wrapped policy directory. A pointer counts as mapped only when its entity's
 * metadata archetype is the main-character archetype and that entity's pawn equals the same
 * pointer. Both IsCharacterMapped overloads rely on IsMainCharacterMapped, so other archetypes are
 * reported as unmapped.
 */
using Friflo.Engine.ECS;
using OblivionMpCSharpMod.ECS.Entities;
using OblivionMpCSharpMod.ECS.Registry;
using BraviLor.Api.Idents;
using BraviLor.Api.Mapping;
using BraviLor.Api.Mapping.Policies.Data;
using BraviLor.Api.Mapping.Policies.Event;
using BraviLor.Api.Mapping.Tags;
using BraviLor.Api.Multiplayer.ECS.Components;
using System.Diagnostics.CodeAnalysis;

namespace OblivionMpCSharpMod.Mappings;

internal class OblivionMappingPolicyDirectory(
    IMappingPolicyDirectory policyDir,
	IMappedEntityManager<nint> mappedEntity,
    ClientOblivionMpArchetypeRegistration oblivionArchetype
)
{
	public bool IsCharacterMapped(
		nint? character,
		[NotNullWhen(true)] out Entity? entity
	)
	{
		// A null or zero pointer is rejected before any lookup, and the out values are set to
		// null.
		if (character is null or default(nint))
		{
			entity = null;

			return false;
		}

		if (IsMainCharacterMapped(character, out var e))
		{
			entity = e.Value.Entity;

			return true;
		}

		entity = null;

		return false;
	}
	
	public bool IsCharacterMapped(
		nint? character,
		[NotNullWhen(true)] out Entity? entity,
		[NotNullWhen(true)] out ArchetypeId? archetype
	)
	{
		if (character is null or default(nint))
		{
			entity = null;
			archetype = null;

			return false;
		}

		if (IsMainCharacterMapped(character, out var e))
		{
			entity = e.Value.Entity;
			// This is always the main-character archetype, because that is the only archetype
			// IsMainCharacterMapped accepts.
			archetype = oblivionArchetype.MainCharacterArchetype;

			return true;
		}

		entity = null;
		archetype = null;
		
		return false;
	}
	
	public bool IsMainCharacterMapped(
		nint? character,
		[NotNullWhen(true)] out MainCharacterEntity? mainEntity
	)
	{
		if (character is null or default(nint))
		{
			mainEntity = null;

			return false;
		}

		if (!mappedEntity.IsMapped(character.Value, out var entity))
		{
			mainEntity = null;

			return false;
		}

		var metadata = entity.Value.GetComponent<MetadataComponent>();

		// An entity mapped under another archetype is rejected, even though the pointer itself is
		// mapped.
		if (metadata.Archetype != oblivionArchetype.MainCharacterArchetype)
		{
			mainEntity = null;

			return false;
		}

		
		mainEntity = new MainCharacterEntity(entity.Value);

		// The wrapper must be non-null and its Pawn must equal the queried pointer. A mapping
		// whose entity points at a different pawn is therefore reported as unmapped.
		if (mainEntity.Value.IsNull || mainEntity.Value.Pawn != character)
		{
			mainEntity = null;

			return false;	
		}

		return true;
	}

	/// <summary>
	/// These methods only forward to the wrapped directory; the single-type forms fix the context
	/// to Entity.
	/// </summary>
	public IMappingDataPolicy<Entity> ForData<TComponent>() where TComponent : struct, IMappingContext<Entity> => policyDir.ForData<TComponent>();
	public IMappingDataPolicy<TContext> ForData<TComponent, TContext>() where TComponent : struct, IMappingContext<TContext>
		=> policyDir.ForData<TComponent, TContext>();

	public IMappingEventPolicy<Entity> ForEvent<TEvent>() where TEvent : struct, IEquatable<TEvent>, IMappingContext<Entity>
		=> policyDir.ForEvent<TEvent>();
    public IMappingEventPolicy<TContext> ForEvent<TEvent, TContext>() where TEvent : struct, IEquatable<TEvent>, IMappingContext<TContext> where TContext : struct
        => policyDir.ForEvent<TEvent, TContext>();
}
