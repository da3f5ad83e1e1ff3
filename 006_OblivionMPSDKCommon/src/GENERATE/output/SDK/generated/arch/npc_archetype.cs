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

namespace OblivionMP.SDK.Common.Archetypes;

/// <summary>
/// Zero-allocation accessors for Npc. One <see cref="ComponentSet"/> per relevant mixin.
/// Auto-generated; do not edit.
/// </summary>

[EditorBrowsable(EditorBrowsableState.Never)]
public static class NpcAccessors
{
	public static global::BraviLor.SDK.Archetypes.ComponentSet Components { get; } = global::BraviLor.SDK.Archetypes.ComponentSet.Archetype(isSealed: true, global::OblivionMP.SDK.Common.Archetypes.CharacterAccessors.Components, global::OblivionMP.SDK.Common.Archetypes.Mixins.CellHandoffTargetAccessors.Components, global::OblivionMP.SDK.Common.Archetypes.Mixins.CombatTargetAccessors.Components, global::OblivionMP.SDK.Common.Archetypes.Mixins.DoorFollowAccessors.Components, global::OblivionMP.SDK.Common.Archetypes.Mixins.RiddenByAccessors.Components, global::OblivionMP.SDK.Common.Archetypes.Mixins.RefIdMixinAccessors.Components, global::OblivionMP.SDK.Common.Archetypes.Mixins.SpawnOriginAccessors.Components, global::OblivionMP.SDK.Common.Archetypes.Mixins.AiIntentAccessors.Components, global::OblivionMP.SDK.Common.Archetypes.Mixins.AiStateAccessors.Components, global::OblivionMP.SDK.Common.Archetypes.Mixins.PresenceAccessors.Components, global::OblivionMP.SDK.Common.Archetypes.Mixins.ScriptPolicyAccessors.Components);
}

[EditorBrowsable(EditorBrowsableState.Never)]
internal static class NpcTags
{
#if WRITE_SDK
	[System.Runtime.CompilerServices.ModuleInitializer]
	public static void Register() => BraviLor.SDK.Archetypes.ArchetypeRegistry.Tag(typeof(global::OblivionMP.SDK.Common.Archetypes.Npc), typeof(BraviLor.Api.Multiplayer.ECS.Tags.AllowOwnershipTransferOnScopeEnterTag), typeof(BraviLor.Api.Multiplayer.ECS.Tags.AllowOwnershipTransferOnScopeLeaveTag));
#endif
}

[EditorBrowsable(EditorBrowsableState.Never)]
internal static class NpcDeclared
{
#if WRITE_SDK
	[System.Runtime.CompilerServices.ModuleInitializer]
	public static void Register() => BraviLor.SDK.Archetypes.ArchetypeRegistry.Declare(typeof(global::OblivionMP.SDK.Common.Archetypes.Npc));
#endif
}
