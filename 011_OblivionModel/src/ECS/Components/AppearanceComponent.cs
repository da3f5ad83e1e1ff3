/*
 * Declares field descriptors and a per-field change-version store for an ownership-based
 * appearance struct. Each Field entry pairs a bit index with a getter, a plain setter, an API
 * setter taking an extra int, and a test of that bit in _apiMask, so callers can read, write and
 * query a field through the descriptor alone. ChangeComponent is a separate ECS component holding
 * one uint last-changed value per appearance field.
 */
using System.ComponentModel;
using System.Numerics;
using Friflo.Engine.ECS;
using LiteNetLib.Utils;
using BraviLor.Api.Attributes;
using BraviLor.Api.ECS.Components;
using BraviLor.Api.Multiplayer;
using BraviLor.Api.Multiplayer.ConflictResolution;
using BraviLor.Api.Multiplayer.ECS.Components;
using BraviLor.Api.Multiplayer.Generators;
using BraviLor.Api.Saves;
using BraviLor.Api.Generators;
using BraviLor.Api.Serialization;
using BraviLor.Native.Container;
using BraviLor.Api.Mapping.Data;
using BraviLor.Api.Mapping.Tags;
using BraviLor.Relay.Common.Oblivion.ECS.Values;

namespace BraviLor.Relay.Common.Oblivion.ECS.Components;

/// <summary>
/// ECS component representing complete character appearance data
/// </summary>
public partial struct AppearanceComponent : IOwnershipBased
{
    #region Field Definitions
    
    /// <summary>
    /// Source of truth for all field metadata and offsets.
    /// </summary>
    #pragma warning disable CS8618
    public static partial class Fields
    {
        /// <summary>
        /// Index 20 ties this descriptor to bit 1 &lt;&lt; 20 (1048576) of _apiMask, and the last
        /// lambda reports whether that bit is set. The plain setter does not assign
        /// _faceMatOverride directly. It calls SetFaceMatOverride, passing the dictionary with in,
        /// which is a readonly reference.
        /// </summary>
        public static readonly Field<AppearanceComponent, NativeDictionary<NativeString256, NativeString256, NativeStringHash256>> FaceMatOverride = new(
            20,
            c => c._faceMatOverride,
            (ref AppearanceComponent c, NativeDictionary<NativeString256, NativeString256, NativeStringHash256> v) => c.SetFaceMatOverride(in v),
            (ref AppearanceComponent c, NativeDictionary<NativeString256, NativeString256, NativeStringHash256> v, int e) => c.FaceMatOverride_SetFromApi(v, e),
            c => (c._apiMask & (1 << 20)) != 0
        );
        /// <summary>
        /// This has the same shape as FaceMatOverride but uses bit 21 (mask 2097152). Keys are
        /// bytes and values are Vector4, and the API setter forwards both the value and the int
        /// argument to HairColor_SetFromApi.
        /// </summary>
        public static readonly Field<AppearanceComponent, NativeDictionary<byte, Vector4, ByteHash>> HairColor = new(
            21,
            c => c._hairColor,
            (ref AppearanceComponent c, NativeDictionary<byte, Vector4, ByteHash> v) => c.SetHairColor(in v),
            (ref AppearanceComponent c, NativeDictionary<byte, Vector4, ByteHash> v, int e) => c.HairColor_SetFromApi(v, e),
            c => (c._apiMask & (1 << 21)) != 0
        );
    }
    #pragma warning restore CS8618
    #endregion
    #region Change Component
    /// <summary>
    /// Base multiplayer component storing change versions for records.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [ComponentKey("AppearanceComponent.ChangeComponent")]
    public struct ChangeComponent : IComponent
    {
        /// <summary>
        /// Each uint holds the last-changed value for the appearance field it is named after.
        /// Because this is its own IComponent under the key AppearanceComponent.ChangeComponent,
        /// these versions are stored beside the appearance data rather than inside it.
        /// </summary>
        public uint SexLastChanged;
        public uint RacePathLastChanged;
        public uint EyeMaterialPathLastChanged;
        public uint FaceMorphsSourcePathLastChanged;
        public uint FaceBaseMeshPathLastChanged;
        public uint SkinParameterDefinitionsPathLastChanged;
        public uint HairPathLastChanged;
        public uint EyebrowsPathLastChanged;
        public uint MustachePathLastChanged;
        public uint BeardPathLastChanged;
        public uint SenescenceLevelLastChanged;
        public uint CustomisationEyeMaterialIndexLastChanged;
        public uint CustomisationHairIndexLastChanged;
        public uint CustomisationEyebrowsIndexLastChanged;
        public uint CustomisationMustacheIndexLastChanged;
        public uint CustomisationBeardIndexLastChanged;
        public uint FaceMorphLastChanged;
        public uint SkinParamLastChanged;
        public uint SkinColorLastChanged;
        public uint BoneScalingLastChanged;
        public uint FaceMatOverrideLastChanged;
        public uint HairColorLastChanged;
    }
    #endregion
}
