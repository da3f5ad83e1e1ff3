/*
 * Declares Mod as the mod entry with ModEntryRegistry once, on module load or on an explicit call.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using BraviLor.SDK.Mods;

namespace OblivionMP.SDK.Serverside;

partial class Mod
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    internal static class Registration
    {
        private static bool _registered;

        [ModuleInitializer]
        public static void Register()
        {
            // Stops a second Declare when RegisterAll runs after the module initializer.
            if (_registered)
                return;

            _registered = true;

            ModEntryRegistry.Declare<Mod>();
        }
    }
}
