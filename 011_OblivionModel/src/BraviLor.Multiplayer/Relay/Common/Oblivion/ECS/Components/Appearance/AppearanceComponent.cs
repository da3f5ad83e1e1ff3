using System;
using System.ComponentModel;
using System.Numerics;
using LiteNetLib.Utils;
using BraviLor.Api.Attributes;
using BraviLor.Api.ECS.Components;
using BraviLor.Api.Generators;
using BraviLor.Api.Mapping.Data;
using BraviLor.Api.Multiplayer;
using BraviLor.Api.Multiplayer.ECS.Components;
using BraviLor.Api.Multiplayer.Generators;
using BraviLor.Api.Saves;
using BraviLor.Api.Serialization;
using BraviLor.Native.Container;
using BraviLor.Relay.Common.Oblivion.ECS.Values;

namespace BraviLor.Relay.Common.Oblivion.ECS.Components;

/// <summary>
/// Character identity and appearance definition.
/// Contains the full set of fields that allow the engine to build a character skeleton.
/// All fields inside have <see cref="NativeField"/>, <see cref="NetworkField"/>, and <see cref="SaveField"/> attributes.
/// </summary>
[DeriveSavableComponent]
[NativeComponent(autoRegistration: false, disable: false)]
[DeriveINetworkedComponent(SerializableMode.Full, disable: false)]
[EditorBrowsable(EditorBrowsableState.Never)]
public partial struct AppearanceComponent : ISaveTaggedComponent<AppearanceComponent>, IDisposable, ISaveSerializable, INativeInit
{
    /// <summary>
    /// Defines the narrow character characteristics distinguishing male and female.
    /// </summary>
    [NativeField]
    [NetworkField]
    [SaveField]
    public CharacterSex Sex;

    /// <summary>
    /// The path (in hex string format) pointing to the RACE model used by this character.
    /// </summary>
    [NativeField]
    [NetworkField]
    [SaveField]
    public NativeString256 RacePath;

    /// <summary>
    /// The path (in hex string format) pointing to the EYE_MESH model used for the right eye.
    /// Since most characters have symmetrical eyes, this path is used for both eyes.
    /// </summary>
    [NativeField]
    [NetworkField]
    [SaveField]
    public NativeString256 EyeMaterialPath;

    /// <summary>
    /// The path (in hex string format) pointing to the directory from which this character's face morphs should be read.
    /// </summary>
    [NativeField]
    [NetworkField]
    [SaveField]
    public NativeString256 FaceMorphsSourcePath;

    /// <summary>
    /// The path (in hex string format) pointing to the FACE_MESH model used as the neutral base for this character's head.
    /// </summary>
    [NativeField]
    [NetworkField]
    [SaveField]
    public NativeString256 FaceBaseMeshPath;

    /// <summary>
    /// The path (in hex string format) pointing to the SKIN_PARAMETER_DEFINITIONS model used for base skin settings for this character.
    /// </summary>
    [NativeField]
    [NetworkField]
    [SaveField]
    public NativeString256 SkinParameterDefinitionsPath;

    /// <summary>
    /// The path (in hex string format) pointing to the HAIR model used as the character's head-hair.
    /// </summary>
    [NativeField]
    [NetworkField]
    [SaveField]
    public NativeString256 HairPath;

    /// <summary>
    /// The path (in hex string format) pointing to the "HAIR_EYEBROW_xx" model used as the character's eyebrows.
    /// </summary>
    [NativeField]
    [NetworkField]
    [SaveField]
    public NativeString256 EyebrowsPath;

    /// <summary>
    /// The path (in hex string format) pointing to the "FACIAL_HAIR_MOUSTACHE_xx" model used as the character's mustache.
    /// </summary>
    [NativeField]
    [NetworkField]
    [SaveField]
    public NativeString256 MustachePath;

    /// <summary>
    /// The path (in hex string format) pointing to the "FACIAL_HAIR_BEARD_xx" model used as the character's beard.
    /// </summary>
    [NativeField]
    [NetworkField]
    [SaveField]
    public NativeString256 BeardPath;

    /// <summary>
    /// The general level of senescence for this character.
    /// This may override some specific appearance elements, such as hair colour.
    /// </summary>
    [NativeField]
    [NetworkField]
    [SaveField]
    public int SenescenceLevel;

    /// <summary>
    /// The index of the preset eye material to use on this character,
    /// or <c>-1</c> if no preset override should occur.
    /// </summary>
    [NativeField]
    [NetworkField]
    [SaveField]
    public int CustomisationEyeMaterialIndex;

    /// <summary>
    /// The index of the preset hair to use on this character
    /// (as chosen by the Customise screen),
    /// or <c>-1</c> if no preset override should occur.
    /// </summary>
    [NativeField]
    [NetworkField]
    [SaveField]
    public int CustomisationHairIndex;

    /// <summary>
    /// The index of the preset eyebrows to use on this character
    /// (as chosen by the Customise screen),
    /// or <c>-1</c> if no preset override should occur.
    /// </summary>
    [NativeField]
    [NetworkField]
    [SaveField]
    public int CustomisationEyebrowsIndex;

    /// <summary>
    /// The index of the preset mustache to use on this character
    /// (as chosen by the Customise screen),
    /// or <c>-1</c> if no preset override should occur.
    /// </summary>
    [NativeField]
    [NetworkField]
    [SaveField]
    public int CustomisationMustacheIndex;

    /// <summary>
    /// The index of the preset beard to use on this character
    /// (as chosen by the Customise screen),
    /// or <c>-1</c> if no preset override should occur.
    /// </summary>
    [NativeField]
    [NetworkField]
    [SaveField]
    public int CustomisationBeardIndex;

    /// <summary>
    /// A mapping of morphs identified via their base, values specifying how much the morph should impact this character's face.
    /// </summary>
    [NativeField]
    [NetworkField]
    [SaveField]
    [SetComponent]
    public NativeDictionary<NativeString256, float, NativeStringHash256> _faceMorph;

    /// <summary>
    /// A mapping of body part identified via tags, values specifying how much the bodypart should be coloured.
    /// </summary>
    [NativeField]
    [NetworkField]
    [SaveField]
    [SetComponent]
    public NativeDictionary<NativeString256, float, NativeStringHash256> _skinParam;

    /// <summary>
    /// A mapping of body part identified via tags, values specifying RGBA values that should be applied to this character's skin.
    /// </summary>
    [NativeField]
    [NetworkField]
    [SaveField]
    [SetComponent]
    public NativeDictionary<NativeString256, Vector4, NativeStringHash256> _skinColor;

    /// <summary>
    /// A mapping of bone identified via tags, values specifying final scale values to apply.
    /// </summary>
    [NativeField]
    [NetworkField]
    [SaveField]
    [SetComponent]
    public NativeDictionary<NativeString256, float, NativeStringHash256> _boneScaling;

    /// <summary>
    /// A mapping of material tags as defined in the related FACE_MESH, where keys specify material name and values specify matdata path.
    /// </summary>
    [NativeField]
    [NetworkField]
    [SaveField]
    [SetComponent]
    public NativeDictionary<NativeString256, NativeString256, NativeStringHash256> _faceMatOverride;

    /// <summary>
    /// Specifies the final RGB_INPUT and INPUT_2_ALPHA inputs for the head hair's RGBHair_HardEdgeAlpha node.
    /// </summary>
    [NativeField]
    [NetworkField]
    [SaveField]
    [SetGlobal]
    public NativeDictionary<byte, Vector4, ByteHash> _hairColor;

    /// <summary>
    /// Index-based accessors for each field of <see cref="AppearanceComponent"/>.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public static class Fields
    {
        public static readonly Field<AppearanceComponent, CharacterSex> Sex = new Field<AppearanceComponent, CharacterSex>(
            0,
            c => c.Sex,
            (ref AppearanceComponent c, CharacterSex v) => c.Sex = v,
            (ref AppearanceComponent c, CharacterSex v, int e) => c.Sex_SetFromApi(v, e),
            c => (c._apiMask & 1u) != 0u);

        public static readonly Field<AppearanceComponent, NativeString256> RacePath = new Field<AppearanceComponent, NativeString256>(
            1,
            c => c.RacePath,
            (ref AppearanceComponent c, NativeString256 v) => c.RacePath = v,
            (ref AppearanceComponent c, NativeString256 v, int e) => c.RacePath_SetFromApi(v, e),
            c => (c._apiMask & 2u) != 0u);

        public static readonly Field<AppearanceComponent, NativeString256> EyeMaterialPath = new Field<AppearanceComponent, NativeString256>(
            2,
            c => c.EyeMaterialPath,
            (ref AppearanceComponent c, NativeString256 v) => c.EyeMaterialPath = v,
            (ref AppearanceComponent c, NativeString256 v, int e) => c.EyeMaterialPath_SetFromApi(v, e),
            c => (c._apiMask & 4u) != 0u);

        public static readonly Field<AppearanceComponent, NativeString256> FaceMorphsSourcePath = new Field<AppearanceComponent, NativeString256>(
            3,
            c => c.FaceMorphsSourcePath,
            (ref AppearanceComponent c, NativeString256 v) => c.FaceMorphsSourcePath = v,
            (ref AppearanceComponent c, NativeString256 v, int e) => c.FaceMorphsSourcePath_SetFromApi(v, e),
            c => (c._apiMask & 8u) != 0u);

        public static readonly Field<AppearanceComponent, NativeString256> FaceBaseMeshPath = new Field<AppearanceComponent, NativeString256>(
            4,
            c => c.FaceBaseMeshPath,
            (ref AppearanceComponent c, NativeString256 v) => c.FaceBaseMeshPath = v,
            (ref AppearanceComponent c, NativeString256 v, int e) => c.FaceBaseMeshPath_SetFromApi(v, e),
            c => (c._apiMask & 16u) != 0u);

        public static readonly Field<AppearanceComponent, NativeString256> SkinParameterDefinitionsPath = new Field<AppearanceComponent, NativeString256>(
            5,
            c => c.SkinParameterDefinitionsPath,
            (ref AppearanceComponent c, NativeString256 v) => c.SkinParameterDefinitionsPath = v,
            (ref AppearanceComponent c, NativeString256 v, int e) => c.SkinParameterDefinitionsPath_SetFromApi(v, e),
            c => (c._apiMask & 32u) != 0u);

        public static readonly Field<AppearanceComponent, NativeString256> HairPath = new Field<AppearanceComponent, NativeString256>(
            6,
            c => c.HairPath,
            (ref AppearanceComponent c, NativeString256 v) => c.HairPath = v,
            (ref AppearanceComponent c, NativeString256 v, int e) => c.HairPath_SetFromApi(v, e),
            c => (c._apiMask & 64u) != 0u);

        public static readonly Field<AppearanceComponent, NativeString256> EyebrowsPath = new Field<AppearanceComponent, NativeString256>(
            7,
            c => c.EyebrowsPath,
            (ref AppearanceComponent c, NativeString256 v) => c.EyebrowsPath = v,
            (ref AppearanceComponent c, NativeString256 v, int e) => c.EyebrowsPath_SetFromApi(v, e),
            c => (c._apiMask & 128u) != 0u);

        public static readonly Field<AppearanceComponent, NativeString256> MustachePath = new Field<AppearanceComponent, NativeString256>(
            8,
            c => c.MustachePath,
            (ref AppearanceComponent c, NativeString256 v) => c.MustachePath = v,
            (ref AppearanceComponent c, NativeString256 v, int e) => c.MustachePath_SetFromApi(v, e),
            c => (c._apiMask & 256u) != 0u);

        public static readonly Field<AppearanceComponent, NativeString256> BeardPath = new Field<AppearanceComponent, NativeString256>(
            9,
            c => c.BeardPath,
            (ref AppearanceComponent c, NativeString256 v) => c.BeardPath = v,
            (ref AppearanceComponent c, NativeString256 v, int e) => c.BeardPath_SetFromApi(v, e),
            c => (c._apiMask & 512u) != 0u);

        public static readonly Field<AppearanceComponent, int> SenescenceLevel = new Field<AppearanceComponent, int>(
            10,
            c => c.SenescenceLevel,
            (ref AppearanceComponent c, int v) => c.SenescenceLevel = v,
            (ref AppearanceComponent c, int v, int e) => c.SenescenceLevel_SetFromApi(v, e),
            c => (c._apiMask & 1024u) != 0u);

        public static readonly Field<AppearanceComponent, int> CustomisationEyeMaterialIndex = new Field<AppearanceComponent, int>(
            11,
            c => c.CustomisationEyeMaterialIndex,
            (ref AppearanceComponent c, int v) => c.CustomisationEyeMaterialIndex = v,
            (ref AppearanceComponent c, int v, int e) => c.CustomisationEyeMaterialIndex_SetFromApi(v, e),
            c => (c._apiMask & 2048u) != 0u);

        public static readonly Field<AppearanceComponent, int> CustomisationHairIndex = new Field<AppearanceComponent, int>(
            12,
            c => c.CustomisationHairIndex,
            (ref AppearanceComponent c, int v) => c.CustomisationHairIndex = v,
            (ref AppearanceComponent c, int v, int e) => c.CustomisationHairIndex_SetFromApi(v, e),
            c => (c._apiMask & 4096u) != 0u);

        public static readonly Field<AppearanceComponent, int> CustomisationEyebrowsIndex = new Field<AppearanceComponent, int>(
            13,
            c => c.CustomisationEyebrowsIndex,
            (ref AppearanceComponent c, int v) => c.CustomisationEyebrowsIndex = v,
            (ref AppearanceComponent c, int v, int e) => c.CustomisationEyebrowsIndex_SetFromApi(v, e),
            c => (c._apiMask & 8192u) != 0u);

        public static readonly Field<AppearanceComponent, int> CustomisationMustacheIndex = new Field<AppearanceComponent, int>(
            14,
            c => c.CustomisationMustacheIndex,
            (ref AppearanceComponent c, int v) => c.CustomisationMustacheIndex = v,
            (ref AppearanceComponent c, int v, int e) => c.CustomisationMustacheIndex_SetFromApi(v, e),
            c => (c._apiMask & 16384u) != 0u);

        public static readonly Field<AppearanceComponent, int> CustomisationBeardIndex = new Field<AppearanceComponent, int>(
            15,
            c => c.CustomisationBeardIndex,
            (ref AppearanceComponent c, int v) => c.CustomisationBeardIndex = v,
            (ref AppearanceComponent c, int v, int e) => c.CustomisationBeardIndex_SetFromApi(v, e),
            c => (c._apiMask & 32768u) != 0u);

        public static readonly Field<AppearanceComponent, NativeDictionary<NativeString256, float, NativeStringHash256>> FaceMorph = new Field<AppearanceComponent, NativeDictionary<NativeString256, float, NativeStringHash256>>(
            16,
            c => c._faceMorph,
            (ref AppearanceComponent c, NativeDictionary<NativeString256, float, NativeStringHash256> v) => c.SetFaceMorph(in v),
            (ref AppearanceComponent c, NativeDictionary<NativeString256, float, NativeStringHash256> v, int e) => c.FaceMorph_SetFromApi(v, e),
            c => (c._apiMask & 65536u) != 0u);

        public static readonly Field<AppearanceComponent, NativeDictionary<NativeString256, float, NativeStringHash256>> SkinParam = new Field<AppearanceComponent, NativeDictionary<NativeString256, float, NativeStringHash256>>(
            17,
            c => c._skinParam,
            (ref AppearanceComponent c, NativeDictionary<NativeString256, float, NativeStringHash256> v) => c.SetSkinParam(in v),
            (ref AppearanceComponent c, NativeDictionary<NativeString256, float, NativeStringHash256> v, int e) => c.SkinParam_SetFromApi(v, e),
            c => (c._apiMask & 131072u) != 0u);

        public static readonly Field<AppearanceComponent, NativeDictionary<NativeString256, Vector4, NativeStringHash256>> SkinColor = new Field<AppearanceComponent, NativeDictionary<NativeString256, Vector4, NativeStringHash256>>(
            18,
            c => c._skinColor,
            (ref AppearanceComponent c, NativeDictionary<NativeString256, Vector4, NativeStringHash256> v) => c.SetSkinColor(in v),
            (ref AppearanceComponent c, NativeDictionary<NativeString256, Vector4, NativeStringHash256> v, int e) => c.SkinColor_SetFromApi(v, e),
            c => (c._apiMask & 262144u) != 0u);

        public static readonly Field<AppearanceComponent, NativeDictionary<NativeString256, float, NativeStringHash256>> BoneScaling = new Field<AppearanceComponent, NativeDictionary<NativeString256, float, NativeStringHash256>>(
            19,
            c => c._boneScaling,
            (ref AppearanceComponent c, NativeDictionary<NativeString256, float, NativeStringHash256> v) => c.SetBoneScaling(in v),
            (ref AppearanceComponent c, NativeDictionary<NativeString256, float, NativeStringHash256> v, int e) => c.BoneScaling_SetFromApi(v, e),
            c => (c._apiMask & 524288u) != 0u);

        public static readonly Field<AppearanceComponent, NativeDictionary<NativeString256, NativeString256, NativeStringHash256>> FaceMatOverride = new Field<AppearanceComponent, NativeDictionary<NativeString256, NativeString256, NativeStringHash256>>(
            20,
            c => c._faceMatOverride,
            (ref AppearanceComponent c, NativeDictionary<NativeString256, NativeString256, NativeStringHash256> v) => c.SetFaceMatOverride(in v),
            (ref AppearanceComponent c, NativeDictionary<NativeString256, NativeString256, NativeStringHash256> v, int e) => c.FaceMatOverride_SetFromApi(v, e),
            c => (c._apiMask & 1048576u) != 0u);

        public static readonly Field<AppearanceComponent, NativeDictionary<byte, Vector4, ByteHash>> HairColor = new Field<AppearanceComponent, NativeDictionary<byte, Vector4, ByteHash>>(
            21,
            c => c._hairColor,
            (ref AppearanceComponent c, NativeDictionary<byte, Vector4, ByteHash> v) => c.SetHairColor(in v),
            (ref AppearanceComponent c, NativeDictionary<byte, Vector4, ByteHash> v, int e) => c.HairColor_SetFromApi(v, e),
            c => (c._apiMask & 2097152u) != 0u);
    }
}
