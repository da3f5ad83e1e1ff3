using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using BraviLor.SDK.Archetypes;

namespace OblivionMP.SDK.Common.Archetypes.Mixins;

/// <summary>
/// Registers the <c>CellDiscovery</c> mixin's <see cref="ComponentSet"/>
/// against the <c>Cell</c> archetype from a module initializer.
/// </summary>
[EditorBrowsable(EditorBrowsableState.Never)]
internal static class CellDiscoveryExtends
{
    [ModuleInitializer]
    public static void Register()
    {
        global::BraviLor.SDK.Archetypes.ArchetypeRegistry.Extend(
            underlying: typeof(global::BraviLor.SDK.Archetypes.Core.Cell),
            mixin: typeof(global::OblivionMP.SDK.Common.Archetypes.Mixins.CellDiscovery),
            components: global::OblivionMP.SDK.Common.Archetypes.Mixins.CellDiscoveryAccessors.Components);
    }
}
