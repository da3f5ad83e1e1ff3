using System.ComponentModel;
using System.Numerics;
using System.Runtime.CompilerServices;
using System.Text.Json;
using LiteNetLib.Utils;
using Microsoft.Extensions.DependencyInjection;
using BraviLor.Api.Idents;
using BraviLor.Api.Multiplayer.ECS.Components;
using BraviLor.Api.Multiplayer.ECS.Tags;
using BraviLor.Native.Container;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Entities;
using OblivionMP.SDK.Common.Archetypes.Mixins;
using BraviLor.Api.Multiplayer;
using BraviLor.Relay.Common.Oblivion.ECS.Components;

namespace OblivionMP.SDK.Common.Archetypes;

/// <summary>
/// Zero-allocation accessors for MainCharacter. One <see cref="ComponentSet"/> per relevant mixin.
/// Auto-generated; do not edit.
/// </summary>

[EditorBrowsable(EditorBrowsableState.Never)]
public static class MainCharacterAccessors
{
	public static bool Has(in BraviLor.SDK.Entities.EntityHandle handle) => handle.HasComponent<global::BraviLor.Relay.Common.Oblivion.ECS.Components.MainCharacterComponent>();

	/// <summary>Zero-copy read; returns a default value when the component is absent.</summary>
	public static BraviLor.Api.Idents.PlayerId GetPlayerId(in BraviLor.SDK.Entities.EntityHandle handle) => handle.GetComponent<global::BraviLor.Relay.Common.Oblivion.ECS.Components.MainCharacterComponent>().PlayerId;
	/// <summary>Applies <paramref name="value"/> and broadcasts it.</summary>
	public static void SetPlayerId(in BraviLor.SDK.Entities.EntityHandle handle, BraviLor.Api.Idents.PlayerId value)
	{
		var c = handle.GetComponent<global::BraviLor.Relay.Common.Oblivion.ECS.Components.MainCharacterComponent>(); if (!handle.Write(ref c, global::BraviLor.Relay.Common.Oblivion.ECS.Components.MainCharacterComponent.Fields.PlayerId, value, global::BraviLor.SDK.Entities.WriteKind.Mirror)) return; handle.ReplaceIndexed<global::BraviLor.Relay.Common.Oblivion.ECS.Components.MainCharacterComponent, BraviLor.Api.Idents.PlayerId>(ref c);
	}
	/// <summary>Zero-copy try-read of the component value; returns false when the component is absent.</summary>
	public static bool TryGetPlayerId(in BraviLor.SDK.Entities.EntityHandle handle, out BraviLor.Api.Idents.PlayerId value)
	{
		if (handle.TryGetComponent<global::BraviLor.Relay.Common.Oblivion.ECS.Components.MainCharacterComponent>(out var c)) { value = c.PlayerId; return true; }
		value = default; return false;
	}

	public static global::BraviLor.SDK.Archetypes.ComponentSet Components { get; } = global::BraviLor.SDK.Archetypes.ComponentSet.Archetype(isSealed: true, BraviLor.SDK.Archetypes.ComponentSet.Of<global::BraviLor.Relay.Common.Oblivion.ECS.Components.MainCharacterComponent>(), global::OblivionMP.SDK.Common.Archetypes.CharacterAccessors.Components, global::OblivionMP.SDK.Common.Archetypes.Mixins.AppearanceAccessors.Components, global::OblivionMP.SDK.Common.Archetypes.Mixins.CharacterIdentityAccessors.Components, global::OblivionMP.SDK.Common.Archetypes.Mixins.PlayerActivityAccessors.Components, global::OblivionMP.SDK.Common.Archetypes.Mixins.EffectsAttributesAccessors.Components, global::OblivionMP.SDK.Common.Archetypes.Mixins.SkillAttributesAccessors.Components, global::OblivionMP.SDK.Common.Archetypes.Mixins.SocialAttributesAccessors.Components, global::OblivionMP.SDK.Common.Archetypes.Mixins.QuiverAccessors.Components);
}

[EditorBrowsable(EditorBrowsableState.Never)]
internal static class MainCharacterDeclared
{
#if WRITE_SDK
	[System.Runtime.CompilerServices.ModuleInitializer]
	public static void Register() => BraviLor.SDK.Archetypes.ArchetypeRegistry.Declare(typeof(global::OblivionMP.SDK.Common.Archetypes.MainCharacter));
#endif
}

[EditorBrowsable(EditorBrowsableState.Never)]
internal static class MainCharacterIndex
{
#if WRITE_SDK
	[System.Runtime.CompilerServices.ModuleInitializer]
	public static void Register() => BraviLor.SDK.Archetypes.IndexRegistry.Register<global::OblivionMP.SDK.Common.Archetypes.MainCharacter, BraviLor.Api.Idents.PlayerId, global::BraviLor.Relay.Common.Oblivion.ECS.Components.MainCharacterComponent>();
#endif
}
