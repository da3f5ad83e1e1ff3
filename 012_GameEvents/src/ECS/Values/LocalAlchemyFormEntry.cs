/*
 * Plain data record for one local alchemy form: numeric stats, an effect start/count pair and
 * three fixed-size strings.
 */
using BraviLor.Native.Container;

namespace OblivionMpCSharpMod.ECS.Values;

internal struct LocalAlchemyFormEntry
{
    public uint LocalFormId;

    public uint Value;
    public float Weight;
    public byte Flags;
    public int EffectStart;
    public int EffectCount;

    public NativeString256 Name;
    public NativeString256 ModelPath;
    public NativeString256 IconPath;
}
