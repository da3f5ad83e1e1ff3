// Stand-in for BraviLor.Api.Idents.ArchetypeId: the number of an archetype (0 = none). The relay and its clients agree
// on it by the archetype's name: Of(name) is a hash of the name.
namespace BraviLor.Api.Idents;

public readonly record struct ArchetypeId(ushort Value)
{
    public static ArchetypeId Of(string name)
    {
        // FNV-1a, folded to 16 bits; 0 stays "none".
        uint hash = 2166136261;
        foreach (var c in name)
            hash = (hash ^ c) * 16777619;
        var value = (ushort)(hash ^ (hash >> 16));
        return new ArchetypeId(value == 0 ? (ushort)1 : value);
    }

    public override string ToString() => $"archetype#{Value}";
}
