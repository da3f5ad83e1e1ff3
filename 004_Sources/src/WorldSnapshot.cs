/*
 * Opens seed.zip from the content folder and reads world/index.json, which maps every cell to its
 * own JSON entry. A cell entry is parsed only when TryLoadCell asks for it. The constructor also
 * reads the leveled item lists, item values, npc templates, door schedules and load order up
 * front, and exposes them read-only. If the zip is missing, lacks the index or has another schema
 * version, the constructor returns early and every collection stays empty.
 */
using Microsoft.Extensions.Logging;
using BraviLor.Api.Idents;
using BraviLor.Relay.Common.Oblivion;
using System.IO.Compression;
using System.Text.Json;

namespace OblivionMp.SnapshotLoader.Serverside;

/// <summary>
/// The seed, opened once and read cell file by cell file. A cell file is only read when the cell is seeded.
/// </summary>
public sealed class WorldSnapshot
{
	#region Public

	public const int SchemaVersion = 9;

	public WorldSnapshot(ILogger logger, SeedSettings settings)
	{
		var path = Path.Combine(settings.ContentFolder, SeedFileName);
		if (!File.Exists(path)) {
			logger.LogWarning("No seed at {Path}, cells are not seeded", path);
			return;
		}

		// The whole file is copied into memory, so the file on disk is not held open. The archive
		// stays open for later cell reads.
		_seed = new ZipArchive(new MemoryStream(File.ReadAllBytes(path)), ZipArchiveMode.Read);
		// The index is checked here so a missing index returns early, instead of making Read throw
		// InvalidDataException.
		if (_seed.GetEntry(EntryName(IndexFileName)) is null) {
			logger.LogWarning("Seed at {Path} has no {Entry}, cells are not seeded", path, EntryName(IndexFileName));
			return;
		}

		var index = Read(IndexFileName, WorldSnapshotJsonContext.Default.SnapshotIndex);
		// Only an exact match is accepted, so both older and newer schemas are rejected.
		if (index.SchemaVersion != SchemaVersion) {
			logger.LogWarning(
			 "Seed at {Path} has schema {Found}, expected {Expected}, cells are not seeded",
			 path, index.SchemaVersion, SchemaVersion
			);
			return;
		}

		foreach (var area in index.Areas) {
			var areaId = new AreaId(area.AreaId);
			foreach (var cell in area.Cells) {
				// Every cell of an interior area maps to the same Interior id. Exterior cells need
				// X and Y to be present.
				var local = area.IsInterior
					? OblivionCellIds.Interior
					: OblivionCellIds.Exterior(cell.X!.Value, cell.Y!.Value);
				// Add throws on a repeated area and cell pair. For an interior area this means it
				// can list only one cell.
				_fileByCell.Add(new FullCellId(areaId, local), cell.File);
			}
		}

		// Once the index is valid, each of these files is required, because Read throws if any of
		// them is absent.
		var leveled=Read(LeveledItemsFileName,WorldSnapshotJsonContext.Default.LeveledItemsFileRecord);
		foreach(var record in leveled.Lists)
		{
			// A repeated list id makes Add throw.
			_leveledItemListById.Add(record.Id,record);
		}
		var values = Read(ItemValuesFileName, WorldSnapshotJsonContext.Default.ItemValuesFileRecord);
		_itemValues.AddRange(values.Items);
		var templates = Read(NpcTemplatesFileName, WorldSnapshotJsonContext.Default.NpcTemplatesFileRecord);
		_npcTemplates.AddRange(templates.Npcs);
		// The load order comes from the index, not from a file of its own.
		_loadOrder.AddRange(index.LoadOrder);
		var doorSchedules = Read(DoorSchedulesFileName, WorldSnapshotJsonContext.Default.DoorSchedulesFileRecord);
		foreach (var record in doorSchedules.Doors) {
			// The set silently drops repeated door ids.
			_scheduledDoors.Add(record.RefId);
		}

		logger.LogInformation(
			"Seed with {Areas} areas, {Cells} cells, {Lists} leveled item lists, {Values} item values, {Npcs} npc templates and {Doors} scheduled doors, load order {LoadOrder}",
			index.Areas.Count, _fileByCell.Count, _leveledItemListById.Count, _itemValues.Count, _npcTemplates.Count, _scheduledDoors.Count,
			string.Join(", ", index.LoadOrder)
		);
	}

	/// <summary>
	/// When no seed was loaded, the map is empty, so this returns false without touching the
	/// archive. Nothing is cached, so every call parses the entry again.
	/// </summary>
	public bool TryLoadCell(FullCellId cellId, out CellFileRecord cell)
	{
		if (!_fileByCell.TryGetValue(cellId, out var file)) {
			cell = default;
			return false;
		}

		cell = Read(file, WorldSnapshotJsonContext.Default.CellFileRecord);
		return true;
	}


	/// <summary>Trade prices read from the client, by base form id.</summary>
	public IReadOnlyList<ItemValueRecord> ItemValues => _itemValues;

	/// <summary>The reference ids of the scheduled doors.</summary>
	public IReadOnlySet<uint> ScheduledDoors => _scheduledDoors;
	public IReadOnlyList<NpcTemplateRecord> NpcTemplates => _npcTemplates;

	/// <summary>
	/// The masters the world was captured under, in load order.
	/// </summary>
	public IReadOnlyList<string> LoadOrder => _loadOrder;

	public bool TryGetLeveledItemList(uint id, out LeveledItemRecord list) => _leveledItemListById.TryGetValue(id, out list);
	#endregion


	#region Private

	/// <summary>
	/// For example, "index.json" becomes "world/index.json".
	/// </summary>
	private static string EntryName(string file) => $"{WorldFolder}/{file}";

	private T Read<T>(string file, System.Text.Json.Serialization.Metadata.JsonTypeInfo<T> typeInfo) where T : struct
	{
		// A missing entry throws with its full entry name. The stream is disposed after
		// deserialization.
		using var stream = (_seed.GetEntry(EntryName(file)) ?? throw new InvalidDataException("The seed has no " + EntryName(file))).Open();
		return JsonSerializer.Deserialize(stream, typeInfo);
	}

	#endregion


	#region Fields and properties

	private readonly ZipArchive _seed;
	private readonly Dictionary<FullCellId, string> _fileByCell = new();
	private readonly Dictionary<uint, LeveledItemRecord> _leveledItemListById = new();
	private readonly List<ItemValueRecord> _itemValues = new();
	private readonly List<NpcTemplateRecord> _npcTemplates = new();
	private readonly HashSet<uint> _scheduledDoors = new();
	private readonly List<string> _loadOrder = new();
	private const string SeedFileName = "seed.zip";
	private const string WorldFolder = "world";
	private const string IndexFileName = "index.json";
	private const string LeveledItemsFileName = "leveled-items.json";
	private const string ItemValuesFileName = "item-values.json";
	private const string NpcTemplatesFileName = "npc-templates.json";
	private const string DoorSchedulesFileName = "door-schedules.json";

	#endregion
}
