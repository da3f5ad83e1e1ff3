/*
 * Reads and writes the two DifficultyTier fields of an entity's DifficultyComponent. Getters read
 * the component directly. Setters send the new value through handle.Write with the field's id and
 * a default WriteKind, and skip the Mirrors check that the dialogue accessors apply.
 */
using System.ComponentModel;
using BraviLor.SDK.Entities;
using BraviLor.Relay.Common.Oblivion.ECS.Components;
using BraviLor.Relay.Common.Oblivion.ECS.Values;

namespace OblivionMP.SDK.Common.Archetypes.Mixins;

[EditorBrowsable(EditorBrowsableState.Never)]
public static class DifficultyAccessors
{
	public static bool Has(in EntityHandle handle) => handle.HasComponent<DifficultyComponent>();

	public static DifficultyTier GetDamageDealt(in EntityHandle handle) => handle.GetComponent<DifficultyComponent>().DamageDealt;

	public static void SetDamageDealt(in EntityHandle handle, DifficultyTier value) => handle.Write<DifficultyComponent, DifficultyTier>(DifficultyComponent.Fields.DamageDealt, value, default(WriteKind));

	public static DifficultyTier GetDamageTaken(in EntityHandle handle) => handle.GetComponent<DifficultyComponent>().DamageTaken;

	public static void SetDamageTaken(in EntityHandle handle, DifficultyTier value) => handle.Write<DifficultyComponent, DifficultyTier>(DifficultyComponent.Fields.DamageTaken, value, default(WriteKind));

	/// <summary>
	/// A set naming only DifficultyComponent, built the same way as DialogueAccessors.Components.
	/// </summary>
	public static BraviLor.SDK.Archetypes.ComponentSet Components { get; } = BraviLor.SDK.Archetypes.ComponentSet.Of<DifficultyComponent>();
}
