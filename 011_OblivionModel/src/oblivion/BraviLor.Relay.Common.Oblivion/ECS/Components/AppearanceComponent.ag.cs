/*
 * Holds a character's appearance: the sex, asset paths, customisation indices and several keyed
 * dictionaries. Each dictionary setter records its change as one bit in `_dirtyMask`, and that bit
 * is copied into `_apiMask` when `ComponentWriteContext.Current.AutoMarkApiOnWrite` is on; the
 * bits shown here are 19 for bone scaling, 20 for face material overrides and 21 for hair colour.
 * The `_SetFromApi` variants always set the API bit, and they stamp the conflict resolver's change
 * record for the given entity id with `LastObservedTime`. `Serialize` writes every field in a
 * fixed order, and `Deserialize` reads that same order back. It routes the values through the
 * public setters and uses per-dictionary `_threadLocal` buffers to stage the incoming entries.
 */
#nullable disable
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using LiteNetLib.Utils;
using BraviLor.Api.Multiplayer;
using BraviLor.Api.Multiplayer.Extensions;
using BraviLor.Relay.Common.Oblivion.ECS.Values;
using Friflo.Engine.ECS;
using BraviLor.Native.Container;
using BraviLor.Native.LowLevel;
using BraviLor.Native.Logging;
using BraviLor.Native.Serialization;
using System.Numerics;

namespace BraviLor.Relay.Common.Oblivion.ECS.Components;

public partial struct AppearanceComponent
{
    /// <summary>
    /// Removes one bone-scaling entry and returns whether the key was there. Bit 19 is set whatever
    /// the result, so removing an absent key still flags the field as changed.
    /// </summary>
    public bool RemoveBoneScaling(in NativeString256 key)
    {
        var result = _boneScaling.Remove(in key);
        _dirtyMask |= 1U << 19;
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
            _apiMask |= 1U << 19;
        return result;
    }
    /// <summary>
    /// Copies the incoming dictionary only when local storage was never allocated or its contents
    /// differ. In that case both masks get bit 19, without checking `AutoMarkApiOnWrite`. The
    /// conflict timestamp is written even when nothing was copied, so an unchanged API write still
    /// counts as the latest observation.
    /// </summary>
    private void BoneScaling_SetFromApi(NativeDictionary<NativeString256, float, NativeStringHash256> value, int id)
    {
        if (!_boneScaling.IsCreated || !_boneScaling.Equals(in value))
        {
            // `TryCreate` makes sure the backing storage exists before `Assign` fills it, because
            // `IsCreated` may be false on the first write.
            _boneScaling.TryCreate(AllocatorKind.Persistent);
            _boneScaling.Assign(in value);
            _dirtyMask |= 1U << 19;
            _apiMask |= 1U << 19;
        }

        // This step is skipped when no conflict resolver is installed on the current write
        // context, so in that case only the masks record the change.
        if (ComponentWriteContext.Current.ConflictResolver != null)
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).BoneScalingLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }

    /// <summary>
    /// Stamps bone scaling's last-changed time for entity `id` without touching either mask. Use it
    /// when the data was already altered by other means.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void BoneScalingNotifyChanged(int id)
    {
        if (ComponentWriteContext.Current.ConflictResolver != null)
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).BoneScalingLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }

    /// <summary>
    /// Tests bit 20 of `_dirtyMask`, the bit used by every face-material-override mutator in this
    /// part.
    /// </summary>
    private bool IsFaceMatOverrideDirty()
    {
        return (_dirtyMask & (1U << 20)) != 0;
    }

    /// <summary>
    /// Sets bit 20 in `_dirtyMask`, and in `_apiMask` only when the current write context asks for
    /// automatic API marking.
    /// </summary>
    private void SetFaceMatOverrideDirty()
    {
        _dirtyMask |= 1U << 20;
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
            _apiMask |= 1U << 20;
    }

    /// <summary>
    /// Returns a read-only view over the live dictionary, not a copy, so later mutations on this
    /// component show through it.
    /// </summary>
    public NativeDictionary<NativeString256, NativeString256, NativeStringHash256>.ReadOnly GetFaceMatOverride()
    {
        return _faceMatOverride.AsReadOnly();
    }
    /// <summary>
    /// Replaces the whole face-material-override map. For example, assigning a map equal to the
    /// current one leaves bit 20 untouched. A map that differs in one value is copied with
    /// `Assign`, and the field is marked dirty.
    /// </summary>
    public void SetFaceMatOverride(in NativeDictionary<NativeString256, NativeString256, NativeStringHash256> value)
    {
        if (!_faceMatOverride.IsCreated || !_faceMatOverride.Equals(in value))
        {
            _faceMatOverride.TryCreate(AllocatorKind.Persistent);
            _faceMatOverride.Assign(in value);
            _dirtyMask |= 1U << 20;
            if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
                _apiMask |= 1U << 20;
        }

    }
    /// <summary>
    /// Reports the current entry count of `_faceMatOverride`.
    /// </summary>
    public int FaceMatOverrideCount => _faceMatOverride.Count;

    /// <summary>
    /// Sets one key's material path. The field is marked dirty only when `TrySet` returns true, so
    /// a call that `TrySet` reports as no change produces no sync bit.
    /// </summary>
    public void SetFaceMatOverride(in NativeString256 key, in NativeString256 value)
    {
        if (_faceMatOverride.TrySet(in key, value))
        {
            _dirtyMask |= 1U << 20;
            if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
                _apiMask |= 1U << 20;
        }
    }
    public bool ContainsFaceMatOverrideKey(in NativeString256 key)
    {
        return _faceMatOverride.ContainsKey(in key);
    }

    /// <summary>
    /// Matches both key and value, unlike `ContainsFaceMatOverrideKey`, which checks the key alone.
    /// </summary>
    public bool ContainsFaceMatOverride(in NativeString256 key, in NativeString256 value)
    {
        return _faceMatOverride.Contains(in key, value);
    }
    public bool TryGetFaceMatOverrideValue(in NativeString256 key, out NativeString256 value)
    {
        return _faceMatOverride.TryGetValue(in key, out value);
    }
    /// <summary>
    /// Returns the result of `Add`, but marks bit 20 whether or not the entry was actually
    /// inserted.
    /// </summary>
    public bool AddFaceMatOverride(in NativeString256 key, in NativeString256 value)
    {
        var added = _faceMatOverride.Add(in key, value);
        _dirtyMask |= 1U << 20;
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
            _apiMask |= 1U << 20;
        return added;
    }
    /// <summary>
    /// Clears the map and marks bit 20 even if it was already empty.
    /// </summary>
    public void ClearFaceMatOverride()
    {
        _faceMatOverride.Clear();
        _dirtyMask |= 1U << 20;
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
            _apiMask |= 1U << 20;
    }
    /// <summary>
    /// Like the bone-scaling removal: bit 20 is set even when `Remove` returns false.
    /// </summary>
    public bool RemoveFaceMatOverride(in NativeString256 key)
    {
        var result = _faceMatOverride.Remove(in key);
        _dirtyMask |= 1U << 20;
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
            _apiMask |= 1U << 20;
        return result;
    }
    /// <summary>
    /// Follows the same pattern as `BoneScaling_SetFromApi`, but for bit 20 and the
    /// `FaceMatOverrideLastChanged` slot of `ChangeComponent`.
    /// </summary>
    private void FaceMatOverride_SetFromApi(NativeDictionary<NativeString256, NativeString256, NativeStringHash256> value, int id)
    {
        if (!_faceMatOverride.IsCreated || !_faceMatOverride.Equals(in value))
        {
            _faceMatOverride.TryCreate(AllocatorKind.Persistent);
            _faceMatOverride.Assign(in value);
            _dirtyMask |= 1U << 20;
            _apiMask |= 1U << 20;
        }

        if (ComponentWriteContext.Current.ConflictResolver != null)
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).FaceMatOverrideLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }

    /// <summary>
    /// Updates only `FaceMatOverrideLastChanged` for entity `id`; the dirty and API masks are left
    /// as they are.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FaceMatOverrideNotifyChanged(int id)
    {
        if (ComponentWriteContext.Current.ConflictResolver != null)
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).FaceMatOverrideLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }

    /// <summary>
    /// Bit 21 belongs to the hair colour map, which is keyed by a single byte with a `Vector4`
    /// value.
    /// </summary>
    private bool IsHairColorDirty()
    {
        return (_dirtyMask & (1U << 21)) != 0;
    }

    private void SetHairColorDirty()
    {
        _dirtyMask |= 1U << 21;
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
            _apiMask |= 1U << 21;
    }

    /// <summary>
    /// Gives a live read-only view of `_hairColor`, so callers can read it without triggering any
    /// dirty marking.
    /// </summary>
    public NativeDictionary<byte, Vector4, ByteHash>.ReadOnly GetHairColor()
    {
        return _hairColor.AsReadOnly();
    }
    /// <summary>
    /// Does the equality check before copying, so repeating an identical hair colour map marks
    /// nothing.
    /// </summary>
    public void SetHairColor(in NativeDictionary<byte, Vector4, ByteHash> value)
    {
        if (!_hairColor.IsCreated || !_hairColor.Equals(in value))
        {
            _hairColor.TryCreate(AllocatorKind.Persistent);
            _hairColor.Assign(in value);
            _dirtyMask |= 1U << 21;
            if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
                _apiMask |= 1U << 21;
        }

    }
    public int HairColorCount => _hairColor.Count;

    /// <summary>
    /// Marks bit 21 only when `TrySet` reports true for this byte key.
    /// </summary>
    public void SetHairColor(in byte key, in Vector4 value)
    {
        if (_hairColor.TrySet(in key, value))
        {
            _dirtyMask |= 1U << 21;
            if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
                _apiMask |= 1U << 21;
        }
    }
    public bool ContainsHairColorKey(in byte key)
    {
        return _hairColor.ContainsKey(in key);
    }

    public bool ContainsHairColor(in byte key, in Vector4 value)
    {
        return _hairColor.Contains(in key, value);
    }
    public bool TryGetHairColorValue(in byte key, out Vector4 value)
    {
        return _hairColor.TryGetValue(in key, out value);
    }
    /// <summary>
    /// Bit 21 is set even when `Add` returns false.
    /// </summary>
    public bool AddHairColor(in byte key, in Vector4 value)
    {
        var added = _hairColor.Add(in key, value);
        _dirtyMask |= 1U << 21;
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
            _apiMask |= 1U << 21;
        return added;
    }
    /// <summary>
    /// Clears every hair colour entry and unconditionally flags bit 21.
    /// </summary>
    public void ClearHairColor()
    {
        _hairColor.Clear();
        _dirtyMask |= 1U << 21;
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
            _apiMask |= 1U << 21;
    }
    /// <summary>
    /// Removal marks the field dirty regardless of whether the byte key existed.
    /// </summary>
    public bool RemoveHairColor(in byte key)
    {
        var result = _hairColor.Remove(in key);
        _dirtyMask |= 1U << 21;
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
            _apiMask |= 1U << 21;
        return result;
    }
    /// <summary>
    /// The API path always sets bit 21 in `_apiMask` when the map changes. It records
    /// `HairColorLastChanged` whenever a resolver exists, even if the map was equal.
    /// </summary>
    private void HairColor_SetFromApi(NativeDictionary<byte, Vector4, ByteHash> value, int id)
    {
        if (!_hairColor.IsCreated || !_hairColor.Equals(in value))
        {
            _hairColor.TryCreate(AllocatorKind.Persistent);
            _hairColor.Assign(in value);
            _dirtyMask |= 1U << 21;
            _apiMask |= 1U << 21;
        }

        if (ComponentWriteContext.Current.ConflictResolver != null)
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).HairColorLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }

    /// <summary>
    /// Records only the hair colour timestamp for entity `id`.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void HairColorNotifyChanged(int id)
    {
        if (ComponentWriteContext.Current.ConflictResolver != null)
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).HairColorLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }

    /// <summary>
    /// Drops every API bit at once, which makes `ChangedFromApi` false until another write marks
    /// one.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void ClearApiFlag() => _apiMask = 0;

    /// <summary>
    /// The `field` argument is a bit index: `ClearApiFlag(20)` clears `1U &lt;&lt; 20` (0x100000),
    /// the face material override bit, and leaves the others.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void ClearApiFlag(int field) => _apiMask &= ~(1U << field);

    /// <summary>
    /// True when at least one field bit is set in `_apiMask`.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public readonly bool ChangedFromApi => _apiMask != 0;

    /// <summary>
    /// Overwrites `_apiMask` with `_dirtyMask`, so exactly the fields currently dirty are treated
    /// as API changes and earlier API bits not in `_dirtyMask` are lost.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void MarkChangedFromApi() => _apiMask = _dirtyMask;

    /// <summary>
    /// `(1U &lt;&lt; 22) - 1` is 0x3FFFFF, setting bits 0 to 21, one per tracked field.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void MarkAllChangedFromApi() => _apiMask = (1U << 22) - 1;

    /// <summary>
    /// Writes the fields in the exact order `Deserialize` reads them, so adding, removing or
    /// reordering a field here requires the same change there.
    /// </summary>
    public void Serialize(NetDataWriter writer)
    {
        // Sex goes out as a single byte, and `Deserialize` reads it back with `GetByte` and casts
        // it to `CharacterSex`.
        writer.Put((byte)_sex);
        _racePath.Serialize(writer);
        _eyeMaterialPath.Serialize(writer);
        _faceMorphsSourcePath.Serialize(writer);
        _faceBaseMeshPath.Serialize(writer);
        _skinParameterDefinitionsPath.Serialize(writer);
        _hairPath.Serialize(writer);
        _eyebrowsPath.Serialize(writer);
        _mustachePath.Serialize(writer);
        _beardPath.Serialize(writer);
        // The senescence level and the five customisation indices are written as ints in this
        // order and are read back with `GetInt` in the same order.
        writer.Put(_senescenceLevel);
        writer.Put(_customisationEyeMaterialIndex);
        writer.Put(_customisationHairIndex);
        writer.Put(_customisationEyebrowsIndex);
        writer.Put(_customisationMustacheIndex);
        writer.Put(_customisationBeardIndex);
        {
            // A dictionary that was never allocated is written as count 0, so the reader gets an
            // empty map rather than failing on missing storage.
            var valueCount = _faceMorph.IsCreated ? _faceMorph.Count : 0;
            writer.Put(valueCount);
            if (valueCount > 0)
            {
                // Entries follow the dictionary's enumeration order. The reader rebuilds them by
                // key, so the order does not need to be stable.
                foreach (var faceMorphEntry in _faceMorph)
                {
                    var key = faceMorphEntry.Key;
                    var weight = faceMorphEntry.Value;

                    key.Serialize(writer);
                    writer.Put(weight);
                }
            }
        }
        {
            var valueCount = _skinParam.IsCreated ? _skinParam.Count : 0;
            writer.Put(valueCount);
            if (valueCount > 0)
            {
                foreach (var skinParamEntry in _skinParam)
                {
                    var key = skinParamEntry.Key;
                    var param = skinParamEntry.Value;

                    key.Serialize(writer);
                    writer.Put(param);
                }
            }
        }
        {
            var valueCount = _skinColor.IsCreated ? _skinColor.Count : 0;
            writer.Put(valueCount);
            if (valueCount > 0)
            {
                foreach (var skinColorEntry in _skinColor)
                {
                    var key = skinColorEntry.Key;
                    var color = skinColorEntry.Value;

                    key.Serialize(writer);
                    // Colour vectors go through `VectorSerializationExtensions`, which the reader
                    // mirrors with its `Deserialize(ref ...)` counterpart.
                    VectorSerializationExtensions.Serialize(color, writer);
                }
            }
        }
        {
            var valueCount = _boneScaling.IsCreated ? _boneScaling.Count : 0;
            writer.Put(valueCount);
            if (valueCount > 0)
            {
                foreach (var boneScalingEntry in _boneScaling)
                {
                    var key = boneScalingEntry.Key;
                    var scale = boneScalingEntry.Value;

                    key.Serialize(writer);
                    writer.Put(scale);
                }
            }
        }
        {
            var valueCount = _faceMatOverride.IsCreated ? _faceMatOverride.Count : 0;
            writer.Put(valueCount);
            if (valueCount > 0)
            {
                foreach (var faceMatOverrideEntry in _faceMatOverride)
                {
                    var key = faceMatOverrideEntry.Key;
                    var matPath = faceMatOverrideEntry.Value;

                    key.Serialize(writer);
                    // Both the key and the material path are `NativeString256` values, and each
                    // writes itself.
                    matPath.Serialize(writer);
                }
            }
        }
        {
            var valueCount = _hairColor.IsCreated ? _hairColor.Count : 0;
            writer.Put(valueCount);
            if (valueCount > 0)
            {
                foreach (var hairColorEntry in _hairColor)
                {
                    var key = hairColorEntry.Key;
                    var rgb = hairColorEntry.Value;

                    // The hair colour key is a plain byte written directly, not a string, and the
                    // reader matches it with `GetByte`.
                    writer.Put(key);
                    VectorSerializationExtensions.Serialize(rgb, writer);
                }
            }
        }
    }
    
    /// <summary>
    /// Reads the layout written by `Serialize` and assigns each value through its property or
    /// setter, not the backing field, so any change tracking those members apply also runs here.
    /// </summary>
    public void Deserialize(NetDataReader reader)
    {
        // This default is overwritten immediately by the byte read from the stream.
        CharacterSex sex = CharacterSex.Male;
        sex = (CharacterSex)reader.GetByte();
        Sex = sex;
        NativeString256 racePath = default;
        racePath.Deserialize(reader);
        RacePath = racePath;
        NativeString256 eyeMaterialPath = default;
        eyeMaterialPath.Deserialize(reader);
        EyeMaterialPath = eyeMaterialPath;
        NativeString256 faceMorphsSourcePath = default;
        faceMorphsSourcePath.Deserialize(reader);
        FaceMorphsSourcePath = faceMorphsSourcePath;
        NativeString256 faceBaseMeshPath = default;
        faceBaseMeshPath.Deserialize(reader);
        FaceBaseMeshPath = faceBaseMeshPath;
        NativeString256 skinParameterDefinitionsPath = default;
        skinParameterDefinitionsPath.Deserialize(reader);
        SkinParameterDefinitionsPath = skinParameterDefinitionsPath;
        NativeString256 hairPath = default;
        hairPath.Deserialize(reader);
        HairPath = hairPath;
        NativeString256 eyebrowsPath = default;
        eyebrowsPath.Deserialize(reader);
        EyebrowsPath = eyebrowsPath;
        NativeString256 mustachePath = default;
        mustachePath.Deserialize(reader);
        MustachePath = mustachePath;
        NativeString256 beardPath = default;
        beardPath.Deserialize(reader);
        BeardPath = beardPath;
        int senescenceLevel = 0;
        senescenceLevel = reader.GetInt();
        SenescenceLevel = senescenceLevel;
        int customisationEyeMaterialIndex = 0;
        customisationEyeMaterialIndex = reader.GetInt();
        CustomisationEyeMaterialIndex = customisationEyeMaterialIndex;
        int customisationHairIndex = 0;
        customisationHairIndex = reader.GetInt();
        CustomisationHairIndex = customisationHairIndex;
        int customisationEyebrowsIndex = 0;
        customisationEyebrowsIndex = reader.GetInt();
        CustomisationEyebrowsIndex = customisationEyebrowsIndex;
        int customisationMustacheIndex = 0;
        customisationMustacheIndex = reader.GetInt();
        CustomisationMustacheIndex = customisationMustacheIndex;
        int customisationBeardIndex = 0;
        customisationBeardIndex = reader.GetInt();
        CustomisationBeardIndex = customisationBeardIndex;
        // The staging dictionary is allocated on first use and reused on later calls, which avoids
        // a fresh allocation on every read.
        _threadLocal0.TryCreate(AllocatorKind.Persistent);
        {
            var faceMorphCount = reader.GetInt();
            // Clearing first ensures entries from a previous `Deserialize` call do not leak into
            // this one.
            _threadLocal0.Clear();
            for (var faceMorphIndex = 0; faceMorphIndex < faceMorphCount; faceMorphIndex++)
            {
                NativeString256 offset_key = default;
                float offset_weight = default;
                offset_key.Deserialize(reader);
                offset_weight = reader.GetFloat();
                _threadLocal0.Add(in offset_key, offset_weight);
            }
            {
                // The copied struct refers to the same staging storage. The setter copies from it
                // into the component's own dictionary, so the buffer stays free for the next call.
                var collection = _threadLocal0;
                SetFaceMorph(in collection);
            }
        }
        _threadLocal1.TryCreate(AllocatorKind.Persistent);
        {
            var skinParamCount = reader.GetInt();
            _threadLocal1.Clear();
            for (var skinParamIndex = 0; skinParamIndex < skinParamCount; skinParamIndex++)
            {
                NativeString256 offset_key = default;
                float offset_param = default;
                offset_key.Deserialize(reader);
                offset_param = reader.GetFloat();
                _threadLocal1.Add(in offset_key, offset_param);
            }
            {
                var collection = _threadLocal1;
                SetSkinParam(in collection);
            }
        }
        _threadLocal2.TryCreate(AllocatorKind.Persistent);
        {
            var skinColorCount = reader.GetInt();
            _threadLocal2.Clear();
            for (var skinColorIndex = 0; skinColorIndex < skinColorCount; skinColorIndex++)
            {
                NativeString256 offset_key = default;
                Vector4 offset_color = default;
                offset_key.Deserialize(reader);
                VectorSerializationExtensions.Deserialize(ref offset_color, reader);
                _threadLocal2.Add(in offset_key, offset_color);
            }
            {
                var collection = _threadLocal2;
                SetSkinColor(in collection);
            }
        }
        _threadLocal3.TryCreate(AllocatorKind.Persistent);
        {
            var boneScalingCount = reader.GetInt();
            _threadLocal3.Clear();
            for (var boneScalingIndex = 0; boneScalingIndex < boneScalingCount; boneScalingIndex++)
            {
                NativeString256 offset_key = default;
                float offset_scale = default;
                offset_key.Deserialize(reader);
                offset_scale = reader.GetFloat();
                _threadLocal3.Add(in offset_key, offset_scale);
            }
            {
                var collection = _threadLocal3;
                SetBoneScaling(in collection);
            }
        }
        // Face material overrides are staged in `_threadLocal4` and then applied with
        // `SetFaceMatOverride`.
        _threadLocal4.TryCreate(AllocatorKind.Persistent);
        {
            var faceMatOverrideCount = reader.GetInt();
            _threadLocal4.Clear();
            for (var faceMatOverrideIndex = 0; faceMatOverrideIndex < faceMatOverrideCount; faceMatOverrideIndex++)
            {
                NativeString256 offset_key = default;
                NativeString256 offset_matPath = default;
                offset_key.Deserialize(reader);
                offset_matPath.Deserialize(reader);
                _threadLocal4.Add(in offset_key, offset_matPath);
            }
            {
                var collection = _threadLocal4;
                // `SetFaceMatOverride` copies and marks bit 20 only when the received map differs
                // from the current one, so receiving identical data leaves the field clean.
                SetFaceMatOverride(in collection);
            }
        }
        _threadLocal5.TryCreate(AllocatorKind.Persistent);
        {
            var hairColorCount = reader.GetInt();
            _threadLocal5.Clear();
            for (var hairColorIndex = 0; hairColorIndex < hairColorCount; hairColorIndex++)
            {
                // Each hair colour entry is a raw byte key followed by the vector, mirroring the
                // writer.
                byte offset_key = default;
                Vector4 offset_rgb = default;
                offset_key = reader.GetByte();
                VectorSerializationExtensions.Deserialize(ref offset_rgb, reader);
                _threadLocal5.Add(in offset_key, offset_rgb);
            }
            {
                var collection = _threadLocal5;
                // As with face overrides, an unchanged incoming hair colour map causes no dirty or
                // API marking.
                SetHairColor(in collection);
            }
        }
    }
}
