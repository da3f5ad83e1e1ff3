using BraviLor.Relay.Common.Oblivion.ECS.Values;

namespace OblivionMp.SnapshotLoader.Serverside;

/// <summary>
/// The base types of the references the server places in a cell: furniture, containers, plants, doors, activators
/// and loose items.
/// </summary>
internal static class SeededFormTypes
{
	public static bool IsSeeded(FormType type)
	{
		return type is FormType.Furniture or FormType.Container or FormType.Flora or FormType.Door or FormType.Activator
			or FormType.Apparatus or FormType.Armor or FormType.Book or FormType.Clothing or FormType.Ingredient
			or FormType.Light or FormType.Misc or FormType.Weapon or FormType.Ammo or FormType.SoulGem or FormType.Key
			or FormType.AlchemyItem or FormType.SigilStone;
	}
}
