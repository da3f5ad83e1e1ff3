/*
 * Reads and writes one entity's AppearanceComponent through an EntityHandle, so callers can work
 * on single fields without handling the whole component. Each scalar field has up to three forms.
 * A getter reads the component. A setter passes the new value to handle.Write, keyed by an
 * AppearanceComponent.Fields entry. A TryGet form checks that the component is present first. The
 * five dictionary fields (face morphs, skin params, skin colors, bone scaling and face material
 * overrides) offer whole-map and per-key reads, plus mutators that call methods on the component.
 * Every dictionary mutator first asks handle.Mirrors about its field and, when that is false,
 * returns without calling the component. The only state kept here is the shared Components set.
 */
using System.ComponentModel;
using System.Numerics;
using BraviLor.Native;
using BraviLor.Native.Container;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Entities;
using BraviLor.Relay.Common.Oblivion.ECS.Values;
using BraviLor.Relay.Common.Oblivion.ECS.Components;

namespace OblivionMP.SDK.Common.Archetypes.Mixins;



/// <summary>
/// Hides the class from IDE completion lists only. The attribute changes neither compilation nor
/// runtime, so existing calls from other code still bind to these members.
/// </summary>
[EditorBrowsable(EditorBrowsableState.Never)]
public static class AppearanceAccessors
{
    /// <summary>
    /// The get-only auto-property's initializer runs once, when the type is initialized, so every
    /// caller shares the same set. It names only AppearanceComponent, the one component type that
    /// every member here reads or writes.
    /// </summary>
    public static ComponentSet Components { get; } = ComponentSet.Of<AppearanceComponent>();

    /// <summary>
    /// A plain presence test, which the TryGet forms below repeat inside. Callers can use it before
    /// the plain getters, which go straight to GetComponent with no presence check of their own.
    /// </summary>
    public static bool Has(in EntityHandle handle) => handle.HasComponent<AppearanceComponent>();

    /// <summary>
    /// Reads the component and returns only Sex. Sex has a getter and a setter but no TryGet form,
    /// unlike every other scalar field in this class.
    /// </summary>
    public static CharacterSex GetSex(in EntityHandle handle) => handle.GetComponent<AppearanceComponent>().Sex;
    /// <summary>
    /// Sends one value through handle.Write instead of assigning into a component value. The type
    /// arguments pair AppearanceComponent with the value type CharacterSex, and the Fields entry
    /// selects which member receives it.
    /// </summary>
    public static void SetSex(in EntityHandle handle, CharacterSex value) => handle.Write<AppearanceComponent, CharacterSex>(AppearanceComponent.Fields.Sex, value);
    /// <summary>
    /// Each path field (race, eye material, face morph source, face base mesh, skin parameter
    /// definitions, hair, eyebrows, mustache and beard) has the same Get, Set and TryGet trio, all
    /// typed as NativeString256.
    /// </summary>
    public static NativeString256 GetRacePath(in EntityHandle handle) => handle.GetComponent<AppearanceComponent>().RacePath;
    public static void SetRacePath(in EntityHandle handle, NativeString256 value) => handle.Write<AppearanceComponent, NativeString256>(AppearanceComponent.Fields.RacePath, value);
    /// <summary>
    /// TryGetComponent stands in for GetComponent here, so an entity without the component yields
    /// false instead of reaching GetComponent. This shape repeats for every scalar field below
    /// except Sex.
    /// </summary>
    public static bool TryGetRacePath(in EntityHandle handle, out NativeString256 value)
    {
        if (handle.TryGetComponent<AppearanceComponent>(out var component))
        {
            value = component.RacePath;
            return true;
        }
        // C# requires an out parameter to be assigned on every path, so a miss stores default.
        // Callers should trust the returned bool, not the value.
        value = default;
        return false;
    }
    public static NativeString256 GetEyeMaterialPath(in EntityHandle handle) => handle.GetComponent<AppearanceComponent>().EyeMaterialPath;
    public static void SetEyeMaterialPath(in EntityHandle handle, NativeString256 value) => handle.Write<AppearanceComponent, NativeString256>(AppearanceComponent.Fields.EyeMaterialPath, value);
    public static bool TryGetEyeMaterialPath(in EntityHandle handle, out NativeString256 value)
    {
        if (handle.TryGetComponent<AppearanceComponent>(out var component))
        {
            value = component.EyeMaterialPath;
            return true;
        }
        value = default;
        return false;
    }
    /// <summary>
    /// Every getter fetches the component on its own. Reading several paths in a row therefore
    /// calls GetComponent once per field rather than once in total.
    /// </summary>
    public static NativeString256 GetFaceMorphsSourcePath(in EntityHandle handle) => handle.GetComponent<AppearanceComponent>().FaceMorphsSourcePath;
    public static void SetFaceMorphsSourcePath(in EntityHandle handle, NativeString256 value) => handle.Write<AppearanceComponent, NativeString256>(AppearanceComponent.Fields.FaceMorphsSourcePath, value);
    public static bool TryGetFaceMorphsSourcePath(in EntityHandle handle, out NativeString256 value)
    {
        if (handle.TryGetComponent<AppearanceComponent>(out var component))
        {
            value = component.FaceMorphsSourcePath;
            return true;
        }
        value = default;
        return false;
    }
    /// <summary>
    /// Writing the mesh path does not touch the morph source or material paths. Each setter writes
    /// only its own Fields entry, so keeping related paths consistent is up to the caller.
    /// </summary>
    public static NativeString256 GetFaceBaseMeshPath(in EntityHandle handle) => handle.GetComponent<AppearanceComponent>().FaceBaseMeshPath;
    public static void SetFaceBaseMeshPath(in EntityHandle handle, NativeString256 value) => handle.Write<AppearanceComponent, NativeString256>(AppearanceComponent.Fields.FaceBaseMeshPath, value);
    public static bool TryGetFaceBaseMeshPath(in EntityHandle handle, out NativeString256 value)
    {
        if (handle.TryGetComponent<AppearanceComponent>(out var component))
        {
            value = component.FaceBaseMeshPath;
            return true;
        }
        value = default;
        return false;
    }
    public static NativeString256 GetSkinParameterDefinitionsPath(in EntityHandle handle) => handle.GetComponent<AppearanceComponent>().SkinParameterDefinitionsPath;
    public static void SetSkinParameterDefinitionsPath(in EntityHandle handle, NativeString256 value) => handle.Write<AppearanceComponent, NativeString256>(AppearanceComponent.Fields.SkinParameterDefinitionsPath, value);
    public static bool TryGetSkinParameterDefinitionsPath(in EntityHandle handle, out NativeString256 value)
    {
        if (handle.TryGetComponent<AppearanceComponent>(out var component))
        {
            value = component.SkinParameterDefinitionsPath;
            return true;
        }
        value = default;
        return false;
    }
    /// <summary>
    /// The hair, eyebrows, mustache and beard paths sit apart from the Customisation index fields
    /// further down. No member here derives one from the other, so a caller must set both where
    /// both matter.
    /// </summary>
    public static NativeString256 GetHairPath(in EntityHandle handle) => handle.GetComponent<AppearanceComponent>().HairPath;
    public static void SetHairPath(in EntityHandle handle, NativeString256 value) => handle.Write<AppearanceComponent, NativeString256>(AppearanceComponent.Fields.HairPath, value);
    public static bool TryGetHairPath(in EntityHandle handle, out NativeString256 value)
    {
        if (handle.TryGetComponent<AppearanceComponent>(out var component))
        {
            value = component.HairPath;
            return true;
        }
        value = default;
        return false;
    }
    public static NativeString256 GetEyebrowsPath(in EntityHandle handle) => handle.GetComponent<AppearanceComponent>().EyebrowsPath;
    public static void SetEyebrowsPath(in EntityHandle handle, NativeString256 value) => handle.Write<AppearanceComponent, NativeString256>(AppearanceComponent.Fields.EyebrowsPath, value);
    public static bool TryGetEyebrowsPath(in EntityHandle handle, out NativeString256 value)
    {
        if (handle.TryGetComponent<AppearanceComponent>(out var component))
        {
            value = component.EyebrowsPath;
            return true;
        }
        value = default;
        return false;
    }
    public static NativeString256 GetMustachePath(in EntityHandle handle) => handle.GetComponent<AppearanceComponent>().MustachePath;
    public static void SetMustachePath(in EntityHandle handle, NativeString256 value) => handle.Write<AppearanceComponent, NativeString256>(AppearanceComponent.Fields.MustachePath, value);
    public static bool TryGetMustachePath(in EntityHandle handle, out NativeString256 value)
    {
        if (handle.TryGetComponent<AppearanceComponent>(out var component))
        {
            value = component.MustachePath;
            return true;
        }
        value = default;
        return false;
    }
    public static NativeString256 GetBeardPath(in EntityHandle handle) => handle.GetComponent<AppearanceComponent>().BeardPath;
    public static void SetBeardPath(in EntityHandle handle, NativeString256 value) => handle.Write<AppearanceComponent, NativeString256>(AppearanceComponent.Fields.BeardPath, value);
    public static bool TryGetBeardPath(in EntityHandle handle, out NativeString256 value)
    {
        if (handle.TryGetComponent<AppearanceComponent>(out var component))
        {
            value = component.BeardPath;
            return true;
        }
        value = default;
        return false;
    }
    /// <summary>
    /// Integer fields follow the same trio. The setter writes an int through the matching Fields
    /// entry, with no range check, so negative values are written as given.
    /// </summary>
    public static int GetSenescenceLevel(in EntityHandle handle) => handle.GetComponent<AppearanceComponent>().SenescenceLevel;
    public static void SetSenescenceLevel(in EntityHandle handle, int value) => handle.Write<AppearanceComponent, int>(AppearanceComponent.Fields.SenescenceLevel, value);
    public static bool TryGetSenescenceLevel(in EntityHandle handle, out int value)
    {
        if (handle.TryGetComponent<AppearanceComponent>(out var component))
        {
            value = component.SenescenceLevel;
            return true;
        }
        // For an int, a miss reports 0. For example, an entity without the component returns false
        // with 0, which by value alone cannot be told apart from a stored level of 0, so check the
        // flag.
        value = default;
        return false;
    }
    /// <summary>
    /// The five Customisation index fields are plain ints. Nothing here checks them against the
    /// path fields or any list, so any int, including -1, reaches the component through the setter
    /// unchanged.
    /// </summary>
    public static int GetCustomisationEyeMaterialIndex(in EntityHandle handle) => handle.GetComponent<AppearanceComponent>().CustomisationEyeMaterialIndex;
    public static void SetCustomisationEyeMaterialIndex(in EntityHandle handle, int value) => handle.Write<AppearanceComponent, int>(AppearanceComponent.Fields.CustomisationEyeMaterialIndex, value);
    public static bool TryGetCustomisationEyeMaterialIndex(in EntityHandle handle, out int value)
    {
        if (handle.TryGetComponent<AppearanceComponent>(out var component))
        {
            value = component.CustomisationEyeMaterialIndex;
            return true;
        }
        value = default;
        return false;
    }
    public static int GetCustomisationHairIndex(in EntityHandle handle) => handle.GetComponent<AppearanceComponent>().CustomisationHairIndex;
    public static void SetCustomisationHairIndex(in EntityHandle handle, int value) => handle.Write<AppearanceComponent, int>(AppearanceComponent.Fields.CustomisationHairIndex, value);
    public static bool TryGetCustomisationHairIndex(in EntityHandle handle, out int value)
    {
        if (handle.TryGetComponent<AppearanceComponent>(out var component))
        {
            value = component.CustomisationHairIndex;
            return true;
        }
        value = default;
        return false;
    }
    /// <summary>
    /// Like the other index accessors, this getter uses GetComponent directly. Use the TryGet form
    /// when the entity may lack the component.
    /// </summary>
    public static int GetCustomisationEyebrowsIndex(in EntityHandle handle) => handle.GetComponent<AppearanceComponent>().CustomisationEyebrowsIndex;
    public static void SetCustomisationEyebrowsIndex(in EntityHandle handle, int value) => handle.Write<AppearanceComponent, int>(AppearanceComponent.Fields.CustomisationEyebrowsIndex, value);
    public static bool TryGetCustomisationEyebrowsIndex(in EntityHandle handle, out int value)
    {
        if (handle.TryGetComponent<AppearanceComponent>(out var component))
        {
            value = component.CustomisationEyebrowsIndex;
            return true;
        }
        value = default;
        return false;
    }
    public static int GetCustomisationMustacheIndex(in EntityHandle handle) => handle.GetComponent<AppearanceComponent>().CustomisationMustacheIndex;
    public static void SetCustomisationMustacheIndex(in EntityHandle handle, int value) => handle.Write<AppearanceComponent, int>(AppearanceComponent.Fields.CustomisationMustacheIndex, value);
    public static bool TryGetCustomisationMustacheIndex(in EntityHandle handle, out int value)
    {
        if (handle.TryGetComponent<AppearanceComponent>(out var component))
        {
            value = component.CustomisationMustacheIndex;
            return true;
        }
        value = default;
        return false;
    }
    /// <summary>
    /// The beard index ends the scalar fields. Everything after this point works on
    /// dictionary-valued fields, which use the Mirrors guard instead of handle.Write.
    /// </summary>
    public static int GetCustomisationBeardIndex(in EntityHandle handle) => handle.GetComponent<AppearanceComponent>().CustomisationBeardIndex;
    public static void SetCustomisationBeardIndex(in EntityHandle handle, int value) => handle.Write<AppearanceComponent, int>(AppearanceComponent.Fields.CustomisationBeardIndex, value);
    public static bool TryGetCustomisationBeardIndex(in EntityHandle handle, out int value)
    {
        if (handle.TryGetComponent<AppearanceComponent>(out var component))
        {
            value = component.CustomisationBeardIndex;
            return true;
        }
        value = default;
        return false;
    }
    /// <summary>
    /// Returns the component's read-only view of the whole face morph map. The scoped modifier
    /// keeps the handle reference from escaping the call, and every dictionary member below takes
    /// the handle the same way.
    /// </summary>
    public static NativeDictionary<NativeString256, float, NativeStringHash256>.ReadOnly GetFaceMorph(scoped in EntityHandle handle) => handle.GetComponent<AppearanceComponent>().GetFaceMorph();
    /// <summary>
    /// Replaces the whole map through the component's SetFaceMorph, but only after Mirrors accepts
    /// the FaceMorph field for this handle. Otherwise the call ends with no effect and no signal to
    /// the caller.
    /// </summary>
    public static void SetFaceMorph(scoped in EntityHandle handle, in NativeDictionary<NativeString256, float, NativeStringHash256> value)
    {
        // The generic arguments repeat the field's exact dictionary type along with its Fields
        // entry. Every mutator for a map performs this check before touching the component.
        if (!handle.Mirrors<AppearanceComponent, NativeDictionary<NativeString256, float, NativeStringHash256>>(AppearanceComponent.Fields.FaceMorph))
        {
            return;
        }
        // Unlike the scalar setters, the change goes through a method on the value that
        // GetComponent returns, not through handle.Write.
        handle.GetComponent<AppearanceComponent>().SetFaceMorph(value);
    }
    /// <summary>
    /// Per-key reads skip the Mirrors check and pass straight to the component's GetFaceMorph(key).
    /// What an absent key produces is decided by that method, not here.
    /// </summary>
    public static float GetFaceMorph(scoped in EntityHandle handle, in NativeString256 key) => handle.GetComponent<AppearanceComponent>().GetFaceMorph(key);
    /// <summary>
    /// Guarded like the whole-map setter. When Mirrors answers false, the entry for the key keeps
    /// its old value and the caller is not told.
    /// </summary>
    public static void SetFaceMorph(scoped in EntityHandle handle, in NativeString256 key, in float value)
    {
        if (!handle.Mirrors<AppearanceComponent, NativeDictionary<NativeString256, float, NativeStringHash256>>(AppearanceComponent.Fields.FaceMorph))
        {
            return;
        }
        handle.GetComponent<AppearanceComponent>().SetFaceMorph(key, value);
    }
    /// <summary>
    /// Passes only the key. ContainsFaceMorph on the next line also passes the value, so the
    /// component's own check receives both.
    /// </summary>
    public static bool ContainsFaceMorphKey(scoped in EntityHandle handle, in NativeString256 key) => handle.GetComponent<AppearanceComponent>().ContainsFaceMorphKey(key);
    public static bool ContainsFaceMorph(scoped in EntityHandle handle, in NativeString256 key, in float value) => handle.GetComponent<AppearanceComponent>().ContainsFaceMorph(key, value);
    /// <summary>
    /// Here the bool comes from the component's key lookup. Unlike the scalar TryGet forms, there
    /// is no TryGetComponent step, so the component's presence is not tested first.
    /// </summary>
    public static bool TryGetFaceMorphValue(scoped in EntityHandle handle, in NativeString256 key, out float value) => handle.GetComponent<AppearanceComponent>().TryGetFaceMorphValue(key, out value);
    /// <summary>
    /// False has two sources: Mirrors rejecting the field, or the component's AddFaceMorph
    /// returning false. The caller cannot tell them apart from the result.
    /// </summary>
    public static bool AddFaceMorph(scoped in EntityHandle handle, in NativeString256 key, in float value)
    {
        if (!handle.Mirrors<AppearanceComponent, NativeDictionary<NativeString256, float, NativeStringHash256>>(AppearanceComponent.Fields.FaceMorph))
        {
            return false;
        }

        return handle.GetComponent<AppearanceComponent>().AddFaceMorph(key, value);
    }
    /// <summary>
    /// Guarded like the other mutators, so a rejected call leaves every existing face morph in
    /// place.
    /// </summary>
    public static void ClearFaceMorph(scoped in EntityHandle handle)
    {
        if (!handle.Mirrors<AppearanceComponent, NativeDictionary<NativeString256, float, NativeStringHash256>>(AppearanceComponent.Fields.FaceMorph))
        {
            return;
        }
        handle.GetComponent<AppearanceComponent>().ClearFaceMorph();
    }
    /// <summary>
    /// As with Add, false can come either from Mirrors rejecting FaceMorph or from the component's
    /// RemoveFaceMorph result.
    /// </summary>
    public static bool RemoveFaceMorph(scoped in EntityHandle handle, in NativeString256 key)
    {
        if (!handle.Mirrors<AppearanceComponent, NativeDictionary<NativeString256, float, NativeStringHash256>>(AppearanceComponent.Fields.FaceMorph))
        {
            return false;
        }

        return handle.GetComponent<AppearanceComponent>().RemoveFaceMorph(key);
    }
    /// <summary>
    /// The skin parameter members match the face morph set one for one: the same float map type and
    /// the same Mirrors guard, keyed by Fields.SkinParam instead.
    /// </summary>
    public static NativeDictionary<NativeString256, float, NativeStringHash256>.ReadOnly GetSkinParam(scoped in EntityHandle handle) => handle.GetComponent<AppearanceComponent>().GetSkinParam();
    public static void SetSkinParam(scoped in EntityHandle handle, in NativeDictionary<NativeString256, float, NativeStringHash256> value)
    {
        // Checks Fields.SkinParam, not FaceMorph. The two maps share one dictionary type, so a
        // block copied between them still compiles even if the Fields entry is left naming the
        // other field.
        if (!handle.Mirrors<AppearanceComponent, NativeDictionary<NativeString256, float, NativeStringHash256>>(AppearanceComponent.Fields.SkinParam))
        {
            return;
        }
        handle.GetComponent<AppearanceComponent>().SetSkinParam(value);
    }
    /// <summary>
    /// A direct per-key read from the component with no Mirrors check, as with every read in this
    /// class.
    /// </summary>
    public static float GetSkinParam(scoped in EntityHandle handle, in NativeString256 key) => handle.GetComponent<AppearanceComponent>().GetSkinParam(key);
    public static void SetSkinParam(scoped in EntityHandle handle, in NativeString256 key, in float value)
    {
        if (!handle.Mirrors<AppearanceComponent, NativeDictionary<NativeString256, float, NativeStringHash256>>(AppearanceComponent.Fields.SkinParam))
        {
            return;
        }
        handle.GetComponent<AppearanceComponent>().SetSkinParam(key, value);
    }
    public static bool ContainsSkinParamKey(scoped in EntityHandle handle, in NativeString256 key) => handle.GetComponent<AppearanceComponent>().ContainsSkinParamKey(key);
    public static bool ContainsSkinParam(scoped in EntityHandle handle, in NativeString256 key, in float value) => handle.GetComponent<AppearanceComponent>().ContainsSkinParam(key, value);
    public static bool TryGetSkinParamValue(scoped in EntityHandle handle, in NativeString256 key, out float value) => handle.GetComponent<AppearanceComponent>().TryGetSkinParamValue(key, out value);
    /// <summary>
    /// Add reaches the component's AddSkinParam only when Mirrors accepts SkinParam. Otherwise it
    /// returns false and the map is unchanged.
    /// </summary>
    public static bool AddSkinParam(scoped in EntityHandle handle, in NativeString256 key, in float value)
    {
        if (!handle.Mirrors<AppearanceComponent, NativeDictionary<NativeString256, float, NativeStringHash256>>(AppearanceComponent.Fields.SkinParam))
        {
            return false;
        }

        return handle.GetComponent<AppearanceComponent>().AddSkinParam(key, value);
    }
    /// <summary>
    /// Clearing the skin params is guarded like every other mutator, so a rejected call leaves all
    /// entries as they were.
    /// </summary>
    public static void ClearSkinParam(scoped in EntityHandle handle)
    {
        if (!handle.Mirrors<AppearanceComponent, NativeDictionary<NativeString256, float, NativeStringHash256>>(AppearanceComponent.Fields.SkinParam))
        {
            return;
        }
        handle.GetComponent<AppearanceComponent>().ClearSkinParam();
    }
    public static bool RemoveSkinParam(scoped in EntityHandle handle, in NativeString256 key)
    {
        if (!handle.Mirrors<AppearanceComponent, NativeDictionary<NativeString256, float, NativeStringHash256>>(AppearanceComponent.Fields.SkinParam))
        {
            return false;
        }

        return handle.GetComponent<AppearanceComponent>().RemoveSkinParam(key);
    }
    /// <summary>
    /// Skin colors are the only map with Vector4 values, so both the Mirrors type argument and the
    /// value parameters below use Vector4 rather than float.
    /// </summary>
    public static NativeDictionary<NativeString256, Vector4, NativeStringHash256>.ReadOnly GetSkinColor(scoped in EntityHandle handle) => handle.GetComponent<AppearanceComponent>().GetSkinColor();
    /// <summary>
    /// When writing the guard, the dictionary type inside Mirrors must be the Vector4 form. The
    /// float form here would name a different type from the field's.
    /// </summary>
    public static void SetSkinColor(scoped in EntityHandle handle, in NativeDictionary<NativeString256, Vector4, NativeStringHash256> value)
    {
        if (!handle.Mirrors<AppearanceComponent, NativeDictionary<NativeString256, Vector4, NativeStringHash256>>(AppearanceComponent.Fields.SkinColor))
        {
            return;
        }
        handle.GetComponent<AppearanceComponent>().SetSkinColor(value);
    }
    /// <summary>
    /// Vector4 is a struct, so the caller gets its own copy of the four components. Changing it
    /// does not alter the stored color until it is written back through a setter.
    /// </summary>
    public static Vector4 GetSkinColor(scoped in EntityHandle handle, in NativeString256 key) => handle.GetComponent<AppearanceComponent>().GetSkinColor(key);
    public static void SetSkinColor(scoped in EntityHandle handle, in NativeString256 key, in Vector4 value)
    {
        if (!handle.Mirrors<AppearanceComponent, NativeDictionary<NativeString256, Vector4, NativeStringHash256>>(AppearanceComponent.Fields.SkinColor))
        {
            return;
        }
        handle.GetComponent<AppearanceComponent>().SetSkinColor(key, value);
    }
    public static bool ContainsSkinColorKey(scoped in EntityHandle handle, in NativeString256 key) => handle.GetComponent<AppearanceComponent>().ContainsSkinColorKey(key);
    public static bool ContainsSkinColor(scoped in EntityHandle handle, in NativeString256 key, in Vector4 value) => handle.GetComponent<AppearanceComponent>().ContainsSkinColor(key, value);
    public static bool TryGetSkinColorValue(scoped in EntityHandle handle, in NativeString256 key, out Vector4 value) => handle.GetComponent<AppearanceComponent>().TryGetSkinColorValue(key, out value);
    /// <summary>
    /// Add passes the key and color to the component only after the SkinColor Mirrors check.
    /// Otherwise it returns false.
    /// </summary>
    public static bool AddSkinColor(scoped in EntityHandle handle, in NativeString256 key, in Vector4 value)
    {
        if (!handle.Mirrors<AppearanceComponent, NativeDictionary<NativeString256, Vector4, NativeStringHash256>>(AppearanceComponent.Fields.SkinColor))
        {
            return false;
        }

        return handle.GetComponent<AppearanceComponent>().AddSkinColor(key, value);
    }
    public static void ClearSkinColor(scoped in EntityHandle handle)
    {
        if (!handle.Mirrors<AppearanceComponent, NativeDictionary<NativeString256, Vector4, NativeStringHash256>>(AppearanceComponent.Fields.SkinColor))
        {
            return;
        }
        handle.GetComponent<AppearanceComponent>().ClearSkinColor();
    }
    /// <summary>
    /// Remove is guarded the same way. A false result covers both a rejected field and the
    /// component's own Remove result.
    /// </summary>
    public static bool RemoveSkinColor(scoped in EntityHandle handle, in NativeString256 key)
    {
        if (!handle.Mirrors<AppearanceComponent, NativeDictionary<NativeString256, Vector4, NativeStringHash256>>(AppearanceComponent.Fields.SkinColor))
        {
            return false;
        }

        return handle.GetComponent<AppearanceComponent>().RemoveSkinColor(key);
    }
    /// <summary>
    /// Bone scaling uses the same float map shape as face morphs and skin params, guarded by
    /// Fields.BoneScaling.
    /// </summary>
    public static NativeDictionary<NativeString256, float, NativeStringHash256>.ReadOnly GetBoneScaling(scoped in EntityHandle handle) => handle.GetComponent<AppearanceComponent>().GetBoneScaling();
    public static void SetBoneScaling(scoped in EntityHandle handle, in NativeDictionary<NativeString256, float, NativeStringHash256> value)
    {
        if (!handle.Mirrors<AppearanceComponent, NativeDictionary<NativeString256, float, NativeStringHash256>>(AppearanceComponent.Fields.BoneScaling))
        {
            return;
        }
        handle.GetComponent<AppearanceComponent>().SetBoneScaling(value);
    }
    public static float GetBoneScaling(scoped in EntityHandle handle, in NativeString256 key) => handle.GetComponent<AppearanceComponent>().GetBoneScaling(key);
    /// <summary>
    /// Sets one bone's entry only when Mirrors accepts BoneScaling. Other keys in the map are not
    /// touched by this call.
    /// </summary>
    public static void SetBoneScaling(scoped in EntityHandle handle, in NativeString256 key, in float value)
    {
        if (!handle.Mirrors<AppearanceComponent, NativeDictionary<NativeString256, float, NativeStringHash256>>(AppearanceComponent.Fields.BoneScaling))
        {
            return;
        }
        handle.GetComponent<AppearanceComponent>().SetBoneScaling(key, value);
    }
    public static bool ContainsBoneScalingKey(scoped in EntityHandle handle, in NativeString256 key) => handle.GetComponent<AppearanceComponent>().ContainsBoneScalingKey(key);
    public static bool ContainsBoneScaling(scoped in EntityHandle handle, in NativeString256 key, in float value) => handle.GetComponent<AppearanceComponent>().ContainsBoneScaling(key, value);
    public static bool TryGetBoneScalingValue(scoped in EntityHandle handle, in NativeString256 key, out float value) => handle.GetComponent<AppearanceComponent>().TryGetBoneScalingValue(key, out value);
    /// <summary>
    /// Returns false without calling the component when Mirrors rejects BoneScaling. Otherwise it
    /// returns the component's AddBoneScaling result.
    /// </summary>
    public static bool AddBoneScaling(scoped in EntityHandle handle, in NativeString256 key, in float value)
    {
        if (!handle.Mirrors<AppearanceComponent, NativeDictionary<NativeString256, float, NativeStringHash256>>(AppearanceComponent.Fields.BoneScaling))
        {
            return false;
        }

        return handle.GetComponent<AppearanceComponent>().AddBoneScaling(key, value);
    }
    public static void ClearBoneScaling(scoped in EntityHandle handle)
    {
        if (!handle.Mirrors<AppearanceComponent, NativeDictionary<NativeString256, float, NativeStringHash256>>(AppearanceComponent.Fields.BoneScaling))
        {
            return;
        }
        handle.GetComponent<AppearanceComponent>().ClearBoneScaling();
    }
    public static bool RemoveBoneScaling(scoped in EntityHandle handle, in NativeString256 key)
    {
        if (!handle.Mirrors<AppearanceComponent, NativeDictionary<NativeString256, float, NativeStringHash256>>(AppearanceComponent.Fields.BoneScaling))
        {
            return false;
        }

        return handle.GetComponent<AppearanceComponent>().RemoveBoneScaling(key);
    }
    /// <summary>
    /// The face material override map is the only one whose values are also NativeString256, so
    /// lookups and additions below pass a string value rather than a number.
    /// </summary>
    public static NativeDictionary<NativeString256, NativeString256, NativeStringHash256>.ReadOnly GetFaceMatOverride(scoped in EntityHandle handle) => handle.GetComponent<AppearanceComponent>().GetFaceMatOverride();
    public static void SetFaceMatOverride(scoped in EntityHandle handle, in NativeDictionary<NativeString256, NativeString256, NativeStringHash256> value)
    {
        if (!handle.Mirrors<AppearanceComponent, NativeDictionary<NativeString256, NativeString256, NativeStringHash256>>(AppearanceComponent.Fields.FaceMatOverride))
        {
            return;
        }
        handle.GetComponent<AppearanceComponent>().SetFaceMatOverride(value);
    }
    /// <summary>
    /// Returns the stored NativeString256 for the key straight from the component. No Mirrors check
    /// applies, as with every read here.
    /// </summary>
    public static NativeString256 GetFaceMatOverride(scoped in EntityHandle handle, in NativeString256 key) => handle.GetComponent<AppearanceComponent>().GetFaceMatOverride(key);
    public static void SetFaceMatOverride(scoped in EntityHandle handle, in NativeString256 key, in NativeString256 value)
    {
        if (!handle.Mirrors<AppearanceComponent, NativeDictionary<NativeString256, NativeString256, NativeStringHash256>>(AppearanceComponent.Fields.FaceMatOverride))
        {
            return;
        }
        handle.GetComponent<AppearanceComponent>().SetFaceMatOverride(key, value);
    }
    public static bool ContainsFaceMatOverrideKey(scoped in EntityHandle handle, in NativeString256 key) => handle.GetComponent<AppearanceComponent>().ContainsFaceMatOverrideKey(key);
    /// <summary>
    /// Hands both the key and the expected value to the component's ContainsFaceMatOverride, with
    /// no guard, like the other Contains forms.
    /// </summary>
    public static bool ContainsFaceMatOverride(scoped in EntityHandle handle, in NativeString256 key, in NativeString256 value) => handle.GetComponent<AppearanceComponent>().ContainsFaceMatOverride(key, value);
    public static bool TryGetFaceMatOverrideValue(scoped in EntityHandle handle, in NativeString256 key, out NativeString256 value) => handle.GetComponent<AppearanceComponent>().TryGetFaceMatOverrideValue(key, out value);
    /// <summary>
    /// Guarded by the FaceMatOverride Mirrors check. Otherwise it returns the component's
    /// AddFaceMatOverride result.
    /// </summary>
    public static bool AddFaceMatOverride(scoped in EntityHandle handle, in NativeString256 key, in NativeString256 value)
    {
        if (!handle.Mirrors<AppearanceComponent, NativeDictionary<NativeString256, NativeString256, NativeStringHash256>>(AppearanceComponent.Fields.FaceMatOverride))
        {
            return false;
        }

        return handle.GetComponent<AppearanceComponent>().AddFaceMatOverride(key, value);
    }
    public static void ClearFaceMatOverride(scoped in EntityHandle handle)
    {
        if (!handle.Mirrors<AppearanceComponent, NativeDictionary<NativeString256, NativeString256, NativeStringHash256>>(AppearanceComponent.Fields.FaceMatOverride))
        {
            return;
        }
        handle.GetComponent<AppearanceComponent>().ClearFaceMatOverride();
    }
    /// <summary>
    /// The last mutator in the class follows the same pattern: reject through Mirrors with false,
    /// or pass the key to the component's RemoveFaceMatOverride.
    /// </summary>
    public static bool RemoveFaceMatOverride(scoped in EntityHandle handle, in NativeString256 key)
    {
        if (!handle.Mirrors<AppearanceComponent, NativeDictionary<NativeString256, NativeString256, NativeStringHash256>>(AppearanceComponent.Fields.FaceMatOverride))
        {
            return false;
        }

        return handle.GetComponent<AppearanceComponent>().RemoveFaceMatOverride(key);
    }
    /// <summary>
    /// The count accessors read each map's size property from the component. As reads, they skip
    /// Mirrors and use GetComponent directly.
    /// </summary>
    public static int FaceMorphCount(scoped in EntityHandle handle) => handle.GetComponent<AppearanceComponent>().FaceMorphCount;
    public static int SkinParamCount(scoped in EntityHandle handle) => handle.GetComponent<AppearanceComponent>().SkinParamCount;
    public static int SkinColorCount(scoped in EntityHandle handle) => handle.GetComponent<AppearanceComponent>().SkinColorCount;
    public static int BoneScalingCount(scoped in EntityHandle handle) => handle.GetComponent<AppearanceComponent>().BoneScalingCount;
    /// <summary>
    /// FaceMatOverrideCount completes the set: one count per map, five in all, matching the five
    /// dictionary fields above.
    /// </summary>
    public static int FaceMatOverrideCount(scoped in EntityHandle handle) => handle.GetComponent<AppearanceComponent>().FaceMatOverrideCount;
}
