using BraviLor.Api.Mapping;
using Friflo.Engine.ECS;

namespace OblivionMpCSharpMod.State;

/// <summary>The entity a pawn of this game is mapped to.</summary>
internal sealed class OblivionMpPawnState(IMappedEntityManager<nint> mappedEntities)
{
    public Entity? GetEntityByPawn(nint pawn) => mappedEntities.IsMapped(pawn, out var entity) ? entity : null;
}
