// ReSharper disable all
#nullable enable
using System.ComponentModel;
using System.Numerics;
using System.Runtime.CompilerServices;
using BraviLor.Native.Container;
using BraviLor.Relay.Common.Oblivion.ECS.Components;
using BraviLor.Relay.Common.Oblivion.ECS.Values;
using BraviLor.SDK;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Archetypes.Access;
using BraviLor.SDK.Attributes;
using BraviLor.SDK.Attributes.Generated;
using BraviLor.SDK.Entities;
using OblivionMP.SDK.Common.Archetypes.Mixins;


namespace OblivionMP.SDK.Common.Archetypes.Mixins;

[ArchetypeMixin(Replication.OwnershipBased)]
[ExplicitComponent(typeof(AppearanceComponent))]
[ExplicitCollection("FaceMorph")]
[ExplicitCollection("SkinParam")]
[ExplicitCollection("SkinColor")]
[ExplicitCollection("BoneScaling")]
[ExplicitCollection("FaceMatOverride")]
public readonly struct Appearance : IArchetypeMixin, IArchetypeQueryable, IEntityShape
{
    private readonly EntityHandle _handle;
    
    public BraviLor.Relay.Common.Oblivion.ECS.Values.CharacterSex Sex
    {
        get => AppearanceAccessors.GetSex(in _handle);
        set => AppearanceAccessors.SetSex(in _handle, value);
    }
    
    public BraviLor.Native.Container.NativeString256 RacePath
    {
        get => AppearanceAccessors.GetRacePath(in _handle);
        set => AppearanceAccessors.SetRacePath(in _handle, value);
    }
    
    public BraviLor.Native.Container.NativeString256 EyeMaterialPath
    {
        get => AppearanceAccessors.GetEyeMaterialPath(in _handle);
        set => AppearanceAccessors.SetEyeMaterialPath(in _handle, value);
    }
    
    public BraviLor.Native.Container.NativeString256 FaceMorphsSourcePath
    {
        get => AppearanceAccessors.GetFaceMorphsSourcePath(in _handle);
        set => AppearanceAccessors.SetFaceMorphsSourcePath(in _handle, value);
    }
    
    public BraviLor.Native.Container.NativeString256 FaceBaseMeshPath
    {
        get => AppearanceAccessors.GetFaceBaseMeshPath(in _handle);
        set => AppearanceAccessors.SetFaceBaseMeshPath(in _handle, value);
    }
    
    public BraviLor.Native.Container.NativeString256 SkinParameterDefinitionsPath
    {
        get => AppearanceAccessors.GetSkinParameterDefinitionsPath(in _handle);
        set => AppearanceAccessors.SetSkinParameterDefinitionsPath(in _handle, value);
    }
    
    public BraviLor.Native.Container.NativeString256 HairPath
    {
        get => AppearanceAccessors.GetHairPath(in _handle);
        set => AppearanceAccessors.SetHairPath(in _handle, value);
    }
    
    public BraviLor.Native.Container.NativeString256 EyebrowsPath
    {
        get => AppearanceAccessors.GetEyebrowsPath(in _handle);
        set => AppearanceAccessors.SetEyebrowsPath(in _handle, value);
    }
    
    public BraviLor.Native.Container.NativeString256 MustachePath
    {
        get => AppearanceAccessors.GetMustachePath(in _handle);
        set => AppearanceAccessors.SetMustachePath(in _handle, value);
    }
    
    public BraviLor.Native.Container.NativeString256 BeardPath
    {
        get => AppearanceAccessors.GetBeardPath(in _handle);
        set => AppearanceAccessors.SetBeardPath(in _handle, value);
    }
    
    public int SenescenceLevel
    {
        get => AppearanceAccessors.GetSenescenceLevel(in _handle);
        set => AppearanceAccessors.SetSenescenceLevel(in _handle, value);
    }
    
    public int CustomisationEyeMaterialIndex
    {
        get => AppearanceAccessors.GetCustomisationEyeMaterialIndex(in _handle);
        set => AppearanceAccessors.SetCustomisationEyeMaterialIndex(in _handle, value);
    }
    
    public int CustomisationHairIndex
    {
        get => AppearanceAccessors.GetCustomisationHairIndex(in _handle);
        set => AppearanceAccessors.SetCustomisationHairIndex(in _handle, value);
    }
    
    public int CustomisationEyebrowsIndex
    {
        get => AppearanceAccessors.GetCustomisationEyebrowsIndex(in _handle);
        set => AppearanceAccessors.SetCustomisationEyebrowsIndex(in _handle, value);
    }
    
    public int CustomisationMustacheIndex
    {
        get => AppearanceAccessors.GetCustomisationMustacheIndex(in _handle);
        set => AppearanceAccessors.SetCustomisationMustacheIndex(in _handle, value);
    }
    
    public int CustomisationBeardIndex
    {
        get => AppearanceAccessors.GetCustomisationBeardIndex(in _handle);
        set => AppearanceAccessors.SetCustomisationBeardIndex(in _handle, value);
    }
    
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Appearance(EntityHandle handle) { _handle = handle; }

    EntityHandle IArchetypeQueryable.Handle { get => _handle; init => _handle = value; }
    EntityHandle IEntityShape.Handle => _handle;
    ComponentSet IArchetypeQueryable.Components => AppearanceAccessors.Components;

    public Appearance Keep() => this;

    public NativeDictionary<NativeString256, float, NativeStringHash256>.ReadOnly GetFaceMorph() => AppearanceAccessors.GetFaceMorph(in _handle);

    [Changes("Appearance.Field.FaceMorph")]
    public void SetFaceMorph(in NativeDictionary<NativeString256, float, NativeStringHash256> value)
        => AppearanceAccessors.SetFaceMorph(in _handle, in value);

    public float GetFaceMorph(in NativeString256 key) => AppearanceAccessors.GetFaceMorph(in _handle, in key);

    [Changes("Appearance.Field.FaceMorph")]
    public void SetFaceMorph(in NativeString256 key, in float value)
        => AppearanceAccessors.SetFaceMorph(in _handle, in key, in value);

    public bool ContainsFaceMorphKey(in NativeString256 key) => AppearanceAccessors.ContainsFaceMorphKey(in _handle, in key);

    public bool ContainsFaceMorph(in NativeString256 key, in float value) => AppearanceAccessors.ContainsFaceMorph(in _handle, in key, in value);

    public bool TryGetFaceMorphValue(in NativeString256 key, out float value) => AppearanceAccessors.TryGetFaceMorphValue(in _handle, in key, out value);

    [Changes("Appearance.Field.FaceMorph")]
    public bool AddFaceMorph(in NativeString256 key, in float value) => AppearanceAccessors.AddFaceMorph(in _handle, in key, in value);

    [Changes("Appearance.Field.FaceMorph")]
    public void ClearFaceMorph() => AppearanceAccessors.ClearFaceMorph(in _handle);

    [Changes("Appearance.Field.FaceMorph")]
    public bool RemoveFaceMorph(in NativeString256 key) => AppearanceAccessors.RemoveFaceMorph(in _handle, in key);

    public NativeDictionary<NativeString256, float, NativeStringHash256>.ReadOnly GetSkinParam() => AppearanceAccessors.GetSkinParam(in _handle);

    [Changes("Appearance.Field.SkinParam")]
    public void SetSkinParam(in NativeDictionary<NativeString256, float, NativeStringHash256> value)
        => AppearanceAccessors.SetSkinParam(in _handle, in value);

    public float GetSkinParam(in NativeString256 key) => AppearanceAccessors.GetSkinParam(in _handle, in key);

    [Changes("Appearance.Field.SkinParam")]
    public void SetSkinParam(in NativeString256 key, in float value)
        => AppearanceAccessors.SetSkinParam(in _handle, in key, in value);

    public bool ContainsSkinParamKey(in NativeString256 key) => AppearanceAccessors.ContainsSkinParamKey(in _handle, in key);

    public bool ContainsSkinParam(in NativeString256 key, in float value) => AppearanceAccessors.ContainsSkinParam(in _handle, in key, in value);

    public bool TryGetSkinParamValue(in NativeString256 key, out float value) => AppearanceAccessors.TryGetSkinParamValue(in _handle, in key, out value);

    [Changes("Appearance.Field.SkinParam")]
    public bool AddSkinParam(in NativeString256 key, in float value) => AppearanceAccessors.AddSkinParam(in _handle, in key, in value);

    [Changes("Appearance.Field.SkinParam")]
    public void ClearSkinParam() => AppearanceAccessors.ClearSkinParam(in _handle);

    [Changes("Appearance.Field.SkinParam")]
    public bool RemoveSkinParam(in NativeString256 key) => AppearanceAccessors.RemoveSkinParam(in _handle, in key);

    public NativeDictionary<NativeString256, Vector4, NativeStringHash256>.ReadOnly GetSkinColor() => AppearanceAccessors.GetSkinColor(in _handle);

    [Changes("Appearance.Field.SkinColor")]
    public void SetSkinColor(in NativeDictionary<NativeString256, Vector4, NativeStringHash256> value)
        => AppearanceAccessors.SetSkinColor(in _handle, in value);

    public Vector4 GetSkinColor(in NativeString256 key) => AppearanceAccessors.GetSkinColor(in _handle, in key);

    [Changes("Appearance.Field.SkinColor")]
    public void SetSkinColor(in NativeString256 key, in Vector4 value)
        => AppearanceAccessors.SetSkinColor(in _handle, in key, in value);

    public bool ContainsSkinColorKey(in NativeString256 key) => AppearanceAccessors.ContainsSkinColorKey(in _handle, in key);

    public bool ContainsSkinColor(in NativeString256 key, in Vector4 value) => AppearanceAccessors.ContainsSkinColor(in _handle, in key, in value);

    public bool TryGetSkinColorValue(in NativeString256 key, out Vector4 value) => AppearanceAccessors.TryGetSkinColorValue(in _handle, in key, out value);

    [Changes("Appearance.Field.SkinColor")]
    public bool AddSkinColor(in NativeString256 key, in Vector4 value) => AppearanceAccessors.AddSkinColor(in _handle, in key, in value);

    [Changes("Appearance.Field.SkinColor")]
    public void ClearSkinColor() => AppearanceAccessors.ClearSkinColor(in _handle);

    [Changes("Appearance.Field.SkinColor")]
    public bool RemoveSkinColor(in NativeString256 key) => AppearanceAccessors.RemoveSkinColor(in _handle, in key);

    public NativeDictionary<NativeString256, float, NativeStringHash256>.ReadOnly GetBoneScaling() => AppearanceAccessors.GetBoneScaling(in _handle);

    [Changes("Appearance.Field.BoneScaling")]
    public void SetBoneScaling(in NativeDictionary<NativeString256, float, NativeStringHash256> value)
        => AppearanceAccessors.SetBoneScaling(in _handle, in value);

    public float GetBoneScaling(in NativeString256 key) => AppearanceAccessors.GetBoneScaling(in _handle, in key);

    [Changes("Appearance.Field.BoneScaling")]
    public void SetBoneScaling(in NativeString256 key, in float value)
        => AppearanceAccessors.SetBoneScaling(in _handle, in key, in value);

    public bool ContainsBoneScalingKey(in NativeString256 key) => AppearanceAccessors.ContainsBoneScalingKey(in _handle, in key);

    public bool ContainsBoneScaling(in NativeString256 key, in float value) => AppearanceAccessors.ContainsBoneScaling(in _handle, in key, in value);

    public bool TryGetBoneScalingValue(in NativeString256 key, out float value) => AppearanceAccessors.TryGetBoneScalingValue(in _handle, in key, out value);

    [Changes("Appearance.Field.BoneScaling")]
    public bool AddBoneScaling(in NativeString256 key, in float value) => AppearanceAccessors.AddBoneScaling(in _handle, in key, in value);

    [Changes("Appearance.Field.BoneScaling")]
    public void ClearBoneScaling() => AppearanceAccessors.ClearBoneScaling(in _handle);

    [Changes("Appearance.Field.BoneScaling")]
    public bool RemoveBoneScaling(in NativeString256 key) => AppearanceAccessors.RemoveBoneScaling(in _handle, in key);

    public NativeDictionary<NativeString256, NativeString256, NativeStringHash256>.ReadOnly GetFaceMatOverride() => AppearanceAccessors.GetFaceMatOverride(in _handle);

    [Changes("Appearance.Field.FaceMatOverride")]
    public void SetFaceMatOverride(in NativeDictionary<NativeString256, NativeString256, NativeStringHash256> value)
        => AppearanceAccessors.SetFaceMatOverride(in _handle, in value);

    public NativeString256 GetFaceMatOverride(in NativeString256 key) => AppearanceAccessors.GetFaceMatOverride(in _handle, in key);

    [Changes("Appearance.Field.FaceMatOverride")]
    public void SetFaceMatOverride(in NativeString256 key, in NativeString256 value)
        => AppearanceAccessors.SetFaceMatOverride(in _handle, in key, in value);

    public bool ContainsFaceMatOverrideKey(in NativeString256 key) => AppearanceAccessors.ContainsFaceMatOverrideKey(in _handle, in key);

    public bool ContainsFaceMatOverride(in NativeString256 key, in NativeString256 value) => AppearanceAccessors.ContainsFaceMatOverride(in _handle, in key, in value);

    public bool TryGetFaceMatOverrideValue(in NativeString256 key, out NativeString256 value) => AppearanceAccessors.TryGetFaceMatOverrideValue(in _handle, in key, out value);

    [Changes("Appearance.Field.FaceMatOverride")]
    public bool AddFaceMatOverride(in NativeString256 key, in NativeString256 value) => AppearanceAccessors.AddFaceMatOverride(in _handle, in key, in value);

    [Changes("Appearance.Field.FaceMatOverride")]
    public void ClearFaceMatOverride() => AppearanceAccessors.ClearFaceMatOverride(in _handle);

    [Changes("Appearance.Field.FaceMatOverride")]
    public bool RemoveFaceMatOverride(in NativeString256 key) => AppearanceAccessors.RemoveFaceMatOverride(in _handle, in key);

    public int FaceMorphCount => AppearanceAccessors.FaceMorphCount(in _handle);

    public int SkinParamCount => AppearanceAccessors.SkinParamCount(in _handle);

    public int SkinColorCount => AppearanceAccessors.SkinColorCount(in _handle);

    public int BoneScalingCount => AppearanceAccessors.BoneScalingCount(in _handle);

    public int FaceMatOverrideCount => AppearanceAccessors.FaceMatOverrideCount(in _handle);

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveCreated(EntityHandler handler)
        => CreateHandlerRegistry.Observe(AppearanceAccessors.Components, handler);
    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveDeleted(EntityHandler handler)
        => DeleteHandlerRegistry.Observe(AppearanceAccessors.Components, handler);
    
    public static class Field
    {
        public static Shape<Appearance> All
            { get; } = Shape.Of<Appearance, AppearanceComponent>();
        
        public static Value<Appearance, CharacterSex> Sex { get; } =
            Value.Of<Appearance, AppearanceComponent, CharacterSex>(AppearanceComponent.Fields.Sex);
        
        public static Value<Appearance, NativeString256> RacePath { get; } =
            Value.Of<Appearance, AppearanceComponent, NativeString256>(AppearanceComponent.Fields.RacePath);
        
        public static Value<Appearance, NativeString256> EyeMaterialPath { get; } =
            Value.Of<Appearance, AppearanceComponent, NativeString256>(AppearanceComponent.Fields.EyeMaterialPath);
        
        public static Value<Appearance, NativeString256> FaceMorphsSourcePath { get; } =
            Value.Of<Appearance, AppearanceComponent, NativeString256>(AppearanceComponent.Fields.FaceMorphsSourcePath);
        
        public static Value<Appearance, NativeString256> FaceBaseMeshPath { get; } =
            Value.Of<Appearance, AppearanceComponent, NativeString256>(AppearanceComponent.Fields.FaceBaseMeshPath);
        
        public static Value<Appearance, NativeString256> SkinParameterDefinitionsPath { get; } =
            Value.Of<Appearance, AppearanceComponent, NativeString256>(AppearanceComponent.Fields.SkinParameterDefinitionsPath);
        
        public static Value<Appearance, NativeString256> HairPath { get; } =
            Value.Of<Appearance, AppearanceComponent, NativeString256>(AppearanceComponent.Fields.HairPath);
        
        public static Value<Appearance, NativeString256> EyebrowsPath { get; } =
            Value.Of<Appearance, AppearanceComponent, NativeString256>(AppearanceComponent.Fields.EyebrowsPath);
        
        public static Value<Appearance, NativeString256> MustachePath { get; } =
            Value.Of<Appearance, AppearanceComponent, NativeString256>(AppearanceComponent.Fields.MustachePath);
        
        public static Value<Appearance, NativeString256> BeardPath { get; } =
            Value.Of<Appearance, AppearanceComponent, NativeString256>(AppearanceComponent.Fields.BeardPath);
        
        public static Value<Appearance, int> SenescenceLevel { get; } =
            Value.Of<Appearance, AppearanceComponent, int>(AppearanceComponent.Fields.SenescenceLevel);
        
        public static Value<Appearance, int> CustomisationEyeMaterialIndex { get; } =
            Value.Of<Appearance, AppearanceComponent, int>(AppearanceComponent.Fields.CustomisationEyeMaterialIndex);
        
        public static Value<Appearance, int> CustomisationHairIndex { get; } =
            Value.Of<Appearance, AppearanceComponent, int>(AppearanceComponent.Fields.CustomisationHairIndex);
        
        public static Value<Appearance, int> CustomisationEyebrowsIndex { get; } =
            Value.Of<Appearance, AppearanceComponent, int>(AppearanceComponent.Fields.CustomisationEyebrowsIndex);
        
        public static Value<Appearance, int> CustomisationMustacheIndex { get; } =
            Value.Of<Appearance, AppearanceComponent, int>(AppearanceComponent.Fields.CustomisationMustacheIndex);
        
        public static Value<Appearance, int> CustomisationBeardIndex { get; } =
            Value.Of<Appearance, AppearanceComponent, int>(AppearanceComponent.Fields.CustomisationBeardIndex);
        
        public static Collection<Appearance, AppearanceFaceMorph>
            FaceMorph { get; } = Collection.Of<Appearance,
            AppearanceComponent,
            NativeDictionary<NativeString256, float, NativeStringHash256>,
            AppearanceFaceMorph>(
            AppearanceComponent.Fields.FaceMorph, new CollectionAccess<AppearanceFaceMorph>((in EntityHandle handle) => new AppearanceFaceMorph(in handle)));
        
        public static Collection<Appearance, AppearanceSkinParam>
            SkinParam { get; } = Collection.Of<Appearance,
            AppearanceComponent,
            NativeDictionary<NativeString256, float, NativeStringHash256>,
            AppearanceSkinParam>(
            AppearanceComponent.Fields.SkinParam, new CollectionAccess<AppearanceSkinParam>((in EntityHandle handle) => new AppearanceSkinParam(in handle)));
        
        public static Collection<Appearance, AppearanceSkinColor>
            SkinColor { get; } = Collection.Of<Appearance,
            AppearanceComponent,
            NativeDictionary<NativeString256, Vector4, NativeStringHash256>,
            AppearanceSkinColor>(
            AppearanceComponent.Fields.SkinColor, new CollectionAccess<AppearanceSkinColor>((in EntityHandle handle) => new AppearanceSkinColor(in handle)));
        
        public static Collection<Appearance, AppearanceBoneScaling>
            BoneScaling { get; } = Collection.Of<Appearance,
            AppearanceComponent,
            NativeDictionary<NativeString256, float, NativeStringHash256>,
            AppearanceBoneScaling>(
            AppearanceComponent.Fields.BoneScaling, new CollectionAccess<AppearanceBoneScaling>((in EntityHandle handle) => new AppearanceBoneScaling(in handle)));
        
        public static Collection<Appearance, AppearanceFaceMatOverride>
            FaceMatOverride { get; } = Collection.Of<Appearance,
            AppearanceComponent,
            NativeDictionary<NativeString256, NativeString256, NativeStringHash256>,
            AppearanceFaceMatOverride>(
            AppearanceComponent.Fields.FaceMatOverride, new CollectionAccess<AppearanceFaceMatOverride>((in EntityHandle handle) => new AppearanceFaceMatOverride(in handle)));
    }
}
