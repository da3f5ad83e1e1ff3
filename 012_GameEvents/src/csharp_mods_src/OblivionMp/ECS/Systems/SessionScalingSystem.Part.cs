using Friflo.Engine.ECS;
using BraviLor.Api.Multiplayer.ECS.Components;
using BraviLor.Relay.Client.State;
using BraviLor.Relay.Common.Oblivion.ECS.Components;
using OblivionMpCSharpMod.Interop.Systems;

namespace OblivionMpCSharpMod.ECS.Systems
{
	// The other half of SessionScalingSystem: its state, the game's table ([DeriveNativeBinding]'s part and what the
	// system asks of the game), and the two directions the level and the scaling setting travel.
	internal unsafe partial class SessionScalingSystem : INativeBindable<SessionScalingSystem.NativeBinding>
	{
		readonly ClientOwnershipManager _clientOwnership;
		readonly ArchetypeQuery<MetadataComponent, MainCharacterComponent, LevelComponent> _characters;
		readonly ArchetypeQuery<ScalingComponent> _session;
		NativeBinding _binding;

		public partial struct NativeBinding : INativeBinding
		{
			public nint Target;

			/// <summary>(target) → the level of the local player's character in the game, 0 while it has none.</summary>
			public delegate* unmanaged<nint, ushort> GetLocalPlayerLevel;

			/// <summary>(target, 1 while the session scales what the world spawns by the players' levels, else 0).</summary>
			public delegate* unmanaged<nint, byte, void> SetScalingActive;

			public readonly bool IsValid => Target != 0 && GetLocalPlayerLevel != null && SetScalingActive != null;

			public readonly void EnsureValid() {
				if (!IsValid) throw new InvalidOperationException("SessionScalingSystem.NativeBinding is incomplete.");
			}
		}

		// The game's level of the local player's character goes to the character's entity, where the session reads
		// the players' levels from.
		void PublishLocalLevel() {
			var level = _binding.GetLocalPlayerLevel(_binding.Target);
			if (level == 0) return;

			_characters.ForEachEntity((ref MetadataComponent metaComp, ref MainCharacterComponent _, ref LevelComponent levelComp, Entity _) => {
				if (!_clientOwnership.OwnsEntity(metaComp) || levelComp.Level == level) return;

				Logging.Logging.LogInformation($"Local main character {metaComp.NetId} is level {level} in the game (was {levelComp.Level})");
				levelComp.Level = level;
			});
		}

		// The game scales what it spawns while the session's policy says so; no session entity yet means no scaling.
		void PushScalingActive() {
			var active = false;
			_session.ForEachEntity((ref ScalingComponent scalingComp, Entity _) => active = IsScalingActive(scalingComp.Policy));

			_binding.SetScalingActive(_binding.Target, active ? (byte)1 : (byte)0);
		}
	}
}
