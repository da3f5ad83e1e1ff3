namespace BraviLor.Relay.Common.Oblivion.ECS.Components;

// The pieces of the generated component that no other piece holds: the delta's dirty bits by name, as the tracked
// delta reader names them, and the bit test the full reader uses.
public partial struct AppearanceComponent
{
    /// <summary>
    /// Each value is 1u shifted by a field's index; renumbering an entry moves it off the index
    /// Dirty is given for that field.
    /// </summary>
    [Flags]
    private enum DeltaFlags : uint
    {
        Sex = 1u << 0,
        RacePath = 1u << 1,
        EyeMaterialPath = 1u << 2,
        FaceMorphsSourcePath = 1u << 3,
        FaceBaseMeshPath = 1u << 4,
        SkinParameterDefinitionsPath = 1u << 5,
        HairPath = 1u << 6,
        EyebrowsPath = 1u << 7,
        MustachePath = 1u << 8,
        BeardPath = 1u << 9,
        SenescenceLevel = 1u << 10,
        CustomisationEyeMaterialIndex = 1u << 11,
        CustomisationHairIndex = 1u << 12,
        CustomisationEyebrowsIndex = 1u << 13,
        CustomisationMustacheIndex = 1u << 14,
        CustomisationBeardIndex = 1u << 15,
        FaceMorph = 1u << 16,
        SkinParam = 1u << 17,
        SkinColor = 1u << 18,
        BoneScaling = 1u << 19,
        FaceMatOverride = 1u << 20,
        HairColor = 1u << 21,
    }

    /// <summary>
    /// Takes the bit position, not the flag: Dirty(mask, 18) tests SkinColor (0x40000). C# keeps
    /// only five bits of a uint shift count, so field 32 tests bit 0.
    /// </summary>
    private static bool Dirty(uint mask, int field) => (mask & (1u << field)) != 0;
}
