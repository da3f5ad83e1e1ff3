using System.ComponentModel;
using System.Runtime.CompilerServices;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Archetypes.Core;
using BraviLor.SDK.Entities;
namespace OblivionMp.Sdk.Common.Archetypes.Mixins;

[EditorBrowsable(EditorBrowsableState.Never)]
internal static class JournalExtends
{
    [ModuleInitializer]
    public static void Register() =>
        ArchetypeRegistry.Extend(typeof(Player), typeof(Journal), JournalAccessors.Components);
}
