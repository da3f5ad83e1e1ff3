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
using System.Text.Json.Serialization;
using BraviLor.Relay.Common.Oblivion.ECS.Components;

namespace OblivionMP.SDK.Common.Archetypes;

/// <summary>
/// Zero-allocation accessors for WorldActivator. One <see cref="ComponentSet"/> per relevant mixin.
/// Auto-generated; do not edit.
/// </summary>

[EditorBrowsable(EditorBrowsableState.Never)]
public static class WorldActivatorAccessors
{
	public static global::BraviLor.SDK.Archetypes.ComponentSet Components { get; } = global::BraviLor.SDK.Archetypes.ComponentSet.Archetype(isSealed: true, global::OblivionMP.SDK.Common.Archetypes.Mixins.RefIdMixinAccessors.Components, global::OblivionMP.SDK.Common.Archetypes.Mixins.BaseIdMixinAccessors.Components, global::OblivionMP.SDK.Common.Archetypes.Mixins.TransformAccessors.Components, global::OblivionMP.SDK.Common.Archetypes.Mixins.PresenceAccessors.Components, global::OblivionMP.SDK.Common.Archetypes.Mixins.ScriptVariablesAccessors.Components, global::OblivionMP.SDK.Common.Archetypes.Mixins.SequenceAccessors.Components, global::OblivionMP.SDK.Common.Archetypes.Mixins.LinkedPathPointsStateAccessors.Components, global::OblivionMP.SDK.Common.Archetypes.Mixins.ScriptPolicyAccessors.Components);
}

[EditorBrowsable(EditorBrowsableState.Never)]
internal static class WorldActivatorTags
{
#if WRITE_SDK
	[System.Runtime.CompilerServices.ModuleInitializer]
	public static void Register() => BraviLor.SDK.Archetypes.ArchetypeRegistry.Tag(typeof(global::OblivionMP.SDK.Common.Archetypes.WorldActivator), typeof(BraviLor.Api.Multiplayer.ECS.Tags.AllowOwnershipTransferOnScopeEnterTag), typeof(BraviLor.Api.Multiplayer.ECS.Tags.AllowOwnershipTransferOnScopeLeaveTag));
#endif
}

[EditorBrowsable(EditorBrowsableState.Never)]
internal static class WorldActivatorDeclared
{
#if WRITE_SDK
	[System.Runtime.CompilerServices.ModuleInitializer]
	public static void Register() => BraviLor.SDK.Archetypes.ArchetypeRegistry.Declare(typeof(global::OblivionMP.SDK.Common.Archetypes.WorldActivator));
#endif
}
