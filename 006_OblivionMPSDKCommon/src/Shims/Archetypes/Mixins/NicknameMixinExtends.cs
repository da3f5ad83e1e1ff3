/*
 * A ModuleInitializer runs once when the module is initialized. It registers NicknameMixin, with
 * NicknameMixinAccessors.Components, as an extension of the Player archetype.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Archetypes.Core;

namespace OblivionMP.SDK.Common.Archetypes.Mixins;

[EditorBrowsable(EditorBrowsableState.Never)]
internal static class NicknameMixinExtends
{
    [ModuleInitializer]
    public static void Register() =>
        ArchetypeRegistry.Extend(typeof(Player), typeof(NicknameMixin), NicknameMixinAccessors.Components);
}
