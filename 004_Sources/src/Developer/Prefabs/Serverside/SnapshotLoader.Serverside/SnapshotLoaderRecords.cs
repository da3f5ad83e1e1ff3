using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;
using BraviLor.Relay.Common.Oblivion.ECS.Values;
namespace OblivionMp.SnapshotLoader.Serverside;

/// <summary>
/// Snapshot Index.json.
/// </summary>
public struct SnapshotIndex
{
    public int SchemaVersion;
    public List<string> LoadOrder;
    public List<AreaIndexRecord> Areas;
}

/// <summary>
/// A single area entry from the Index's areas array.
/// </summary>
public struct AreaIndexRecord
{
    public string AreaId;
    public bool IsInterior;
    public List<CellIndexRecord> Cells;
}

/// <summary>
/// A single cell file entry from the Index's areas array.
/// </summary>
public struct CellIndexRecord
{
    public int? X;
    public int? Y;
    public string File;
}

public struct Vector3Record
{
    public float X;
    public float Y;
    public float Z;
}

/// <summary>
/// A single named ref within a cell file (REFR/ACHR/ACRE).
/// <see cref="RefRecord"/>'s optional fields are present only when the
/// source ref's flags/data warrant them; <see cref="Position"/> and
/// <see cref="Rotation"/> are always present.
/// </summary>
public struct RefRecord
{
    public uint RefId;
    public uint BaseId;
    [JsonConverter(typeof(JsonStringEnumConverter<FormType>))]
    public FormType BaseType;
    public string BaseEditorId;
    public Vector3Record Position;
    public Vector3Record Rotation;
    public float? Scale;
    public int? Count;
    public uint? EnableParentRefId;
    public bool? InitiallyDisabled;
    public bool? Persistent;
    public int? LevelModifier;
    public LockRecord? Lock;
    public OwnerRecord? Owner;
    public TeleportRecord? Teleport;
    public bool? IsOpenByDefault;
    public uint? MerchantContainerRefId;
    public uint? MerchantRefId;
    public int? BarterGold;
    public bool? IsOwnedByMerchant;
    public bool? Respawns;
    public uint? HorseRefId;
    public uint? IngredientId;
    public List<ItemRecord> Items;
}

/// <summary>
/// One file per cell.
/// </summary>
public struct CellFileRecord
{
    public List<RefRecord> References;
}

public struct ItemRecord
{
    public uint ItemId;
    public int Count;
    [JsonConverter(typeof(JsonStringEnumConverter<FormType>))]
    public FormType? Kind;
}

public struct LockRecord
{
    public byte Level;
    public uint? KeyId;
    public bool? IsLeveled;
}

public struct OwnerRecord
{
    public uint OwnerId;
    public int? FactionRank;
    public uint? GlobalId;
}

public struct TeleportRecord
{
    public uint DestinationRefId;
    public Vector3Record Position;
    public Vector3Record Rotation;
}

/// <summary>
/// One item value row: a form id and its base gold value.
/// </summary>
public struct ItemValueRecord
{
    public uint ItemId;
    public int Value;
    public bool? HasComputedValue;
}

public struct ItemValuesFileRecord
{
    public List<ItemValueRecord> Items;
}

/// <summary>
/// One door schedule row.
/// </summary>
public struct DoorScheduleRecord
{
    public uint RefId;
}

public struct DoorSchedulesFileRecord
{
    public List<DoorScheduleRecord> Doors;
}

public struct LeveledItemEntryRecord
{
    public ushort Level;
    public ushort Count;
    public uint ItemId;
    [JsonConverter(typeof(JsonStringEnumConverter<FormType>))]
    public FormType? Kind;
}

/// <summary>
/// One leveled item list (LVLI) row.
/// </summary>
public struct LeveledItemRecord
{
    public uint Id;
    public string EditorId;
    public byte ChanceNone;
    public bool CalcAllLevels;
    public bool CalcEachCount;
    public List<LeveledItemEntryRecord> Entries;
}

public struct LeveledItemsFileRecord
{
    public List<LeveledItemRecord> Lists;
}

/// <summary>
/// One NPC template row.
/// </summary>
public struct NpcTemplateRecord
{
    public uint Id;
    public int Level;
    public bool PcLevelOffset;
    public ushort CalcMin;
    public ushort CalcMax;
    public List<ItemRecord> Items;
}

public struct NpcTemplatesFileRecord
{
    public List<NpcTemplateRecord> Npcs;
}
