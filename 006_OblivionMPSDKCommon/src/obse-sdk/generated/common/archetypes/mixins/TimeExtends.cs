/*
 * At module load, registers TimeAccessors.Components, the Time component set, in ArchetypeRegistry
 * as an extension of the Area archetype, with no explicit call needed.
 */
using System.ComponentModel;
using OblivionMP.SDK.Common.Archetypes;
using BraviLor.SDK.Archetypes.Core;
using BraviLor.SDK.Archetypes;

// ReSharper disable once CheckNamespace
namespace OblivionMP.SDK.Common.Archetypes.Mixins;

[EditorBrowsable(EditorBrowsableState.Never)]
internal static class TimeExtends
{
    [System.Runtime.CompilerServices.ModuleInitializer]
    public static void Register()
    {
        ArchetypeRegistry.Extend(typeof(Area), typeof(Time), TimeAccessors.Components);
    }
}
