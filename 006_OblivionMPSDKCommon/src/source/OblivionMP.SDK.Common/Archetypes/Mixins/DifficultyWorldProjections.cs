/*
 * Puts the two difficulty tiers on World in two forms: get/set extension properties and standalone
 * SetDamageDealt/SetDamageTaken methods. Each member rebuilds an EntityHandle from the World and
 * forwards to DifficultyAccessors, so writes go through handle.Write.
 */
using System.ComponentModel;
using BraviLor.SDK.Archetypes.Core;
using BraviLor.SDK.Entities;
using BraviLor.Relay.Common.Oblivion.ECS.Values;

namespace OblivionMP.SDK.Common.Archetypes.Mixins;

[EditorBrowsable(EditorBrowsableState.Never)]
public static class DifficultyOnWorld
{
	extension(in World shape)
	{
		public DifficultyTier DamageDealt
		{
			get
			{
				var _e = EntityHandle.Of(in shape);
				return DifficultyAccessors.GetDamageDealt(in _e);
			}
			set
			{
				var _e = EntityHandle.Of(in shape);
				DifficultyAccessors.SetDamageDealt(in _e, value);
			}
		}

		public DifficultyTier DamageTaken
		{
			get
			{
				var _e = EntityHandle.Of(in shape);
				return DifficultyAccessors.GetDamageTaken(in _e);
			}
			set
			{
				var _e = EntityHandle.Of(in shape);
				DifficultyAccessors.SetDamageTaken(in _e, value);
			}
		}
	}

	/// <summary>
	/// Performs the same write as the DamageDealt property setter, offered as a method call.
	/// </summary>
	public static void SetDamageDealt(this in World shape, DifficultyTier value)
	{
		var _e = EntityHandle.Of(in shape);
		DifficultyAccessors.SetDamageDealt(in _e, value);
	}

	public static void SetDamageTaken(this in World shape, DifficultyTier value)
	{
		var _e = EntityHandle.Of(in shape);
		DifficultyAccessors.SetDamageTaken(in _e, value);
	}
}
