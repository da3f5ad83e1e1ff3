/*
 * Holds one character's appearance state as an ECS component struct and tracks which scalar fields
 * changed using two bit masks. Each scalar property owns one bit, from bit 0 for Sex up to bit 9
 * for BeardPath. The public setters compare the new value with the stored one and set the bit in
 * _dirtyMask only on a real change; they also set it in _apiMask when
 * ComponentWriteContext.Current.AutoMarkApiOnWrite is on. The private _SetFromApi methods use the
 * same guard but mark _apiMask whenever the value changes. Like the public NotifyChanged methods,
 * they then stamp ComponentWriteContext.Current.LastObservedTime into the matching field of the
 * ChangeComponent that the conflict resolver returns for the given id. Init must run before the
 * six dictionary fields are used.
 */
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.Intrinsics;
using System.Runtime.Versioning;
using Friflo.Engine.ECS;
using LiteNetLib.Utils;
using BraviLor.Api.Attributes;
using BraviLor.Api.ECS.Components;
using BraviLor.Api.Generators;
using BraviLor.Api.Multiplayer;
using BraviLor.Api.Multiplayer.ECS.Components;
using BraviLor.Api.Multiplayer.Generators;
using BraviLor.Api.Saves;
using BraviLor.Api.Serialization;
using BraviLor.Native;
using BraviLor.Native.Container;
using BraviLor.Native.LowLevel;
using BraviLor.Relay.Common.Oblivion.ECS.Values;

namespace BraviLor.Relay.Common.Oblivion.ECS.Components;

/// <summary>
/// Per-entity appearance snapshot: sex, race, face, eye, hair and bone-scale data
/// that is synchronised over the network and saved.
///
/// Dictionary sub-properties (<c>FaceMorph</c>, <c>SkinParam</c>,
/// <c>SkinColor</c>, <c>BoneScaling</c>, <c>FaceMatOverride</c>,
/// <c>HairColor</c>) are backed by native dictionaries allocated in <see cref="Init"/>.
/// </summary>
[DeriveINetworkedComponent(
    SerializableMode.NativeProxy |
    SerializableMode.NativeDiffProxy, false)]
[NativeComponent(false, false)]
[DeriveSavableComponent]
public partial struct AppearanceComponent : ISaveTaggedComponent<AppearanceComponent>, INativeInit
{
    /// <summary>
    /// Bit set of scalar properties whose value changed through any write path. Bit n is set by
    /// OR-ing 1U &lt;&lt; n, so repeated changes to one property leave a single bit. Example:
    /// changing Sex (bit 0) and then HairPath (bit 6) gives 1 | 64 = 65.
    /// </summary>
    private uint _dirtyMask;
    /// <summary>
    /// A bit is set here when a changed value is written through a _SetFromApi method. It is also
    /// set by a setter or Set*Dirty helper while AutoMarkApiOnWrite is on. With that flag off, a
    /// plain setter changes _dirtyMask alone and leaves this mask as it was.
    /// </summary>
    private uint _apiMask;
    /// <summary>
    /// _sex uses bit 0. The nine NativeString256 path fields below use bits 1 through 9 in
    /// declaration order, from _racePath (bit 1) to _beardPath (bit 9).
    /// </summary>
    private CharacterSex _sex;
    private NativeString256 _racePath;
    private NativeString256 _eyeMaterialPath;
    private NativeString256 _faceMorphsSourcePath;
    private NativeString256 _faceBaseMeshPath;
    private NativeString256 _skinParameterDefinitionsPath;
    private NativeString256 _hairPath;
    private NativeString256 _eyebrowsPath;
    private NativeString256 _mustachePath;
    private NativeString256 _beardPath;
    private int _senescenceLevel;
    private int _customisationEyeMaterialIndex;
    private int _customisationHairIndex;
    private int _customisationEyebrowsIndex;
    private int _customisationMustacheIndex;
    private int _customisationBeardIndex;
    /// <summary>
    /// These six dictionaries hold their default values until Init replaces them. The string-keyed
    /// ones hash their NativeString256 keys with NativeStringHash256. _hairColor uses byte keys
    /// with ByteHash instead.
    /// </summary>
    private NativeDictionary<NativeString256, float, NativeStringHash256> _faceMorph;
    private NativeDictionary<NativeString256, float, NativeStringHash256> _skinParam;
    private NativeDictionary<NativeString256, System.Numerics.Vector4, NativeStringHash256> _skinColor;
    private NativeDictionary<NativeString256, float, NativeStringHash256> _boneScaling;
    private NativeDictionary<NativeString256, NativeString256, NativeStringHash256> _faceMatOverride;
    private NativeDictionary<byte, System.Numerics.Vector4, ByteHash> _hairColor;

    /// <summary>
    /// Each [ThreadStatic] field below is static, so it is shared by every AppearanceComponent on
    /// one thread. Each thread still sees its own copy, and with no initializer that copy starts at
    /// the type's default value on every thread. Their key and value types repeat the six instance
    /// dictionary types.
    /// </summary>
    [ThreadStatic]
    private static NativeDictionary<NativeString256, float, NativeStringHash256> _threadLocal0;
    [ThreadStatic]
    private static NativeDictionary<NativeString256, float, NativeStringHash256> _threadLocal1;
    [ThreadStatic]
    private static NativeDictionary<NativeString256, System.Numerics.Vector4, NativeStringHash256> _threadLocal2;
    [ThreadStatic]
    private static NativeDictionary<NativeString256, float, NativeStringHash256> _threadLocal3;
    [ThreadStatic]
    private static NativeDictionary<NativeString256, NativeString256, NativeStringHash256> _threadLocal4;
    [ThreadStatic]
    private static NativeDictionary<byte, System.Numerics.Vector4, ByteHash> _threadLocal5;
    [ThreadStatic]
    private static NativeDictionary<NativeString256, float, NativeStringHash256> _threadLocal6;
    [ThreadStatic]
    private static NativeDictionary<NativeString256, float, NativeStringHash256> _threadLocal7;
    [ThreadStatic]
    private static NativeDictionary<NativeString256, float, NativeStringHash256> _threadLocal8;
    [ThreadStatic]
    private static NativeDictionary<NativeString256, float, NativeStringHash256> _threadLocal9;
    [ThreadStatic]
    private static NativeDictionary<NativeString256, System.Numerics.Vector4, NativeStringHash256> _threadLocal10;
    [ThreadStatic]
    private static NativeDictionary<NativeString256, System.Numerics.Vector4, NativeStringHash256> _threadLocal11;
    [ThreadStatic]
    private static NativeDictionary<NativeString256, float, NativeStringHash256> _threadLocal12;
    [ThreadStatic]
    private static NativeDictionary<NativeString256, float, NativeStringHash256> _threadLocal13;
    [ThreadStatic]
    private static NativeDictionary<NativeString256, NativeString256, NativeStringHash256> _threadLocal14;
    [ThreadStatic]
    private static NativeDictionary<NativeString256, NativeString256, NativeStringHash256> _threadLocal15;
    [ThreadStatic]
    private static NativeDictionary<byte, System.Numerics.Vector4, ByteHash> _threadLocal16;
    [ThreadStatic]
    private static NativeDictionary<byte, System.Numerics.Vector4, ByteHash> _threadLocal17;
    [ThreadStatic]
    private static NativeDictionary<NativeString256, float, NativeStringHash256> _threadLocal18;
    [ThreadStatic]
    private static NativeDictionary<NativeString256, float, NativeStringHash256> _threadLocal19;
    [ThreadStatic]
    private static NativeDictionary<NativeString256, System.Numerics.Vector4, NativeStringHash256> _threadLocal20;
    [ThreadStatic]
    private static NativeDictionary<NativeString256, float, NativeStringHash256> _threadLocal21;
    [ThreadStatic]
    private static NativeDictionary<NativeString256, NativeString256, NativeStringHash256> _threadLocal22;
    [ThreadStatic]
    private static NativeDictionary<byte, System.Numerics.Vector4, ByteHash> _threadLocal23;
    [ThreadStatic]
    private static NativeDictionary<NativeString256, float, NativeStringHash256> _threadLocal24;
    [ThreadStatic]
    private static NativeDictionary<NativeString256, float, NativeStringHash256> _threadLocal25;
    [ThreadStatic]
    private static NativeDictionary<NativeString256, float, NativeStringHash256> _threadLocal26;
    [ThreadStatic]
    private static NativeDictionary<NativeString256, float, NativeStringHash256> _threadLocal27;
    [ThreadStatic]
    private static NativeDictionary<NativeString256, System.Numerics.Vector4, NativeStringHash256> _threadLocal28;
    [ThreadStatic]
    private static NativeDictionary<NativeString256, System.Numerics.Vector4, NativeStringHash256> _threadLocal29;
    [ThreadStatic]
    private static NativeDictionary<NativeString256, float, NativeStringHash256> _threadLocal30;
    [ThreadStatic]
    private static NativeDictionary<NativeString256, float, NativeStringHash256> _threadLocal31;
    [ThreadStatic]
    private static NativeDictionary<NativeString256, NativeString256, NativeStringHash256> _threadLocal32;
    [ThreadStatic]
    private static NativeDictionary<NativeString256, NativeString256, NativeStringHash256> _threadLocal33;
    [ThreadStatic]
    private static NativeDictionary<byte, System.Numerics.Vector4, ByteHash> _threadLocal34;
    [ThreadStatic]
    private static NativeDictionary<byte, System.Numerics.Vector4, ByteHash> _threadLocal35;

    /// <summary>
    /// Allocate native dictionaries for the six appearance dictionary
    /// sub-properties.
    /// </summary>
    public void Init(AllocatorKind allocatorKind)
    {
        // Each dictionary is created with an initial capacity of 8 and the caller's allocatorKind.
        // The six constructions do not depend on each other, so their order does not matter. A
        // further Init call assigns new dictionaries over all six fields.
        _faceMorph = new NativeDictionary<NativeString256, float, NativeStringHash256>(8, allocatorKind);
        _skinParam = new NativeDictionary<NativeString256, float, NativeStringHash256>(8, allocatorKind);
        _skinColor = new NativeDictionary<NativeString256, System.Numerics.Vector4, NativeStringHash256>(8, allocatorKind);
        _boneScaling = new NativeDictionary<NativeString256, float, NativeStringHash256>(8, allocatorKind);
        _faceMatOverride = new NativeDictionary<NativeString256, NativeString256, NativeStringHash256>(8, allocatorKind);
        // _hairColor is the only dictionary keyed by byte rather than NativeString256, which is
        // why its hasher is ByteHash.
        _hairColor = new NativeDictionary<byte, System.Numerics.Vector4, ByteHash>(8, allocatorKind);
    }

    // -------------------------------------------------------------------------
    // Sex
    // -------------------------------------------------------------------------
   [EditorBrowsable(EditorBrowsableState.Never)]
    public Type GetChangeComponent()
    {
        // Reports the ChangeComponent type. This is the same type the _SetFromApi and
        // NotifyChanged methods request from the conflict resolver to record per-property
        // LastChanged times.
        return typeof(ChangeComponent);
    }
    private bool IsSexDirty()
    {
        // Tests bit 0 alone. With _dirtyMask = 65 (Sex and HairPath changed), 65 & 1 = 1, so this
        // returns true; with 64 it returns false.
        return (_dirtyMask & (1U << 0)) != 0;
    }

    private void SetSexDirty()
    {
        // Unlike the Sex setter, this helper takes no value and does no comparison. It flags Sex
        // as changed even when _sex still holds its earlier value.
        _dirtyMask |= 1U << 0;
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= 1U << 0;
    }
    
    /// <summary>
    /// The getter returns the stored value. The setter marks _apiMask only when AutoMarkApiOnWrite
    /// is on, unlike Sex_SetFromApi, and it never touches the conflict resolver.
    /// </summary>
    public CharacterSex Sex
    {
        get
        {
            return this._sex;
        }
        set
        {
            // Writing the value already held does nothing: there is no field write and neither
            // mask changes. Repeated identical writes therefore leave bit 0 as it was.
            if (this._sex != value)            
            {
                this._sex = value;
                this._dirtyMask |= 1U << 0;
                // ComponentWriteContext.Current is read at the moment of the write. The same
                // setter may or may not mark _apiMask depending on which context is current.
                if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= 1U << 0;
            }
        }
    }

    // SetFromApi: same change guard as the setter, always marks the API mask. When ConflictResolver is present, SexLastChanged is updated to observed time.
    private void Sex_SetFromApi(CharacterSex value, int id)
    {
        if (this._sex != value)
        {            this._sex = value;
            this._dirtyMask |= 1U << 0;
            // Here the API bit is set without consulting AutoMarkApiOnWrite. An unchanged value
            // leaves both masks alone, but a changed one sets bit 0 in both together.
            this._apiMask |= 1U << 0;
        }

        // This check sits outside the change guard. SexLastChanged is therefore refreshed even
        // when value equals _sex and no mask bit was set.
        if (ComponentWriteContext.Current.ConflictResolver != null)
        {
            // id selects which ChangeComponent the resolver hands back. The time written is the
            // context's LastObservedTime, not a value computed here.
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).SexLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
    }

    // NotifyChanged: ConflictResolver-only update when ConflictResolver is present; no guard, no apiMask, no dirty.
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void SexNotifyChanged(int id)
    {
        // With no ConflictResolver in the current context the call has no effect. _sex, _dirtyMask
        // and _apiMask are never read or written here, whatever the id.
        if (ComponentWriteContext.Current.ConflictResolver != null)
        {
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).SexLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
    }

    // -------------------------------------------------------------------------
    // Race
    // -------------------------------------------------------------------------
    
    private bool IsRacePathDirty()
    {
        // Bit 1 has value 2. A mask of 3 (Sex and RacePath) makes this return true, while a mask
        // of 1 makes it return false.
        return (_dirtyMask & (1U << 1)) != 0;
    }
    private void SetRacePathDirty()
    {
        // Like SetSexDirty, this sets bit 1 with no value comparison, so calling it twice has the
        // same effect as calling it once.
        _dirtyMask |= 1U << 1;
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= 1U << 1;
    }
    
    public NativeString256 RacePath
    {
        get
        {
            return this._racePath;
        }
        set
        {
            // The comparison goes through Equals rather than an operator. Any value that Equals
            // the stored path leaves the field and both masks untouched.
            if (!this._racePath.Equals(value))
            {
                this._racePath = value;
                this._dirtyMask |= 1U << 1;
                if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= 1U << 1;
            }
        }
    }

    // SetFromApi: same change guard as the setter, always marks the API mask. When ConflictResolver is present, RacePathLastChanged is updated to observed time.
    private void RacePath_SetFromApi(NativeString256 value, int id)
    {
        // The setter and this API path use the same Equals test, so they agree on what counts as a
        // change of RacePath.
        if (!this._racePath.Equals(value))
        {            
            this._racePath = value;
            this._dirtyMask |= 1U << 1;
            this._apiMask |= 1U << 1;
        }

        // As with Sex, RacePathLastChanged is stamped whether or not the path actually changed.
        if (ComponentWriteContext.Current.ConflictResolver != null)
        {
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).RacePathLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
    }

    // NotifyChanged: ConflictResolver-only update when ConflictResolver is present; no guard, no apiMask, no dirty.
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void RacePathNotifyChanged(int id)
    {
        if (ComponentWriteContext.Current.ConflictResolver != null)
        {
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).RacePathLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
    }

    // -------------------------------------------------------------------------
    // EyeMaterial
    // -------------------------------------------------------------------------
    
    private bool IsEyeMaterialPathDirty()
    {
        // Bit 2 has value 4. For example, _dirtyMask 5 (Sex and EyeMaterialPath) gives 5 & 4 = 4,
        // which is non-zero, so this returns true.
        return (_dirtyMask & (1U << 2)) != 0;
    }
    private void SetEyeMaterialPathDirty()
    {
        _dirtyMask |= 1U << 2;
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= 1U << 2;
    }
    
    public NativeString256 EyeMaterialPath
    {
        get
        {
            return this._eyeMaterialPath;
        }
        set
        {
            if (!this._eyeMaterialPath.Equals(value))
            {
                this._eyeMaterialPath = value;
                this._dirtyMask |= 1U << 2;
                if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= 1U << 2;
            }
        }
    }

    // SetFromApi: same change guard as the setter, always marks the API mask. When ConflictResolver is present, EyeMaterialPathLastChanged is updated to observed time.
    private void EyeMaterialPath_SetFromApi(NativeString256 value, int id)
    {
        if (!this._eyeMaterialPath.Equals(value))
        {            this._eyeMaterialPath = value;
            this._dirtyMask |= 1U << 2;
            // A changed path sets bit 2 in both masks in the same call. Afterwards
            // IsEyeMaterialPathDirty and the matching API bit both report it.
            this._apiMask |= 1U << 2;
        }

        if (ComponentWriteContext.Current.ConflictResolver != null)
        {
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).EyeMaterialPathLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
    }

    // NotifyChanged: ConflictResolver-only update when ConflictResolver is present; no guard, no apiMask, no dirty.
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void EyeMaterialPathNotifyChanged(int id)
    {
        if (ComponentWriteContext.Current.ConflictResolver != null)
        {
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).EyeMaterialPathLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
    }

    // -------------------------------------------------------------------------
    // FaceMorphsSource
    // -------------------------------------------------------------------------
    
    private bool IsFaceMorphsSourcePathDirty()
    {
        // Bit 3 has value 8. A mask of 7 (bits 0 to 2) gives 7 & 8 = 0, so FaceMorphsSourcePath
        // reads as not dirty.
        return (_dirtyMask & (1U << 3)) != 0;
    }
    private void SetFaceMorphsSourcePathDirty()
    {
        _dirtyMask |= 1U << 3;
        // Each Set*Dirty helper reads AutoMarkApiOnWrite fresh. The API bit depends on the context
        // current at the time of this call, not on the one current when the value was stored.
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= 1U << 3;
    }
    
    public NativeString256 FaceMorphsSourcePath
    {
        get
        {
            return this._faceMorphsSourcePath;
        }
        set
        {
            if (!this._faceMorphsSourcePath.Equals(value))
            {
                this._faceMorphsSourcePath = value;
                this._dirtyMask |= 1U << 3;
                if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= 1U << 3;
            }
        }
    }

    // SetFromApi: same change guard as the setter, always marks the API mask. When ConflictResolver is present, FaceMorphsSourcePathLastChanged is updated to observed time.
    private void FaceMorphsSourcePath_SetFromApi(NativeString256 value, int id)
    {
        if (!this._faceMorphsSourcePath.Equals(value))
        {            this._faceMorphsSourcePath = value;
            this._dirtyMask |= 1U << 3;
            this._apiMask |= 1U << 3;
        }

        if (ComponentWriteContext.Current.ConflictResolver != null)
        {
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).FaceMorphsSourcePathLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
    }

    // NotifyChanged: ConflictResolver-only update when ConflictResolver is present; no guard, no apiMask, no dirty.
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FaceMorphsSourcePathNotifyChanged(int id)
    {
        if (ComponentWriteContext.Current.ConflictResolver != null)
        {
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).FaceMorphsSourcePathLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
    }

    // -------------------------------------------------------------------------
    // FaceBaseMesh
    // -------------------------------------------------------------------------
    
    private bool IsFaceBaseMeshPathDirty()
    {
        // Bit 4 has value 16. A mask of 31 has bits 0 to 4 set, so this returns true, as do the
        // four checks before it.
        return (_dirtyMask & (1U << 4)) != 0;
    }
    private void SetFaceBaseMeshPathDirty()
    {
        _dirtyMask |= 1U << 4;
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= 1U << 4;
    }
    
    public NativeString256 FaceBaseMeshPath
    {
        get
        {
            return this._faceBaseMeshPath;
        }
        set
        {
            if (!this._faceBaseMeshPath.Equals(value))
            {
                this._faceBaseMeshPath = value;
                this._dirtyMask |= 1U << 4;
                if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= 1U << 4;
            }
        }
    }

    // SetFromApi: same change guard as the setter, always marks the API mask. When ConflictResolver is present, FaceBaseMeshPathLastChanged is updated to observed time.
    private void FaceBaseMeshPath_SetFromApi(NativeString256 value, int id)
    {
        if (!this._faceBaseMeshPath.Equals(value))
        {            this._faceBaseMeshPath = value;
            this._dirtyMask |= 1U << 4;
            this._apiMask |= 1U << 4;
        }

        if (ComponentWriteContext.Current.ConflictResolver != null)
        {
            // Even when value equals _faceBaseMeshPath, FaceBaseMeshPathLastChanged still receives
            // the observed time if a resolver is present.
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).FaceBaseMeshPathLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
    }

    // NotifyChanged: ConflictResolver-only update when ConflictResolver is present; no guard, no apiMask, no dirty.
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FaceBaseMeshPathNotifyChanged(int id)
    {
        if (ComponentWriteContext.Current.ConflictResolver != null)
        {
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).FaceBaseMeshPathLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
    }

    // -------------------------------------------------------------------------
    // SkinParameterDefinitions
    // -------------------------------------------------------------------------
    
    private bool IsSkinParameterDefinitionsPathDirty()
    {
        // Bit 5 has value 32. After changes to only the six properties from Sex through
        // SkinParameterDefinitionsPath, _dirtyMask would be 63.
        return (_dirtyMask & (1U << 5)) != 0;
    }
    private void SetSkinParameterDefinitionsPathDirty()
    {
        _dirtyMask |= 1U << 5;
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= 1U << 5;
    }
    
    public NativeString256 SkinParameterDefinitionsPath
    {
        get
        {
            return this._skinParameterDefinitionsPath;
        }
        set
        {
            if (!this._skinParameterDefinitionsPath.Equals(value))
            {
                this._skinParameterDefinitionsPath = value;
                this._dirtyMask |= 1U << 5;
                if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= 1U << 5;
            }
        }
    }

    // SetFromApi: same change guard as the setter, always marks the API mask. When ConflictResolver is present, SkinParameterDefinitionsPathLastChanged is updated to observed time.
    private void SkinParameterDefinitionsPath_SetFromApi(NativeString256 value, int id)
    {
        if (!this._skinParameterDefinitionsPath.Equals(value))
        {            this._skinParameterDefinitionsPath = value;
            this._dirtyMask |= 1U << 5;
            this._apiMask |= 1U << 5;
        }

        if (ComponentWriteContext.Current.ConflictResolver != null)
        {
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).SkinParameterDefinitionsPathLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
    }

    // NotifyChanged: ConflictResolver-only update when ConflictResolver is present; no guard, no apiMask, no dirty.
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void SkinParameterDefinitionsPathNotifyChanged(int id)
    {
        if (ComponentWriteContext.Current.ConflictResolver != null)
        {
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).SkinParameterDefinitionsPathLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
    }

    // -------------------------------------------------------------------------
    // Hair
    // -------------------------------------------------------------------------
    
    private bool IsHairPathDirty()
    {
        // Bit 6 has value 64. With _dirtyMask 65 this returns true because 65 & 64 = 64.
        return (_dirtyMask & (1U << 6)) != 0;
    }
    private void SetHairPathDirty()
    {
        _dirtyMask |= 1U << 6;
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= 1U << 6;
    }
    
    public NativeString256 HairPath
    {
        get
        {
            return this._hairPath;
        }
        set
        {
            if (!this._hairPath.Equals(value))
            {
                this._hairPath = value;
                this._dirtyMask |= 1U << 6;
                if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= 1U << 6;
            }
        }
    }

    // SetFromApi: same change guard as the setter, always marks the API mask. When ConflictResolver is present, HairPathLastChanged is updated to observed time.
    private void HairPath_SetFromApi(NativeString256 value, int id)
    {
        if (!this._hairPath.Equals(value))
        {            this._hairPath = value;
            this._dirtyMask |= 1U << 6;
            // The API bit is set inside the guard, so an unchanged HairPath adds nothing to
            // _apiMask even on this API path.
            this._apiMask |= 1U << 6;
        }

        if (ComponentWriteContext.Current.ConflictResolver != null)
        {
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).HairPathLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
    }

    // NotifyChanged: ConflictResolver-only update when ConflictResolver is present; no guard, no apiMask, no dirty.
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void HairPathNotifyChanged(int id)
    {
        if (ComponentWriteContext.Current.ConflictResolver != null)
        {
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).HairPathLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
    }

    // -------------------------------------------------------------------------
    // Eyebrows
    // -------------------------------------------------------------------------
    
    private bool IsEyebrowsPathDirty()
    {
        // Bit 7 has value 128, the highest bit of the low byte. Bits 8 and 9 used by MustachePath
        // and BeardPath need more than eight bits, and a uint holds bits 0 through 31.
        return (_dirtyMask & (1U << 7)) != 0;
    }
    private void SetEyebrowsPathDirty()
    {
        _dirtyMask |= 1U << 7;
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= 1U << 7;
    }
    
    public NativeString256 EyebrowsPath
    {
        get
        {
            return this._eyebrowsPath;
        }
        set
        {
            if (!this._eyebrowsPath.Equals(value))
            {
                this._eyebrowsPath = value;
                this._dirtyMask |= 1U << 7;
                if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= 1U << 7;
            }
        }
    }

    // SetFromApi: same change guard as the setter, always marks the API mask. When ConflictResolver is present, EyebrowsPathLastChanged is updated to observed time.
    private void EyebrowsPath_SetFromApi(NativeString256 value, int id)
    {
        if (!this._eyebrowsPath.Equals(value))
        {            this._eyebrowsPath = value;
            this._dirtyMask |= 1U << 7;
            this._apiMask |= 1U << 7;
        }

        if (ComponentWriteContext.Current.ConflictResolver != null)
        {
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).EyebrowsPathLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
    }

    // NotifyChanged: ConflictResolver-only update when ConflictResolver is present; no guard, no apiMask, no dirty.
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void EyebrowsPathNotifyChanged(int id)
    {
        if (ComponentWriteContext.Current.ConflictResolver != null)
        {
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).EyebrowsPathLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
    }

    // -------------------------------------------------------------------------
    // Mustache
    // -------------------------------------------------------------------------
    
    private bool IsMustachePathDirty()
    {
        // Bit 8 has value 256. For example, a mask of 384 (bits 7 and 8) returns true here and
        // also in IsEyebrowsPathDirty.
        return (_dirtyMask & (1U << 8)) != 0;
    }
    private void SetMustachePathDirty()
    {
        _dirtyMask |= 1U << 8;
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= 1U << 8;
    }
    
    public NativeString256 MustachePath
    {
        get
        {
            return this._mustachePath;
        }
        set
        {
            if (!this._mustachePath.Equals(value))
            {
                this._mustachePath = value;
                this._dirtyMask |= 1U << 8;
                if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= 1U << 8;
            }
        }
    }

    // SetFromApi: same change guard as the setter, always marks the API mask. When ConflictResolver is present, MustachePathLastChanged is updated to observed time.
    private void MustachePath_SetFromApi(NativeString256 value, int id)
    {
        if (!this._mustachePath.Equals(value))
        {            this._mustachePath = value;
            this._dirtyMask |= 1U << 8;
            // Bit 8 enters both masks together on a real change, adding 256 to each.
            this._apiMask |= 1U << 8;
        }

        if (ComponentWriteContext.Current.ConflictResolver != null)
        {
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).MustachePathLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
    }

    // NotifyChanged: ConflictResolver-only update when ConflictResolver is present; no guard, no apiMask, no dirty.
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void MustachePathNotifyChanged(int id)
    {
        if (ComponentWriteContext.Current.ConflictResolver != null)
        {
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).MustachePathLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
    }

    // -------------------------------------------------------------------------
    // Beard
    // -------------------------------------------------------------------------
    
    private bool IsBeardPathDirty()
    {
        // Bit 9 has value 512 and is the highest bit these properties use. A mask built from bits
        // 0 to 9 alone is at most 1023.
        return (_dirtyMask & (1U << 9)) != 0;
    }
    private void SetBeardPathDirty()
    {
        _dirtyMask |= 1U << 9;
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= 1U << 9;
    }
    
    /// <summary>
    /// Setting BeardPath to a new value while AutoMarkApiOnWrite is on sets bit 9 in both masks,
    /// adding 512 to each. With the flag off, only _dirtyMask gains it.
    /// </summary>
    public NativeString256 BeardPath
    {
        get
        {
            return this._beardPath;
        }
        set
        {
            // A BeardPath equal by Equals to the stored one leaves bit 9 in both masks exactly as
            // it was.
            if (!this._beardPath.Equals(value))
            {
                this._beardPath = value;
                this._dirtyMask |= 1U << 9;
                if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= 1U << 9;
            }
        }
    }
}
