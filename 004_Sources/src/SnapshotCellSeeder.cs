/*
 * Builds entities for one cell from a world snapshot. Each reference whose form type counts as
 * seeded becomes a cell-scoped furniture, container, plant, door, activator or dropped-item
 * entity. SetPlaced writes the ids, transform and disabled flag that all of these share, and
 * SeedLock adds lock data for containers and doors. Containers also get a separate template entity
 * that holds their base inventory. A door whose teleport target is an already seeded door copies
 * that door's lock.
 */
using Microsoft.Extensions.Logging;
using OblivionMP.SDK.Common.Archetypes;
using OblivionMP.SDK.Common.Archetypes.Mixins;
using OblivionMP.SDK.Serverside.Archetypes;
using BraviLor.Api.Attributes;
using BraviLor.Api.Idents;
using BraviLor.Relay.Common.Oblivion;
using BraviLor.Relay.Common.Oblivion.ECS.Values;
using BraviLor.SDK.Archetypes.Core;
using BraviLor.SDK.Attributes;
using BraviLor.SDK.Entities;
using BraviLor.SDK.Server.Entities;
using BraviLor.SDK.Server.Seeding;
using BraviLor.SDK.Services;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Container = OblivionMP.SDK.Common.Archetypes.Container;

namespace OblivionMp.SnapshotLoader.Serverside;

/// <summary>
/// Places the snapshot's furniture, containers, plants, doors, activators and items for a cell.
/// </summary>
[Service]
public sealed class SnapshotCellSeeder: ICellSeeder, IService
{
	#region Public

	public SnapshotCellSeeder(WorldSnapshot snapshot, IEntities entities, ILogger logger)
	{
		_snapshot = snapshot;
		_entities = entities;
		_logger = logger;
		_switch = new ServiceSwitch();
	}

	public void Seed(Cell cell)
	{
		var cellId = cell.FullCellId;
		// Returns early, logging nothing, when the snapshot has no file for the cell or the file
		// holds no seeded reference.
		if (!_snapshot.TryLoadCell(cellId, out var cellFile) || !cellFile.References.Exists(IsSeeded)) {
			return;
		}

		int furniture = 0;
		int containers = 0;
		int flora = 0;
		int doors = 0;
		int activators = 0;
		int items = 0;
		foreach (var reference in cellFile.References) {
			if (!IsSeeded(reference)) {
				continue;
			}

			// Any seeded reference that is not one of the five named types falls through to
			// SeedItem. A form type newly marked as seeded therefore becomes a dropped item unless
			// it gets its own branch here.
			if (reference.BaseType == FormType.Furniture) {
				var entity = _entities.Create<Furniture>(entityScope: cell);
				SetPlaced(entity, reference);
				furniture++;
			} else if (reference.BaseType == FormType.Container) {
				SeedContainer(cell, reference);
				containers++;
			} else if (reference.BaseType == FormType.Flora) {
				// Plants without an ingredient are skipped and left out of the flora count.
				if (reference.IngredientId is null) {
					_logger.LogDebug(
					 "Plant {RefId:X} in {Cell} gives no ingredient, it is not seeded", reference.RefId, cellId
					);
					continue;
				}

				var entity = _entities.Create<Flora>(entityScope: cell);
				SetPlaced(entity, reference);
				flora++;
			} else if (reference.BaseType == FormType.Door) {
				SeedDoor(cell, reference);
				doors++;
			} else if (reference.BaseType == FormType.Activator) {
				var entity = _entities.Create<WorldActivator>(entityScope: cell);
				SetPlaced(entity, reference);
				activators++;
			} else {
				SeedItem(cell, reference);
				items++;
			}
		}

		_logger.LogInformation(
			"Seeded {Furniture} furniture, {Containers} containers, {Flora} plants, {Doors} doors, {Activators} activators and {Items} items in {Cell}",
			furniture, containers, flora, doors, activators, items, cellId
		);
	}

	public bool Enabled => _switch.On;

	ServiceSwitch IService.Switch => _switch;

	void IService.Switched(bool enabled)
	{
	}

	#endregion




	#region Private

	private void SeedContainer(Cell cell, RefRecord reference)
	{
		// The template is created without an entity scope, unlike the container itself. Its only
		// link to the container is the shared RefId.
		var template = _entities.Create<ContainerTemplate>();
		template.RefId = reference.RefId;
		template.IsOwnedByMerchant = reference.IsOwnedByMerchant ?? false;
		template.Respawns = reference.Respawns ?? false;
		template.MerchantRefId = reference.MerchantRefId ?? 0u;
		template.BarterGold = reference.BarterGold ?? 0;
		// A null item list is treated as empty. Missing merchant and respawn values above default
		// to false or zero.
		foreach (var item in reference.Items ?? []) {
			if (item.Kind is not { } kind) {
				_logger.LogError(
					"Container {RefId:X} in {Cell}: base item {ItemId:X8} has no kind in the seed, it is left out",
					reference.RefId, cell.FullCellId, item.ItemId
				);
				continue;
			}

			// Before the entry is added, the leveled list's id is handed to
			// LeveledListSeeding.Ensure together with the snapshot and entity store.
			if (kind == FormType.LeveledItem) {
				LeveledListSeeding.Ensure(_snapshot, _entities, _logger, item.ItemId);
			}

			BaseContainerItem entry = new BaseContainerItem(new FormId(item.ItemId), item.Count, kind);
			template.AddItems(entry);
		}

		var container = _entities.Create<Container>(entityScope: cell);
		SetPlaced(container, reference);
		SeedLock(container, reference);
	}

	private void SeedDoor(Cell cell, RefRecord reference)
	{
		var door = _entities.Create<Door>(entityScope: cell);
		SetPlaced(door, reference);
		SeedLock(door, reference);

		// A null open flag means closed. Without a teleport the linked id is 0, which the check
		// below treats as no link.
		bool openByDefault = reference.IsOpenByDefault ?? false;
		var origin = door.As<DoorwaySeedOrigin>();
		origin.IsOpenByDefault = openByDefault;
		origin.LinkedRefId = reference.Teleport?.DestinationRefId ?? 0u;

		// A door linked to an already placed door takes over that door's lock.
		var doorway = door.As<Doorway>();
		doorway.IsOpen = openByDefault;
		// CopyLock runs after SeedLock, so the linked door's IsLocked and Level overwrite what was
		// seeded from this reference. LockSeedOrigin keeps this door's own key and leveled flag.
		// If the partner has not been seeded yet, nothing is copied.
		if (origin.LinkedRefId != 0u && TryFindDoor(origin.LinkedRefId, out var linked)) {
			CopyLock(linked, door);
		}
	}

	/// <summary>
	/// Finds an already seeded door by its reference id.
	/// </summary>
	private bool TryFindDoor(uint refId, out Door door)
	{
		// Linear scan over every Door entity; the first one with a matching RefId wins.
		foreach (var candidate in _entities.Query<Door>()) {
			if (candidate.RefId == refId) {
				door = candidate;
				return true;
			}
		}

		door = default;
		return false;
	}

	/// <summary>
	/// Copies the lock state from one door to the other.
	/// </summary>
	private static void CopyLock(Door from, Door to)
	{
		var source = from.As<LockState>();
		var target = to.As<LockState>();
		target.IsLocked = source.IsLocked;
		target.Level = source.Level;
	}




	private static void SeedLock<T>(T shape, RefRecord reference) where T : BraviLor.SDK.Archetypes.IEntityShape
	{
		// A reference without lock data leaves LockState and LockSeedOrigin untouched. Any lock
		// record marks the entity locked, whatever its level.
		var holder = EntityHandle.Of(in shape);
		if (reference.Lock is not { } lockData) {
			return;
		}

		var state = holder.As<LockState>();
		state.IsLocked = true;
		state.Level = lockData.Level;

		var origin = holder.As<LockSeedOrigin>();
		// A missing key id becomes form id 0, and a missing leveled flag becomes false.
		origin.Key = new FormId(lockData.KeyId ?? 0);
		origin.IsLeveled = lockData.IsLeveled ?? false;
	}

	private void SeedItem(Cell cell, RefRecord reference)
	{
		var item = _entities.Create<DroppedItem>(entityScope: cell);
		SetPlaced(item, reference);
		// A null count gives a stack of 1, and SeededCount uses the same default.
		item.StackSize = reference.Count ?? 1;

		// No per-instance durability or charge, the base values apply.
		var extra = item.As<ItemExtraData>();
		extra.Durability = NoInstanceOverride;
		extra.Charge = NoInstanceOverride;

		var origin = item.As<SeedOrigin>();
		origin.SeededCount = reference.Count ?? 1;
		origin.IsPersistent = reference.Persistent ?? false;
	}

	private static void SetPlaced<T>(T shape, RefRecord reference) where T : BraviLor.SDK.Archetypes.IEntityShape
	{
		var entity = EntityHandle.Of(in shape);
		var refId = entity.As<RefIdMixin>();
		refId.RefId = reference.RefId;

		var baseId = entity.As<BaseIdMixin>();
		baseId.BaseId = new FormId(reference.BaseId);

		var transform = entity.As<Transform>();
		// Position is converted through TesUnrealSpace. Only the Z rotation is used, as yaw; the X
		// and Y rotations are dropped.
		transform.Position = TesUnrealSpace.ToUnrealLocation(
			new(reference.Position.X, reference.Position.Y, reference.Position.Z)
		);
		transform.Rotation = TesUnrealSpace.ToUnrealYawDegrees(reference.Rotation.Z);

		var presence = entity.As<Presence>();
		// A null flag leaves the entity enabled.
		presence.IsDisabled = reference.InitiallyDisabled ?? false;
	}

	private static bool IsSeeded(RefRecord reference)
	{
		return SeededFormTypes.IsSeeded(reference.BaseType);
	}

	#endregion




	#region Fields and properties

	private const float NoInstanceOverride = -1f;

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

		[ModuleInitializer]
		public static void Register()
		{
			// The guard means that calling Register again by hand does not hold the service a
			// second time.
			if (_registered) {
				return;
			}

			_registered = true;
			ServiceRegistry.Hold<SnapshotCellSeeder>();
		}

		#endregion
	}
}
