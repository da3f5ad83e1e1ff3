/*
 * Exposes an entity's appearance data (sex, asset paths, integer customisation indices and five
 * string-keyed maps) as a typed view over one entity handle. Appearance stores only that handle
 * and passes it to the matching AppearanceAccessors member on every property and method call, so
 * two views over one handle reach the same data. Members that alter a map carry a Changes tag
 * naming the matching Field entry; reads and counts do not. The nested Field class builds one
 * descriptor per value and map, and the static Observe methods register handlers against the
 * component set the view reports to queries.
 */
using BraviLor.Relay.Common.Oblivion.ECS.Components;
using BraviLor.Relay.Common.Oblivion.ECS.Values;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Archetypes.Access;
using BraviLor.SDK.Attributes;
using BraviLor.SDK.Entities;
using BraviLor.SDK.Attributes.Generated;
using global::System;
using global::System.ComponentModel;
using global::System.Numerics;
using global::Ixdetro.Native.Container;

namespace OblivionMp.Sdk.Common.Archetypes.Mixins;

/// <summary>
/// The five explicit collection names line up with the five map member groups below and with the
/// Field entries of the same names, and the explicit component is the one every Field descriptor is
/// built from.
/// </summary>
[ArchetypeMixin(Replication.ServerToClient)]
[ExplicitComponent(typeof(AppearanceComponent))]
[ExplicitCollection("FaceMorph")]
[ExplicitCollection("SkinParam")]
[ExplicitCollection("SkinColor")]
[ExplicitCollection("BoneScaling")]
[ExplicitCollection("FaceMatOverride")]
public readonly struct Appearance : IArchetypeMixin, IArchetypeQueryable, IEntityShape {
    /// <summary>
    /// The only instance state; because the struct is readonly and holds just this handle, copying
    /// an Appearance is cheap and the copy still addresses the same entity.
    /// </summary>
    readonly EntityHandle _handle;

    /// <summary>
    /// Performs no check on the handle; whatever is passed here is exactly what every later
    /// accessor call receives.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Appearance(EntityHandle handle) => this._handle = handle;
    /// <summary>
    /// The init accessor writes the same readonly field as the constructor, so a view can be given
    /// its handle at creation time through the interface; after initialization the handle stays
    /// fixed.
    /// </summary>
    EntityHandle IArchetypeQueryable.Handle { get => this._handle; init => this._handle = value; }
    /// <summary>
    /// Both interfaces return the same field, so the shape and query sides of one instance never
    /// disagree about which entity they address.
    /// </summary>
    EntityHandle IEntityShape.Handle => this._handle;
    /// <summary>
    /// Reports the same component set that ObserveCreated and ObserveDeleted register against, so
    /// queries and lifecycle handlers are keyed on identical components.
    /// </summary>
    ComponentSet IArchetypeQueryable.Components => AppearanceAccessors.Components;
    /// <summary>
    /// Returns a copy of this value; since the copy carries the same handle, reads and writes
    /// through it reach the same entity data as the original.
    /// </summary>
    public Appearance Keep() => this;

    /// <summary>
    /// Each scalar property is a pass-through: getter and setter call their accessor with the
    /// stored handle on every use, so no value is cached in the view and each read goes back
    /// through the accessor.
    /// </summary>
    public CharacterSex Sex {
        get => AppearanceAccessors.GetSex(this._handle);
        set => AppearanceAccessors.SetSex(this._handle, value);
    }
    /// <summary>
    /// The path properties are NativeString256 values; each get returns a whole value and each set
    /// hands a whole new value to the accessor rather than editing a stored string in place.
    /// </summary>
    public NativeString256 RacePath {
        get => AppearanceAccessors.GetRacePath(this._handle);
        set => AppearanceAccessors.SetRacePath(this._handle, value);
    }
    public NativeString256 EyeMaterialPath {
        get => AppearanceAccessors.GetEyeMaterialPath(this._handle);
        set => AppearanceAccessors.SetEyeMaterialPath(this._handle, value);
    }
    public NativeString256 FaceMorphsSourcePath {
        get => AppearanceAccessors.GetFaceMorphsSourcePath(this._handle);
        set => AppearanceAccessors.SetFaceMorphsSourcePath(this._handle, value);
    }
    public NativeString256 FaceBaseMeshPath {
        get => AppearanceAccessors.GetFaceBaseMeshPath(this._handle);
        set => AppearanceAccessors.SetFaceBaseMeshPath(this._handle, value);
    }
    public NativeString256 SkinParameterDefinitionsPath {
        get => AppearanceAccessors.GetSkinParameterDefinitionsPath(this._handle);
        set => AppearanceAccessors.SetSkinParameterDefinitionsPath(this._handle, value);
    }
    public NativeString256 HairPath {
        get => AppearanceAccessors.GetHairPath(this._handle);
        set => AppearanceAccessors.SetHairPath(this._handle, value);
    }
    public NativeString256 EyebrowsPath {
        get => AppearanceAccessors.GetEyebrowsPath(this._handle);
        set => AppearanceAccessors.SetEyebrowsPath(this._handle, value);
    }
    public NativeString256 MustachePath {
        get => AppearanceAccessors.GetMustachePath(this._handle);
        set => AppearanceAccessors.SetMustachePath(this._handle, value);
    }
    public NativeString256 BeardPath {
        get => AppearanceAccessors.GetBeardPath(this._handle);
        set => AppearanceAccessors.SetBeardPath(this._handle, value);
    }
    /// <summary>
    /// The integer fields, from SenescenceLevel through the five customisation indices, are
    /// forwarded unchanged; this view applies no range check, so any int, negative included,
    /// reaches the setter accessor.
    /// </summary>
    public int SenescenceLevel {
        get => AppearanceAccessors.GetSenescenceLevel(this._handle);
        set => AppearanceAccessors.SetSenescenceLevel(this._handle, value);
    }
    public int CustomisationEyeMaterialIndex {
        get => AppearanceAccessors.GetCustomisationEyeMaterialIndex(this._handle);
        set => AppearanceAccessors.SetCustomisationEyeMaterialIndex(this._handle, value);
    }
    public int CustomisationHairIndex {
        get => AppearanceAccessors.GetCustomisationHairIndex(this._handle);
        set => AppearanceAccessors.SetCustomisationHairIndex(this._handle, value);
    }
    public int CustomisationEyebrowsIndex {
        get => AppearanceAccessors.GetCustomisationEyebrowsIndex(this._handle);
        set => AppearanceAccessors.SetCustomisationEyebrowsIndex(this._handle, value);
    }
    public int CustomisationMustacheIndex {
        get => AppearanceAccessors.GetCustomisationMustacheIndex(this._handle);
        set => AppearanceAccessors.SetCustomisationMustacheIndex(this._handle, value);
    }
    public int CustomisationBeardIndex {
        get => AppearanceAccessors.GetCustomisationBeardIndex(this._handle);
        set => AppearanceAccessors.SetCustomisationBeardIndex(this._handle, value);
    }

    /// <summary>
    /// Each of the five maps gets the same member set: whole-map getter and setter, per-key get and
    /// set, two Contains forms, TryGet, Add, Clear, Remove and a Count further down. The whole-map
    /// getter returns the dictionary's ReadOnly type rather than the dictionary itself; altering
    /// the map goes through the tagged members.
    /// </summary>
    public NativeDictionary<NativeString256, float, NativeStringHash256>.ReadOnly GetFaceMorph() => AppearanceAccessors.GetFaceMorph(this._handle);
    /// <summary>
    /// Every member that can alter FaceMorph carries this tag with the path of the Field.FaceMorph
    /// descriptor; a new mutating member for this map needs the same tag to stay consistent with
    /// the others.
    /// </summary>
    [Changes("Appearance.Field.FaceMorph")]
    public void SetFaceMorph(in NativeDictionary<NativeString256, float, NativeStringHash256> value) => AppearanceAccessors.SetFaceMorph(this._handle, value);
    /// <summary>
    /// Per-key read with no success flag; TryGetFaceMorphValue is the form that also returns a bool
    /// alongside the value.
    /// </summary>
    public float GetFaceMorph(in NativeString256 key) => AppearanceAccessors.GetFaceMorph(this._handle, key);
    [Changes("Appearance.Field.FaceMorph")]
    public void SetFaceMorph(in NativeString256 key, in float value) => AppearanceAccessors.SetFaceMorph(this._handle, key, value);
    /// <summary>
    /// The Key form passes only the key to its accessor, while the form below passes both the key
    /// and a value.
    /// </summary>
    public bool ContainsFaceMorphKey(in NativeString256 key) => AppearanceAccessors.ContainsFaceMorphKey(this._handle, key);
    public bool ContainsFaceMorph(in NativeString256 key, in float value) => AppearanceAccessors.ContainsFaceMorph(this._handle, key, value);
    public bool TryGetFaceMorphValue(in NativeString256 key, out float value) => AppearanceAccessors.TryGetFaceMorphValue(this._handle, key, out value);
    /// <summary>
    /// Add and the single-key Set both take a key and a value but differ in return: Add gives back
    /// a bool outcome, Set returns nothing.
    /// </summary>
    [Changes("Appearance.Field.FaceMorph")]
    public bool AddFaceMorph(in NativeString256 key, in float value) => AppearanceAccessors.AddFaceMorph(this._handle, key, value);
    /// <summary>
    /// Clear and Remove are tagged as changes just like the setters; Remove returns a bool outcome,
    /// while Clear returns nothing.
    /// </summary>
    [Changes("Appearance.Field.FaceMorph")]
    public void ClearFaceMorph() => AppearanceAccessors.ClearFaceMorph(this._handle);
    [Changes("Appearance.Field.FaceMorph")]
    public bool RemoveFaceMorph(in NativeString256 key) => AppearanceAccessors.RemoveFaceMorph(this._handle, key);
    /// <summary>
    /// SkinParam repeats the FaceMorph member set with float values and its own Changes path; the
    /// groups share no code, so a change to the pattern has to be made in all five.
    /// </summary>
    public NativeDictionary<NativeString256, float, NativeStringHash256>.ReadOnly GetSkinParam() => AppearanceAccessors.GetSkinParam(this._handle);
    [Changes("Appearance.Field.SkinParam")]
    public void SetSkinParam(in NativeDictionary<NativeString256, float, NativeStringHash256> value) => AppearanceAccessors.SetSkinParam(this._handle, value);
    public float GetSkinParam(in NativeString256 key) => AppearanceAccessors.GetSkinParam(this._handle, key);
    [Changes("Appearance.Field.SkinParam")]
    public void SetSkinParam(in NativeString256 key, in float value) => AppearanceAccessors.SetSkinParam(this._handle, key, value);
    public bool ContainsSkinParamKey(in NativeString256 key) => AppearanceAccessors.ContainsSkinParamKey(this._handle, key);
    public bool ContainsSkinParam(in NativeString256 key, in float value) => AppearanceAccessors.ContainsSkinParam(this._handle, key, value);
    public bool TryGetSkinParamValue(in NativeString256 key, out float value) => AppearanceAccessors.TryGetSkinParamValue(this._handle, key, out value);
    [Changes("Appearance.Field.SkinParam")]
    public bool AddSkinParam(in NativeString256 key, in float value) => AppearanceAccessors.AddSkinParam(this._handle, key, value);
    [Changes("Appearance.Field.SkinParam")]
    public void ClearSkinParam() => AppearanceAccessors.ClearSkinParam(this._handle);
    [Changes("Appearance.Field.SkinParam")]
    public bool RemoveSkinParam(in NativeString256 key) => AppearanceAccessors.RemoveSkinParam(this._handle, key);
    /// <summary>
    /// SkinColor differs from the float maps only in its value type, Vector4, which is why the
    /// pair-form Contains, TryGet and the setters here take or return four-component vectors.
    /// </summary>
    public NativeDictionary<NativeString256, Vector4, NativeStringHash256>.ReadOnly GetSkinColor() => AppearanceAccessors.GetSkinColor(this._handle);
    [Changes("Appearance.Field.SkinColor")]
    public void SetSkinColor(in NativeDictionary<NativeString256, Vector4, NativeStringHash256> value) => AppearanceAccessors.SetSkinColor(this._handle, value);
    public Vector4 GetSkinColor(in NativeString256 key) => AppearanceAccessors.GetSkinColor(this._handle, key);
    [Changes("Appearance.Field.SkinColor")]
    public void SetSkinColor(in NativeString256 key, in Vector4 value) => AppearanceAccessors.SetSkinColor(this._handle, key, value);
    public bool ContainsSkinColorKey(in NativeString256 key) => AppearanceAccessors.ContainsSkinColorKey(this._handle, key);
    public bool ContainsSkinColor(in NativeString256 key, in Vector4 value) => AppearanceAccessors.ContainsSkinColor(this._handle, key, value);
    public bool TryGetSkinColorValue(in NativeString256 key, out Vector4 value) => AppearanceAccessors.TryGetSkinColorValue(this._handle, key, out value);
    [Changes("Appearance.Field.SkinColor")]
    public bool AddSkinColor(in NativeString256 key, in Vector4 value) => AppearanceAccessors.AddSkinColor(this._handle, key, value);
    [Changes("Appearance.Field.SkinColor")]
    public void ClearSkinColor() => AppearanceAccessors.ClearSkinColor(this._handle);
    [Changes("Appearance.Field.SkinColor")]
    public bool RemoveSkinColor(in NativeString256 key) => AppearanceAccessors.RemoveSkinColor(this._handle, key);
    /// <summary>
    /// BoneScaling has the same float-valued member set; its setters and Add take the value as an
    /// in parameter like the other groups, so a literal float can be passed as well as a variable.
    /// </summary>
    public NativeDictionary<NativeString256, float, NativeStringHash256>.ReadOnly GetBoneScaling() => AppearanceAccessors.GetBoneScaling(this._handle);
    [Changes("Appearance.Field.BoneScaling")]
    public void SetBoneScaling(in NativeDictionary<NativeString256, float, NativeStringHash256> value) => AppearanceAccessors.SetBoneScaling(this._handle, value);
    public float GetBoneScaling(in NativeString256 key) => AppearanceAccessors.GetBoneScaling(this._handle, key);
    [Changes("Appearance.Field.BoneScaling")]
    public void SetBoneScaling(in NativeString256 key, in float value) => AppearanceAccessors.SetBoneScaling(this._handle, key, value);
    public bool ContainsBoneScalingKey(in NativeString256 key) => AppearanceAccessors.ContainsBoneScalingKey(this._handle, key);
    public bool ContainsBoneScaling(in NativeString256 key, in float value) => AppearanceAccessors.ContainsBoneScaling(this._handle, key, value);
    public bool TryGetBoneScalingValue(in NativeString256 key, out float value) => AppearanceAccessors.TryGetBoneScalingValue(this._handle, key, out value);
    [Changes("Appearance.Field.BoneScaling")]
    public bool AddBoneScaling(in NativeString256 key, in float value) => AppearanceAccessors.AddBoneScaling(this._handle, key, value);
    [Changes("Appearance.Field.BoneScaling")]
    public void ClearBoneScaling() => AppearanceAccessors.ClearBoneScaling(this._handle);
    [Changes("Appearance.Field.BoneScaling")]
    public bool RemoveBoneScaling(in NativeString256 key) => AppearanceAccessors.RemoveBoneScaling(this._handle, key);
    /// <summary>
    /// FaceMatOverride is the one map whose values are also NativeString256; the key type and the
    /// NativeStringHash256 hasher are shared with the other four maps.
    /// </summary>
    public NativeDictionary<NativeString256, NativeString256, NativeStringHash256>.ReadOnly GetFaceMatOverride() => AppearanceAccessors.GetFaceMatOverride(this._handle);
    [Changes("Appearance.Field.FaceMatOverride")]
    public void SetFaceMatOverride(in NativeDictionary<NativeString256, NativeString256, NativeStringHash256> value) => AppearanceAccessors.SetFaceMatOverride(this._handle, value);
    /// <summary>
    /// Returns the mapped string for a key directly; as with the other per-key getters,
    /// TryGetFaceMatOverrideValue is the form with a bool result.
    /// </summary>
    public NativeString256 GetFaceMatOverride(in NativeString256 key) => AppearanceAccessors.GetFaceMatOverride(this._handle, key);
    [Changes("Appearance.Field.FaceMatOverride")]
    public void SetFaceMatOverride(in NativeString256 key, in NativeString256 value) => AppearanceAccessors.SetFaceMatOverride(this._handle, key, value);
    public bool ContainsFaceMatOverrideKey(in NativeString256 key) => AppearanceAccessors.ContainsFaceMatOverrideKey(this._handle, key);
    public bool ContainsFaceMatOverride(in NativeString256 key, in NativeString256 value) => AppearanceAccessors.ContainsFaceMatOverride(this._handle, key, value);
    public bool TryGetFaceMatOverrideValue(in NativeString256 key, out NativeString256 value) => AppearanceAccessors.TryGetFaceMatOverrideValue(this._handle, key, out value);
    [Changes("Appearance.Field.FaceMatOverride")]
    public bool AddFaceMatOverride(in NativeString256 key, in NativeString256 value) => AppearanceAccessors.AddFaceMatOverride(this._handle, key, value);
    [Changes("Appearance.Field.FaceMatOverride")]
    public void ClearFaceMatOverride() => AppearanceAccessors.ClearFaceMatOverride(this._handle);
    [Changes("Appearance.Field.FaceMatOverride")]
    public bool RemoveFaceMatOverride(in NativeString256 key) => AppearanceAccessors.RemoveFaceMatOverride(this._handle, key);
    /// <summary>
    /// The counts go through their accessor on every access and carry no Changes tag, since they
    /// only read.
    /// </summary>
    public int FaceMorphCount => AppearanceAccessors.FaceMorphCount(this._handle);
    public int SkinParamCount => AppearanceAccessors.SkinParamCount(this._handle);
    public int SkinColorCount => AppearanceAccessors.SkinColorCount(this._handle);
    public int BoneScalingCount => AppearanceAccessors.BoneScalingCount(this._handle);
    public int FaceMatOverrideCount => AppearanceAccessors.FaceMatOverrideCount(this._handle);

    /// <summary>
    /// Registers the handler in the create registry under AppearanceAccessors.Components, the same
    /// component set that queries of this view use.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveCreated(EntityHandler handler) => CreateHandlerRegistry.Observe(AppearanceAccessors.Components, handler);

    /// <summary>
    /// Mirror of ObserveCreated for the delete registry, keyed by the same component set.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveDeleted(EntityHandler handler) => DeleteHandlerRegistry.Observe(AppearanceAccessors.Components, handler);

    /// <summary>
    /// Static descriptors for every property and map, built from AppearanceComponent field
    /// identifiers; as static auto-property initializers they are created once when the class is
    /// first used and then shared.
    /// </summary>
    public static class Field {
        /// <summary>
        /// Describes the whole shape, tying the Appearance view to AppearanceComponent without
        /// naming any single field.
        /// </summary>
        public static Shape<Appearance> All { get; } = Shape.Of<Appearance, AppearanceComponent>();
        /// <summary>
        /// Each scalar descriptor pairs the view type and a value type with the matching
        /// AppearanceComponent.Fields entry; the generic value type agrees with the property type
        /// declared above, for example CharacterSex here and NativeString256 for the paths.
        /// </summary>
        public static Value<Appearance, CharacterSex> Sex { get; } = Value.Of<Appearance, AppearanceComponent, CharacterSex>(AppearanceComponent.Fields.Sex);
        public static Value<Appearance, NativeString256> RacePath { get; } = Value.Of<Appearance, AppearanceComponent, NativeString256>(AppearanceComponent.Fields.RacePath);
        public static Value<Appearance, NativeString256> EyeMaterialPath { get; } = Value.Of<Appearance, AppearanceComponent, NativeString256>(AppearanceComponent.Fields.EyeMaterialPath);
        public static Value<Appearance, NativeString256> FaceMorphsSourcePath { get; } = Value.Of<Appearance, AppearanceComponent, NativeString256>(AppearanceComponent.Fields.FaceMorphsSourcePath);
        public static Value<Appearance, NativeString256> FaceBaseMeshPath { get; } = Value.Of<Appearance, AppearanceComponent, NativeString256>(AppearanceComponent.Fields.FaceBaseMeshPath);
        public static Value<Appearance, NativeString256> SkinParameterDefinitionsPath { get; } = Value.Of<Appearance, AppearanceComponent, NativeString256>(AppearanceComponent.Fields.SkinParameterDefinitionsPath);
        public static Value<Appearance, NativeString256> HairPath { get; } = Value.Of<Appearance, AppearanceComponent, NativeString256>(AppearanceComponent.Fields.HairPath);
        public static Value<Appearance, NativeString256> EyebrowsPath { get; } = Value.Of<Appearance, AppearanceComponent, NativeString256>(AppearanceComponent.Fields.EyebrowsPath);
        public static Value<Appearance, NativeString256> MustachePath { get; } = Value.Of<Appearance, AppearanceComponent, NativeString256>(AppearanceComponent.Fields.MustachePath);
        public static Value<Appearance, NativeString256> BeardPath { get; } = Value.Of<Appearance, AppearanceComponent, NativeString256>(AppearanceComponent.Fields.BeardPath);
        /// <summary>
        /// The int descriptors follow the same pattern; SenescenceLevel and the five customisation
        /// indices each point at their own component field.
        /// </summary>
        public static Value<Appearance, int> SenescenceLevel { get; } = Value.Of<Appearance, AppearanceComponent, int>(AppearanceComponent.Fields.SenescenceLevel);
        public static Value<Appearance, int> CustomisationEyeMaterialIndex { get; } = Value.Of<Appearance, AppearanceComponent, int>(AppearanceComponent.Fields.CustomisationEyeMaterialIndex);
        public static Value<Appearance, int> CustomisationHairIndex { get; } = Value.Of<Appearance, AppearanceComponent, int>(AppearanceComponent.Fields.CustomisationHairIndex);
        public static Value<Appearance, int> CustomisationEyebrowsIndex { get; } = Value.Of<Appearance, AppearanceComponent, int>(AppearanceComponent.Fields.CustomisationEyebrowsIndex);
        public static Value<Appearance, int> CustomisationMustacheIndex { get; } = Value.Of<Appearance, AppearanceComponent, int>(AppearanceComponent.Fields.CustomisationMustacheIndex);
        public static Value<Appearance, int> CustomisationBeardIndex { get; } = Value.Of<Appearance, AppearanceComponent, int>(AppearanceComponent.Fields.CustomisationBeardIndex);
        /// <summary>
        /// Map descriptors also pass a CollectionAccess whose static lambda wraps a handle in
        /// AppearanceFaceMorph; being static, the lambda captures nothing, so the delegate holds no
        /// state from this class.
        /// </summary>
        public static Collection<Appearance, AppearanceFaceMorph> FaceMorph { get; } = Collection.Of<Appearance, AppearanceComponent, NativeDictionary<NativeString256, float, NativeStringHash256>, AppearanceFaceMorph>(AppearanceComponent.Fields.FaceMorph, new CollectionAccess<AppearanceFaceMorph>(static (in handle) => new AppearanceFaceMorph(handle)));
        public static Collection<Appearance, AppearanceSkinParam> SkinParam { get; } = Collection.Of<Appearance, AppearanceComponent, NativeDictionary<NativeString256, float, NativeStringHash256>, AppearanceSkinParam>(AppearanceComponent.Fields.SkinParam, new CollectionAccess<AppearanceSkinParam>(static (in handle) => new AppearanceSkinParam(handle)));
        public static Collection<Appearance, AppearanceSkinColor> SkinColor { get; } = Collection.Of<Appearance, AppearanceComponent, NativeDictionary<NativeString256, Vector4, NativeStringHash256>, AppearanceSkinColor>(AppearanceComponent.Fields.SkinColor, new CollectionAccess<AppearanceSkinColor>(static (in handle) => new AppearanceSkinColor(handle)));
        public static Collection<Appearance, AppearanceBoneScaling> BoneScaling { get; } = Collection.Of<Appearance, AppearanceComponent, NativeDictionary<NativeString256, float, NativeStringHash256>, AppearanceBoneScaling>(AppearanceComponent.Fields.BoneScaling, new CollectionAccess<AppearanceBoneScaling>(static (in handle) => new AppearanceBoneScaling(handle)));
        /// <summary>
        /// The last descriptor gives NativeString256 as both key and value type, matching the
        /// string-valued FaceMatOverride members, and the Changes path on those members names this
        /// property.
        /// </summary>
        public static Collection<Appearance, AppearanceFaceMatOverride> FaceMatOverride { get; } = Collection.Of<Appearance, AppearanceComponent, NativeDictionary<NativeString256, NativeString256, NativeStringHash256>, AppearanceFaceMatOverride>(AppearanceComponent.Fields.FaceMatOverride, new CollectionAccess<AppearanceFaceMatOverride>(static (in handle) => new AppearanceFaceMatOverride(handle)));
    }
}
