/*
 * Gives typed, dictionary-style access to five string-keyed appearance tables of an entity: face
 * morphs, skin parameters, skin colors, bone scaling and face material overrides. Each wrapper
 * holds only an entity handle and forwards every call, with that handle, to a matching static
 * method on AppearanceAccessors, so no table data lives in the wrapper itself. Keys are
 * NativeString256 values hashed by NativeStringHash256, and values are float, Vector4 or
 * NativeString256 depending on the table. As ref structs, the wrappers cannot be boxed, stored in
 * class fields, captured by lambdas or held across an await.
 */
using System.Buffers.Binary;
using System.Numerics;
using System.Runtime.CompilerServices;
using BraviLor.Native.Container;
using BraviLor.SDK.Archetypes.Core;
using BraviLor.SDK.Entities;

namespace OblivionMP.SDK.Common.Archetypes.Mixins;

/// <summary>
/// Wraps the face morph table, whose values are floats keyed by name; build one from a handle at
/// the point of use, since a ref struct cannot be kept in a field.
/// </summary>
public readonly ref struct AppearanceFaceMorph(in EntityHandle handle)
{
    /// <summary>
    /// The only state. Every member passes it unchanged to AppearanceAccessors, so which entity's
    /// table a call touches depends on this handle alone.
    /// </summary>
    private readonly EntityHandle _handle = handle;

    /// <summary>
    /// Returns the ReadOnly view type, so entries cannot be changed through the result; use Set,
    /// Add, Remove or Clear for changes.
    /// </summary>
    public NativeDictionary<NativeString256, float, NativeStringHash256>.ReadOnly Get()
        => AppearanceAccessors.GetFaceMorph(in _handle);

    /// <summary>
    /// Replaces the whole table in one call, unlike the keyed overload, which writes a single
    /// entry.
    /// </summary>
    public void Set(in NativeDictionary<NativeString256, float, NativeStringHash256> value)
        => AppearanceAccessors.SetFaceMorph(in _handle, in value);

    /// <summary>
    /// Single-key lookup; where the key may be absent, TryGetValue reports absence through its bool
    /// result instead.
    /// </summary>
    public float Get(in NativeString256 key)
        => AppearanceAccessors.GetFaceMorph(in _handle, in key);

    public void Set(in NativeString256 key, in float value)
        => AppearanceAccessors.SetFaceMorph(in _handle, in key, in value);

    public bool ContainsKey(in NativeString256 key)
        => AppearanceAccessors.ContainsFaceMorphKey(in _handle, in key);

    /// <summary>
    /// Takes a value alongside the key, unlike ContainsKey, which tests the key alone.
    /// </summary>
    public bool Contains(in NativeString256 key, in float value)
        => AppearanceAccessors.ContainsFaceMorph(in _handle, in key, in value);

    public bool TryGetValue(in NativeString256 key, out float value)
        => AppearanceAccessors.TryGetFaceMorphValue(in _handle, in key, out value);

    /// <summary>
    /// Unlike the keyed Set, which returns nothing, Add returns the bool from AddFaceMorph as is.
    /// </summary>
    public bool Add(in NativeString256 key, in float value)
        => AppearanceAccessors.AddFaceMorph(in _handle, in key, in value);

    public void Clear()
        => AppearanceAccessors.ClearFaceMorph(in _handle);

    public bool Remove(in NativeString256 key)
        => AppearanceAccessors.RemoveFaceMorph(in _handle, in key);

    /// <summary>
    /// Not cached: each read calls FaceMorphCount again rather than storing a value in the wrapper.
    /// </summary>
    public int Count => AppearanceAccessors.FaceMorphCount(in _handle);
}

/// <summary>
/// Same member set as the face morph wrapper, over the skin parameter table with float values.
/// </summary>
public readonly ref struct AppearanceSkinParam(in EntityHandle handle)
{
    private readonly EntityHandle _handle = handle;

    /// <summary>
    /// As with face morphs, the whole-table read gives a ReadOnly view; write through the mutating
    /// members.
    /// </summary>
    public NativeDictionary<NativeString256, float, NativeStringHash256>.ReadOnly Get()
        => AppearanceAccessors.GetSkinParam(in _handle);

    public void Set(in NativeDictionary<NativeString256, float, NativeStringHash256> value)
        => AppearanceAccessors.SetSkinParam(in _handle, in value);

    public float Get(in NativeString256 key)
        => AppearanceAccessors.GetSkinParam(in _handle, in key);

    public void Set(in NativeString256 key, in float value)
        => AppearanceAccessors.SetSkinParam(in _handle, in key, in value);

    public bool ContainsKey(in NativeString256 key)
        => AppearanceAccessors.ContainsSkinParamKey(in _handle, in key);

    public bool Contains(in NativeString256 key, in float value)
        => AppearanceAccessors.ContainsSkinParam(in _handle, in key, in value);

    public bool TryGetValue(in NativeString256 key, out float value)
        => AppearanceAccessors.TryGetSkinParamValue(in _handle, in key, out value);

    public bool Add(in NativeString256 key, in float value)
        => AppearanceAccessors.AddSkinParam(in _handle, in key, in value);

    public void Clear()
        => AppearanceAccessors.ClearSkinParam(in _handle);

    public bool Remove(in NativeString256 key)
        => AppearanceAccessors.RemoveSkinParam(in _handle, in key);

    public int Count => AppearanceAccessors.SkinParamCount(in _handle);
}

/// <summary>
/// Same member set over the skin color table, whose values are Vector4 rather than float.
/// </summary>
public readonly ref struct AppearanceSkinColor(in EntityHandle handle)
{
    private readonly EntityHandle _handle = handle;

    public NativeDictionary<NativeString256, Vector4, NativeStringHash256>.ReadOnly Get()
        => AppearanceAccessors.GetSkinColor(in _handle);

    public void Set(in NativeDictionary<NativeString256, Vector4, NativeStringHash256> value)
        => AppearanceAccessors.SetSkinColor(in _handle, in value);

    public Vector4 Get(in NativeString256 key)
        => AppearanceAccessors.GetSkinColor(in _handle, in key);

    public void Set(in NativeString256 key, in Vector4 value)
        => AppearanceAccessors.SetSkinColor(in _handle, in key, in value);

    public bool ContainsKey(in NativeString256 key)
        => AppearanceAccessors.ContainsSkinColorKey(in _handle, in key);

    /// <summary>
    /// Contains takes a whole Vector4 together with the key, so all four components are passed in
    /// one argument.
    /// </summary>
    public bool Contains(in NativeString256 key, in Vector4 value)
        => AppearanceAccessors.ContainsSkinColor(in _handle, in key, in value);

    /// <summary>
    /// The out parameter is a Vector4 here, so a lookup yields all four components in one call.
    /// </summary>
    public bool TryGetValue(in NativeString256 key, out Vector4 value)
        => AppearanceAccessors.TryGetSkinColorValue(in _handle, in key, out value);

    public bool Add(in NativeString256 key, in Vector4 value)
        => AppearanceAccessors.AddSkinColor(in _handle, in key, in value);

    public void Clear()
        => AppearanceAccessors.ClearSkinColor(in _handle);

    public bool Remove(in NativeString256 key)
        => AppearanceAccessors.RemoveSkinColor(in _handle, in key);

    public int Count => AppearanceAccessors.SkinColorCount(in _handle);
}

/// <summary>
/// Same member set over the bone scaling table, with one float per name.
/// </summary>
public readonly ref struct AppearanceBoneScaling(in EntityHandle handle)
{
    private readonly EntityHandle _handle = handle;

    public NativeDictionary<NativeString256, float, NativeStringHash256>.ReadOnly Get()
        => AppearanceAccessors.GetBoneScaling(in _handle);

    public void Set(in NativeDictionary<NativeString256, float, NativeStringHash256> value)
        => AppearanceAccessors.SetBoneScaling(in _handle, in value);

    public float Get(in NativeString256 key)
        => AppearanceAccessors.GetBoneScaling(in _handle, in key);

    public void Set(in NativeString256 key, in float value)
        => AppearanceAccessors.SetBoneScaling(in _handle, in key, in value);

    public bool ContainsKey(in NativeString256 key)
        => AppearanceAccessors.ContainsBoneScalingKey(in _handle, in key);

    public bool Contains(in NativeString256 key, in float value)
        => AppearanceAccessors.ContainsBoneScaling(in _handle, in key, in value);

    public bool TryGetValue(in NativeString256 key, out float value)
        => AppearanceAccessors.TryGetBoneScalingValue(in _handle, in key, out value);

    public bool Add(in NativeString256 key, in float value)
        => AppearanceAccessors.AddBoneScaling(in _handle, in key, in value);

    public void Clear()
        => AppearanceAccessors.ClearBoneScaling(in _handle);

    public bool Remove(in NativeString256 key)
        => AppearanceAccessors.RemoveBoneScaling(in _handle, in key);

    /// <summary>
    /// Like the other Count properties, this asks the accessor on every read.
    /// </summary>
    public int Count => AppearanceAccessors.BoneScalingCount(in _handle);
}

/// <summary>
/// Same member set, but the values are NativeString256 as well, so the whole-table type names
/// NativeString256 twice and both keys and values are fixed-size native strings.
/// </summary>
public readonly ref struct AppearanceFaceMatOverride(in EntityHandle handle)
{
    private readonly EntityHandle _handle = handle;

    public NativeDictionary<NativeString256, NativeString256, NativeStringHash256>.ReadOnly Get()
        => AppearanceAccessors.GetFaceMatOverride(in _handle);

    public void Set(in NativeDictionary<NativeString256, NativeString256, NativeStringHash256> value)
        => AppearanceAccessors.SetFaceMatOverride(in _handle, in value);

    /// <summary>
    /// Returns a NativeString256 rather than a number, since each override maps one name to
    /// another.
    /// </summary>
    public NativeString256 Get(in NativeString256 key)
        => AppearanceAccessors.GetFaceMatOverride(in _handle, in key);

    public void Set(in NativeString256 key, in NativeString256 value)
        => AppearanceAccessors.SetFaceMatOverride(in _handle, in key, in value);

    public bool ContainsKey(in NativeString256 key)
        => AppearanceAccessors.ContainsFaceMatOverrideKey(in _handle, in key);

    public bool Contains(in NativeString256 key, in NativeString256 value)
        => AppearanceAccessors.ContainsFaceMatOverride(in _handle, in key, in value);

    public bool TryGetValue(in NativeString256 key, out NativeString256 value)
        => AppearanceAccessors.TryGetFaceMatOverrideValue(in _handle, in key, out value);

    public bool Add(in NativeString256 key, in NativeString256 value)
        => AppearanceAccessors.AddFaceMatOverride(in _handle, in key, in value);

    public void Clear()
        => AppearanceAccessors.ClearFaceMatOverride(in _handle);

    /// <summary>
    /// Passes back the bool from RemoveFaceMatOverride as is.
    /// </summary>
    public bool Remove(in NativeString256 key)
        => AppearanceAccessors.RemoveFaceMatOverride(in _handle, in key);

    public int Count => AppearanceAccessors.FaceMatOverrideCount(in _handle);
}
