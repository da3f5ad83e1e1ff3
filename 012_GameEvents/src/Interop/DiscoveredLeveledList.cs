/*
 * One leveled list record: form id, chance-none, flags, template and an entry start/count range.
 */
namespace OblivionMpCSharpMod.Interop;

internal struct DiscoveredLeveledList
{
    public uint FormId;

    public byte ChanceNone;

    public byte Flags;

    public uint Template;

    public int EntryStart;

    public int EntryCount;
}
