/*
 * Registers the server ref id component set as an extension of the World archetype, keyed by
 * ServerRefIdMark.
 */
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Numerics;
using System.Runtime.CompilerServices;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Archetypes.Core;
using BraviLor.SDK.Entities;
using BraviLor.Relay.Common.Oblivion.ECS.Components;

namespace OblivionMP.SDK.Common.Archetypes.Mixins;

[EditorBrowsable(EditorBrowsableState.Never)]
internal static class ServerRefIdMarkExtends
{
    /// <summary>
    /// Runs automatically at module load, before other code in this module runs.
    /// </summary>
    [ModuleInitializer]
    public static void Register() => ArchetypeRegistry.Extend(typeof(World), typeof(ServerRefIdMark), ServerRefIdMarkAccessors.Components);
}
