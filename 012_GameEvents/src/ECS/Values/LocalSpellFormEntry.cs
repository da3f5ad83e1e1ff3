/*
 * Plain data record for one local spell form: magicka cost, spell type, flags and an effect
 * start/count pair.
 */
using BraviLor.Relay.Common.Oblivion.ECS.Values;

namespace OblivionMpCSharpMod.ECS.Values;

internal struct LocalSpellFormEntry
{
    public uint LocalFormId;

    public uint MagickaCost;
    public SpellType SpellType;
    public byte Flags;
    public int EffectStart;
    public int EffectCount;
}
