/*
 * Each update, once a valid native binding is stored, publishes the local player's level and then
 * pushes whether scaling is active, working from a query over main characters with a level and a
 * query over the session's scaling component.
 */
using System;
using Friflo.Engine.ECS;
using Friflo.Engine.ECS.Systems;
using BraviLor.Api.Attributes;
using BraviLor.Api.ECS.Worlds;
using BraviLor.Api.Multiplayer.ECS.Components;
using BraviLor.Relay.Client.State;
using BraviLor.Relay.Common.Oblivion.ECS.Components;
using BraviLor.Relay.Common.Oblivion.ECS.Values;

namespace OblivionMpCSharpMod.ECS.Systems
{
	// Keeps the player's level and the session's scaling setting agreed between the game and the session.
	internal partial class SessionScalingSystem : BaseSystem
	{
		public SessionScalingSystem(ClientOwnershipManager clientOwnership, Store world) {
			_clientOwnership = clientOwnership;

			_characters = world.Query<MetadataComponent, MainCharacterComponent, LevelComponent>();
			_session = world.Query<ScalingComponent>();
		}

		public void BindNative(NativeBinding binding) {
			binding.EnsureValid();
			_binding = binding;
		}

		protected override void OnUpdateGroup() {
			// Nothing runs until BindNative has stored a valid binding.
			if (!_binding.IsValid) return;

			PublishLocalLevel();
			PushScalingActive();
		}

		/// <summary>
		/// Unset means no scaling and BlendedLevel means scaling; any other policy throws, so new
		/// policies must be added here.
		/// </summary>
		static bool IsScalingActive(ScalingPolicy policy) => policy switch {
			ScalingPolicy.Unset => false,
			ScalingPolicy.BlendedLevel => true,
			_ => throw new ArgumentOutOfRangeException(nameof(policy), policy, "Unhandled scaling policy."),
		};

		[DeriveNativeBinding]
		public partial struct NativeBinding
		{
		}
	}
}
