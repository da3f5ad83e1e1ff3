using System.Text.Json.Serialization;

namespace OblivionMp.SnapshotLoader.Serverside;

/// <summary>
/// The seed's files and the mod's config, read without reflection. The seed's records are structs of fields.
/// </summary>
[JsonSourceGenerationOptions(IncludeFields = true)]
[JsonSerializable(typeof(SnapshotIndex))]
[JsonSerializable(typeof(CellFileRecord))]
[JsonSerializable(typeof(LeveledItemsFileRecord))]
[JsonSerializable(typeof(ItemValuesFileRecord))]
[JsonSerializable(typeof(NpcTemplatesFileRecord))]
[JsonSerializable(typeof(DoorSchedulesFileRecord))]
[JsonSerializable(typeof(SeedLoaderConfig))]
internal sealed partial class WorldSnapshotJsonContext: JsonSerializerContext
{
}
