/*
 * Seeds world-level entities from the snapshot. It creates one ItemValues entity that holds a
 * trade price per item id, and one NpcTemplate entity per captured npc base, with its level data
 * and base container items. Seed runs item values first and templates second. Each leveled item
 * entry in a template goes through LeveledListSeeding.Ensure before it is added. The world
 * argument is not read, since entities come from IEntities. Registration holds the service when
 * the module loads.
 */
using Microsoft.Extensions.Logging;
using OblivionMP.SDK.Serverside.Archetypes;
using BraviLor.Relay.Common.Oblivion;
using BraviLor.Relay.Common.Oblivion.ECS.Values;
using BraviLor.SDK.Archetypes.Core;
using BraviLor.SDK.Attributes;
using BraviLor.SDK.Server.Entities;
using BraviLor.SDK.Server.Seeding;
using BraviLor.SDK.Services;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace OblivionMp.SnapshotLoader.Serverside;

/// <summary>
/// Seeds the item values and the npc templates, which are properties of the world.
/// </summary>
[Service]
public sealed class SnapshotWorldSeeder: IWorldSeeder, IService
{
	#region Public

	public SnapshotWorldSeeder(WorldSnapshot snapshot, IEntities entities, ILogger logger)
	{
		_snapshot = snapshot;
		_entities = entities;
		_logger = logger;
		_switch = new ServiceSwitch();
	}

	public void Seed(World world)
	{
		SeedItemValues();
		SeedNpcTemplates();
	}

	public bool Enabled => _switch.On;

	ServiceSwitch IService.Switch => _switch;

	void IService.Switched(bool enabled)
	{
	}

	#endregion


	#region Private

	/// <summary>The trade price of every item in the seed.</summary>
	private void SeedItemValues()
	{
		// With no values, no ItemValues entity is created at all, and only a warning is logged.
		if (_snapshot.ItemValues.Count == 0) {
			_logger.LogWarning(
				"The seed has no item values, trade prices are checked against the client's values"
			);
			return;
		}

		var itemValues = _entities.Create<ItemValues>();
		foreach (var record in _snapshot.ItemValues) {
			// A missing HasComputedValue counts as false.
			var value = new ItemValue(record.Value, record.HasComputedValue ?? false);
			itemValues.SetValues(record.ItemId, value);
		}

		_logger.LogInformation(
			"Seeded {Count} item values", itemValues.ValuesCount
		);
	}




	/// <summary>
	/// The level data of every captured npc base, and the items it is given.
	/// </summary>
	private void SeedNpcTemplates()
	{
		foreach (var record in _snapshot.NpcTemplates) {
			// A new entity is created for every record, with no check for an Id already seeded.
			var template = _entities.Create<NpcTemplate>();
			template.Id = new FormId(record.Id);
			template.Level = record.Level;
			template.PcLevelOffset = record.PcLevelOffset;
			template.CalcMin = record.CalcMin;
			template.CalcMax = record.CalcMax;
			// A null item list is treated as empty, which leaves the template with no items.
			foreach (var item in record.Items ?? []) {
				// A missing kind drops only that entry, because BaseContainerItem needs one. The
				// template and its other items are still seeded.
				if (item.Kind is not { } kind) {
					_logger.LogError(
						"Npc template {BaseId:X8}: item {ItemId:X8} has no kind in the seed, it is left out",
						record.Id, item.ItemId
					);
					continue;
				}

				// Only leveled item entries call Ensure, which receives the snapshot, the entity
				// store, the logger and the item id.
				if (kind == FormType.LeveledItem) {
					LeveledListSeeding.Ensure(_snapshot, _entities, _logger, item.ItemId);
				}

				BaseContainerItem entry = new BaseContainerItem(new FormId(item.ItemId), item.Count, kind);
				template.AddItems(entry);
			}
		}

		// This counts snapshot records, including templates that had items left out.
		_logger.LogInformation("Seeded {Count} npc templates", _snapshot.NpcTemplates.Count);
	}

	#endregion




	#region Fields and properties

	private readonly WorldSnapshot _snapshot;
	private readonly IEntities _entities;
	private readonly ILogger _logger;
	private readonly ServiceSwitch _switch;

	#endregion




	[EditorBrowsable(EditorBrowsableState.Never)]
	internal static class Registration
	{
		#region Fields and properties

		private static bool _registered;

		#endregion




		#region Statics

		/// <summary>
		/// The module initializer calls Register when the assembly loads. The flag stops a repeated
		/// call from holding the service again.
		/// </summary>
		[ModuleInitializer]
		public static void Register()
		{
			if (_registered) {
				return;
			}

			_registered = true;
			ServiceRegistry.Hold<SnapshotWorldSeeder>();
		}

		#endregion
	}
}
