/*
 * Attaches the Dialogue mixin to the Player archetype by handing the DialogueComponent set to
 * ArchetypeRegistry.Extend.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Archetypes.Core;

namespace OblivionMP.SDK.Common.Archetypes.Mixins;

[EditorBrowsable(EditorBrowsableState.Never)]
internal static class DialogueExtends
{
	/// <summary>
	/// ModuleInitializer runs this once when the module loads, before other code in the module
	/// runs.
	/// </summary>
	[ModuleInitializer]
	public static void Register() => ArchetypeRegistry.Extend(typeof(Player), typeof(Dialogue), DialogueAccessors.Components);
}
