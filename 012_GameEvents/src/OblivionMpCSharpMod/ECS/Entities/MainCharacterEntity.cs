using BraviLor.Api.ECS.Components;
using BraviLor.Relay.Common.Oblivion.ECS.Components;
using Friflo.Engine.ECS;

namespace OblivionMpCSharpMod.ECS.Entities;

/// <summary>A player's main character entity, with the pawn of this game it is mapped to.</summary>
internal readonly struct MainCharacterEntity(Entity entity)
{
    public Entity Entity { get; } = entity;

    /// <summary>True when the entity is gone or is no main character.</summary>
    public bool IsNull => Entity.IsNull || !Entity.HasComponent<MainCharacterComponent>();

    /// <summary>The pawn of this game the character is mapped to, or 0.</summary>
    public nint Pawn => Entity.TryGetComponent(out MappingComponent<nint> mapping) ? mapping.GameObject : 0;

    public bool HasPawn => Pawn != 0;
}
