/*
 * Declares Field descriptors for twenty members of AppearanceComponent, indexed 0 to 19. Each
 * descriptor bundles its index, a getter, a plain setter, a setter that takes an extra int and
 * goes through the member's _SetFromApi method, and a test of one bit of _apiMask. That bit is
 * always 1u shifted left by the index, so the indices and the masks must advance together. The
 * four dictionary descriptors read the private backing dictionaries and set through SetX(in v)
 * rather than through a property.
 */
using System.ComponentModel;
using System.Numerics;
using BraviLor.Api.Mapping.Data;
using BraviLor.Native.Container;
using BraviLor.Relay.Common.Oblivion.ECS.Values;

namespace BraviLor.Relay.Common.Oblivion.ECS.Components;

// The field descriptors of fields 0-19, as the left-out BraviLor.Multiplayer copy of the component declares them
// (its 22-entry Fields is the one that matches the kept pieces; fields 20 and 21 are declared beside).
public partial struct AppearanceComponent
{
    public static partial class Fields
    {
        /// <summary>
        /// Index 0 tests mask bit 0, value 1u; every later descriptor doubles the mask as the index
        /// grows by one.
        /// </summary>
        public static readonly Field<AppearanceComponent, CharacterSex> Sex = new Field<AppearanceComponent, CharacterSex>(
            0,
            c => c.Sex,
            (ref AppearanceComponent c, CharacterSex v) => c.Sex = v,
            (ref AppearanceComponent c, CharacterSex v, int e) => c.Sex_SetFromApi(v, e),
            c => (c._apiMask & 1u) != 0u);

        /// <summary>
        /// Index 1 with mask 2u, that is 1u &lt;&lt; 1.
        /// </summary>
        public static readonly Field<AppearanceComponent, NativeString256> RacePath = new Field<AppearanceComponent, NativeString256>(
            1,
            c => c.RacePath,
            (ref AppearanceComponent c, NativeString256 v) => c.RacePath = v,
            (ref AppearanceComponent c, NativeString256 v, int e) => c.RacePath_SetFromApi(v, e),
            c => (c._apiMask & 2u) != 0u);

        /// <summary>
        /// Index 2 with mask 4u; a wrong mask here would report another field's API bit as this
        /// one's.
        /// </summary>
        public static readonly Field<AppearanceComponent, NativeString256> EyeMaterialPath = new Field<AppearanceComponent, NativeString256>(
            2,
            c => c.EyeMaterialPath,
            (ref AppearanceComponent c, NativeString256 v) => c.EyeMaterialPath = v,
            (ref AppearanceComponent c, NativeString256 v, int e) => c.EyeMaterialPath_SetFromApi(v, e),
            c => (c._apiMask & 4u) != 0u);

        /// <summary>
        /// Index 3, mask 8u.
        /// </summary>
        public static readonly Field<AppearanceComponent, NativeString256> FaceMorphsSourcePath = new Field<AppearanceComponent, NativeString256>(
            3,
            c => c.FaceMorphsSourcePath,
            (ref AppearanceComponent c, NativeString256 v) => c.FaceMorphsSourcePath = v,
            (ref AppearanceComponent c, NativeString256 v, int e) => c.FaceMorphsSourcePath_SetFromApi(v, e),
            c => (c._apiMask & 8u) != 0u);

        /// <summary>
        /// Index 4, mask 16u (1u &lt;&lt; 4).
        /// </summary>
        public static readonly Field<AppearanceComponent, NativeString256> FaceBaseMeshPath = new Field<AppearanceComponent, NativeString256>(
            4,
            c => c.FaceBaseMeshPath,
            (ref AppearanceComponent c, NativeString256 v) => c.FaceBaseMeshPath = v,
            (ref AppearanceComponent c, NativeString256 v, int e) => c.FaceBaseMeshPath_SetFromApi(v, e),
            c => (c._apiMask & 16u) != 0u);

        /// <summary>
        /// Index 5, mask 32u.
        /// </summary>
        public static readonly Field<AppearanceComponent, NativeString256> SkinParameterDefinitionsPath = new Field<AppearanceComponent, NativeString256>(
            5,
            c => c.SkinParameterDefinitionsPath,
            (ref AppearanceComponent c, NativeString256 v) => c.SkinParameterDefinitionsPath = v,
            (ref AppearanceComponent c, NativeString256 v, int e) => c.SkinParameterDefinitionsPath_SetFromApi(v, e),
            c => (c._apiMask & 32u) != 0u);

        /// <summary>
        /// Index 6 with mask 64u; the hair, eyebrow, mustache and beard paths take indices 6 to 9.
        /// </summary>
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

        /// <summary>
        /// Index 8, mask 256u (1u &lt;&lt; 8).
        /// </summary>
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

        /// <summary>
        /// The first int field, index 10, mask 1024u (1u &lt;&lt; 10); the _SetFromApi setter here
        /// takes the value and the extra int just as the string fields do.
        /// </summary>
        public static readonly Field<AppearanceComponent, int> SenescenceLevel = new Field<AppearanceComponent, int>(
            10,
            c => c.SenescenceLevel,
            (ref AppearanceComponent c, int v) => c.SenescenceLevel = v,
            (ref AppearanceComponent c, int v, int e) => c.SenescenceLevel_SetFromApi(v, e),
            c => (c._apiMask & 1024u) != 0u);

        /// <summary>
        /// The customisation indices run from 11 to 15, with masks 2048u to 32768u.
        /// </summary>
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

        /// <summary>
        /// Index 15, mask 32768u, the last field below bit 16.
        /// </summary>
        public static readonly Field<AppearanceComponent, int> CustomisationBeardIndex = new Field<AppearanceComponent, int>(
            15,
            c => c.CustomisationBeardIndex,
            (ref AppearanceComponent c, int v) => c.CustomisationBeardIndex = v,
            (ref AppearanceComponent c, int v, int e) => c.CustomisationBeardIndex_SetFromApi(v, e),
            c => (c._apiMask & 32768u) != 0u);

        /// <summary>
        /// Index 16, mask 65536u; the getter returns the private _faceMorph dictionary itself and
        /// the setter goes through SetFaceMorph rather than an assignment.
        /// </summary>
        public static readonly Field<AppearanceComponent, NativeDictionary<NativeString256, float, NativeStringHash256>> FaceMorph = new Field<AppearanceComponent, NativeDictionary<NativeString256, float, NativeStringHash256>>(
            16,
            c => c._faceMorph,
            (ref AppearanceComponent c, NativeDictionary<NativeString256, float, NativeStringHash256> v) => c.SetFaceMorph(in v),
            (ref AppearanceComponent c, NativeDictionary<NativeString256, float, NativeStringHash256> v, int e) => c.FaceMorph_SetFromApi(v, e),
            c => (c._apiMask & 65536u) != 0u);

        /// <summary>
        /// Index 17, mask 131072u (1u &lt;&lt; 17), backed by _skinParam.
        /// </summary>
        public static readonly Field<AppearanceComponent, NativeDictionary<NativeString256, float, NativeStringHash256>> SkinParam = new Field<AppearanceComponent, NativeDictionary<NativeString256, float, NativeStringHash256>>(
            17,
            c => c._skinParam,
            (ref AppearanceComponent c, NativeDictionary<NativeString256, float, NativeStringHash256> v) => c.SetSkinParam(in v),
            (ref AppearanceComponent c, NativeDictionary<NativeString256, float, NativeStringHash256> v, int e) => c.SkinParam_SetFromApi(v, e),
            c => (c._apiMask & 131072u) != 0u);

        /// <summary>
        /// Index 18, mask 262144u; the only dictionary here with Vector4 values, matching
        /// GetSkinColor.
        /// </summary>
        public static readonly Field<AppearanceComponent, NativeDictionary<NativeString256, Vector4, NativeStringHash256>> SkinColor = new Field<AppearanceComponent, NativeDictionary<NativeString256, Vector4, NativeStringHash256>>(
            18,
            c => c._skinColor,
            (ref AppearanceComponent c, NativeDictionary<NativeString256, Vector4, NativeStringHash256> v) => c.SetSkinColor(in v),
            (ref AppearanceComponent c, NativeDictionary<NativeString256, Vector4, NativeStringHash256> v, int e) => c.SkinColor_SetFromApi(v, e),
            c => (c._apiMask & 262144u) != 0u);

        /// <summary>
        /// Index 19, mask 524288u (1u &lt;&lt; 19), the last descriptor in this class.
        /// </summary>
        public static readonly Field<AppearanceComponent, NativeDictionary<NativeString256, float, NativeStringHash256>> BoneScaling = new Field<AppearanceComponent, NativeDictionary<NativeString256, float, NativeStringHash256>>(
            19,
            c => c._boneScaling,
            (ref AppearanceComponent c, NativeDictionary<NativeString256, float, NativeStringHash256> v) => c.SetBoneScaling(in v),
            (ref AppearanceComponent c, NativeDictionary<NativeString256, float, NativeStringHash256> v, int e) => c.BoneScaling_SetFromApi(v, e),
            c => (c._apiMask & 524288u) != 0u);
    }
}
