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
/// Zero-allocation accessors for ServerSummon. One <see cref="ComponentSet"/> per relevant mixin.
/// Auto-generated; do not edit.
/// </summary>

[EditorBrowsable(EditorBrowsableState.Never)]
public static class ServerSummonAccessors
{
	public static global::BraviLor.SDK.Archetypes.ComponentSet Components { get; } = global::BraviLor.SDK.Archetypes.ComponentSet.Archetype(isSealed: true, global::OblivionMP.SDK.Common.Archetypes.NpcAccessors.Components, global::OblivionMP.SDK.Common.Archetypes.Mixins.SummonedByAccessors.Components);
}

[EditorBrowsable(EditorBrowsableState.Never)]
internal static class ServerSummonTags
{
#if WRITE_SDK
	[System.Runtime.CompilerServices.ModuleInitializer]
	public static void Register() => BraviLor.SDK.Archetypes.ArchetypeRegistry.Tag(typeof(global::OblivionMP.SDK.Common.Archetypes.ServerSummon), typeof(BraviLor.Api.Multiplayer.ECS.Tags.KeepOwnerOnScopeLeaveTag));
#endif
}

[EditorBrowsable(EditorBrowsableState.Never)]
internal static class ServerSummonDeclared
{
#if WRITE_SDK
	[System.Runtime.CompilerServices.ModuleInitializer]
	public static void Register() => BraviLor.SDK.Archetypes.ArchetypeRegistry.Declare(typeof(global::OblivionMP.SDK.Common.Archetypes.ServerSummon));
#endif
}
