namespace BraviLor.SDK.Archetypes;

/// <summary>An archetype that other entities live in (world, area, cell, player).</summary>
public interface IScope
{
}
