/*
 * Holds a character's appearance data (a path, several integer indices and four keyed
 * dictionaries) and records which pieces have changed so other code can act on only those. Each
 * field owns one bit, from 9 to 19 here, in two shared masks: _dirtyMask marks a field as changed,
 * and _apiMask marks it as changed for the API. Public setters and mutators set the dirty bit, and
 * set the API bit only when ComponentWriteContext.Current.AutoMarkApiOnWrite is on. The
 * *_SetFromApi methods always set both bits when the value differs. They also stamp the entity's
 * ChangeComponent with LastObservedTime through the current ConflictResolver, which the
 * *NotifyChanged methods do without touching the value.
 */
using System;
using System.ComponentModel;
using System.Numerics;
using LiteNetLib.Utils;
using BraviLor.Api.Attributes;
using BraviLor.Api.ECS.Components;
using BraviLor.Api.Generators;
using BraviLor.Api.Mapping.Tags;
using BraviLor.Api.Multiplayer;
using BraviLor.Api.Multiplayer.ECS.Components;
using BraviLor.Api.Multiplayer.Generators;
using BraviLor.Api.Saves;
using BraviLor.Api.Serialization;
using BraviLor.Native.Container;
using BraviLor.Native.LowLevel;
using BraviLor.Native.Logging;
using Friflo.Engine.ECS;

namespace BraviLor.Relay.Common.Oblivion.ECS.Components;

public partial struct AppearanceComponent :
IOwnershipBased,
INativeInit
{
    #region Partial Setters/Getters

    
    #region beardPath

    /// <summary>
    /// Applies a beard path that came in from the API for the entity numbered id, using bit 9 (mask
    /// value 512) in both masks.
    /// </summary>
    private void BeardPath_SetFromApi(NativeString256 value, int id)
    {
        // A value equal to the stored one leaves both masks alone, so repeating the current path
        // flags nothing as changed.
        if (!(_beardPath.Equals(value)))
        {
            _beardPath = value;
            _dirtyMask |= (1u << 9);
            // Unlike a local write, an API write sets the API bit without checking
            // AutoMarkApiOnWrite.
            _apiMask |= (1u << 9);
        }

        // The timestamp is refreshed even when the value was equal and nothing else changed, so a
        // repeated API write still counts as the latest observation. With no resolver in the
        // current context, only the value and masks are touched.
        if (ComponentWriteContext.Current.ConflictResolver != null)
        {
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).BeardPathLastChanged = ComponentWriteContext.Current.LastObservedTime;;
        }
    }

    /// <summary>
    /// Stamps the beard path's last-changed time for entity id without changing the value or either
    /// mask; it does nothing when the current context has no ConflictResolver.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void BeardPathNotifyChanged(int id)
    {
        if (ComponentWriteContext.Current.ConflictResolver != null)
        {
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).BeardPathLastChanged = ComponentWriteContext.Current.LastObservedTime;;
        }
    }


    #endregion

    #region senescenceLevel

    /// <summary>
    /// Reports whether bit 10 (value 1024) is set in _dirtyMask; the API mask is not consulted.
    /// </summary>
    private bool IsSenescenceLevelDirty()
    {
        return (_dirtyMask & (1u << 10)) != 0;
    }

    /// <summary>
    /// Marks senescence level as changed without assigning it, following the same
    /// AutoMarkApiOnWrite rule as the property setter.
    /// </summary>
    private void SetSenescenceLevelDirty()
    {
        _dirtyMask |= (1u << 10);

        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
            _apiMask |= (1u << 10);
    }

    /// <summary>
    /// Local read/write access to the senescence level, tracked by bit 10.
    /// </summary>
    public int SenescenceLevel
    {
        get => _senescenceLevel;
        set
        {
            // Assigning the current value is a no-op, so neither mask changes. For example,
            // writing 3 over 3 leaves bit 10 clear if it was clear.
            if (_senescenceLevel != value)
            {
                _senescenceLevel = value;
                _dirtyMask |= (1u << 10);

                // The API bit follows the current write context. With AutoMarkApiOnWrite off, a
                // change sets only 1024 in _dirtyMask and leaves _apiMask as it was.
                if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
                        _apiMask |= (1u << 10);
            }
        }
    }
    /// <summary>
    /// API-side counterpart of the setter. It compares and assigns the same way, but always sets
    /// the API bit on a change and then records the change time for entity id.
    /// </summary>
    private void SenescenceLevel_SetFromApi(int value, int id)
    {
        if (_senescenceLevel != value)
        {
            _senescenceLevel = value;
            _dirtyMask |= (1u << 10);
            _apiMask |= (1u << 10);
        }

        // The stamp goes into the SenescenceLevelLastChanged slot of the ChangeComponent fetched
        // for id, whether or not the value differed.
        if (ComponentWriteContext.Current.ConflictResolver != null)
        {
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).SenescenceLevelLastChanged = ComponentWriteContext.Current.LastObservedTime;;
        }
    }

    /// <summary>
    /// Only refreshes the senescence level's last-changed time for entity id, leaving the value and
    /// masks untouched.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void SenescenceLevelNotifyChanged(int id)
    {
        if (ComponentWriteContext.Current.ConflictResolver != null)
        {
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).SenescenceLevelLastChanged = ComponentWriteContext.Current.LastObservedTime;;
        }
    }


    #endregion

    #region customisationEyeMaterialIndex

    /// <summary>
    /// Tests bit 11 (value 2048), which belongs to the eye material index.
    /// </summary>
    private bool IsCustomisationEyeMaterialIndexDirty()
    {
        return (_dirtyMask & (1u << 11)) != 0;
    }

    /// <summary>
    /// Flags the eye material index as changed without writing it; the API bit is added only under
    /// AutoMarkApiOnWrite.
    /// </summary>
    private void SetCustomisationEyeMaterialIndexDirty()
    {
        _dirtyMask |= (1u << 11);

        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
            _apiMask |= (1u << 11);
    }

    /// <summary>
    /// Setter skips equal values and otherwise sets bit 11, adding it to _apiMask only when the
    /// write context asks for it.
    /// </summary>
    public int CustomisationEyeMaterialIndex
    {
        get => _customisationEyeMaterialIndex;
        set
        {
            if (_customisationEyeMaterialIndex != value)
            {
                _customisationEyeMaterialIndex = value;
                _dirtyMask |= (1u << 11);

                if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
                        _apiMask |= (1u << 11);
            }
        }
    }
    /// <summary>
    /// Writes the eye material index from the API for entity id. A change sets bit 11 in both
    /// masks, and the resolver timestamp is refreshed either way.
    /// </summary>
    private void CustomisationEyeMaterialIndex_SetFromApi(int value, int id)
    {
        if (_customisationEyeMaterialIndex != value)
        {
            _customisationEyeMaterialIndex = value;
            _dirtyMask |= (1u << 11);
            _apiMask |= (1u << 11);
        }

        if (ComponentWriteContext.Current.ConflictResolver != null)
        {
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).CustomisationEyeMaterialIndexLastChanged = ComponentWriteContext.Current.LastObservedTime;;
        }
    }

    /// <summary>
    /// Timestamp-only update for the eye material index; has no effect without a ConflictResolver.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void CustomisationEyeMaterialIndexNotifyChanged(int id)
    {
        if (ComponentWriteContext.Current.ConflictResolver != null)
        {
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).CustomisationEyeMaterialIndexLastChanged = ComponentWriteContext.Current.LastObservedTime;;
        }
    }


    #endregion

    #region customisationHairIndex

    /// <summary>
    /// Tests bit 12 (value 4096), owned by the hair index.
    /// </summary>
    private bool IsCustomisationHairIndexDirty()
    {
        return (_dirtyMask & (1u << 12)) != 0;
    }

    /// <summary>
    /// Marks the hair index dirty without changing it, using the same context rule for the API bit.
    /// </summary>
    private void SetCustomisationHairIndexDirty()
    {
        _dirtyMask |= (1u << 12);

        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
            _apiMask |= (1u << 12);
    }

    /// <summary>
    /// Hair index property; an unchanged value leaves bit 12 untouched in both masks.
    /// </summary>
    public int CustomisationHairIndex
    {
        get => _customisationHairIndex;
        set
        {
            if (_customisationHairIndex != value)
            {
                _customisationHairIndex = value;
                _dirtyMask |= (1u << 12);

                if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
                        _apiMask |= (1u << 12);
            }
        }
    }
    /// <summary>
    /// API write of the hair index for entity id. On a change it sets bit 12 in both masks, then it
    /// stamps CustomisationHairIndexLastChanged if a resolver exists.
    /// </summary>
    private void CustomisationHairIndex_SetFromApi(int value, int id)
    {
        if (_customisationHairIndex != value)
        {
            _customisationHairIndex = value;
            _dirtyMask |= (1u << 12);
            _apiMask |= (1u << 12);
        }

        if (ComponentWriteContext.Current.ConflictResolver != null)
        {
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).CustomisationHairIndexLastChanged = ComponentWriteContext.Current.LastObservedTime;;
        }
    }

    /// <summary>
    /// Records a hair index change time for entity id without altering the value or masks.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void CustomisationHairIndexNotifyChanged(int id)
    {
        if (ComponentWriteContext.Current.ConflictResolver != null)
        {
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).CustomisationHairIndexLastChanged = ComponentWriteContext.Current.LastObservedTime;;
        }
    }


    #endregion

    #region customisationEyebrowsIndex

    /// <summary>
    /// Tests bit 13 (value 8192), owned by the eyebrows index.
    /// </summary>
    private bool IsCustomisationEyebrowsIndexDirty()
    {
        return (_dirtyMask & (1u << 13)) != 0;
    }

    private void SetCustomisationEyebrowsIndexDirty()
    {
        _dirtyMask |= (1u << 13);

        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
            _apiMask |= (1u << 13);
    }

    /// <summary>
    /// Eyebrows index property using bit 13; the API bit depends on AutoMarkApiOnWrite.
    /// </summary>
    public int CustomisationEyebrowsIndex
    {
        get => _customisationEyebrowsIndex;
        set
        {
            if (_customisationEyebrowsIndex != value)
            {
                _customisationEyebrowsIndex = value;
                _dirtyMask |= (1u << 13);

                if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
                        _apiMask |= (1u << 13);
            }
        }
    }
    /// <summary>
    /// API write of the eyebrows index. A differing value sets bit 13 in both masks, and the
    /// timestamp for entity id is written regardless.
    /// </summary>
    private void CustomisationEyebrowsIndex_SetFromApi(int value, int id)
    {
        if (_customisationEyebrowsIndex != value)
        {
            _customisationEyebrowsIndex = value;
            _dirtyMask |= (1u << 13);
            _apiMask |= (1u << 13);
        }

        if (ComponentWriteContext.Current.ConflictResolver != null)
        {
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).CustomisationEyebrowsIndexLastChanged = ComponentWriteContext.Current.LastObservedTime;;
        }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void CustomisationEyebrowsIndexNotifyChanged(int id)
    {
        if (ComponentWriteContext.Current.ConflictResolver != null)
        {
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).CustomisationEyebrowsIndexLastChanged = ComponentWriteContext.Current.LastObservedTime;;
        }
    }


    #endregion

    #region customisationMustacheIndex

    /// <summary>
    /// Tests bit 14 (value 16384), owned by the mustache index.
    /// </summary>
    private bool IsCustomisationMustacheIndexDirty()
    {
        return (_dirtyMask & (1u << 14)) != 0;
    }

    private void SetCustomisationMustacheIndexDirty()
    {
        _dirtyMask |= (1u << 14);

        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
            _apiMask |= (1u << 14);
    }

    /// <summary>
    /// Mustache index property tracked by bit 14, with the same equal-value skip as the other
    /// integer fields.
    /// </summary>
    public int CustomisationMustacheIndex
    {
        get => _customisationMustacheIndex;
        set
        {
            if (_customisationMustacheIndex != value)
            {
                _customisationMustacheIndex = value;
                _dirtyMask |= (1u << 14);

                if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
                        _apiMask |= (1u << 14);
            }
        }
    }
    /// <summary>
    /// API write of the mustache index. A change sets bit 14 in both masks, and the resolver stamp
    /// always follows.
    /// </summary>
    private void CustomisationMustacheIndex_SetFromApi(int value, int id)
    {
        if (_customisationMustacheIndex != value)
        {
            _customisationMustacheIndex = value;
            _dirtyMask |= (1u << 14);
            _apiMask |= (1u << 14);
        }

        if (ComponentWriteContext.Current.ConflictResolver != null)
        {
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).CustomisationMustacheIndexLastChanged = ComponentWriteContext.Current.LastObservedTime;;
        }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void CustomisationMustacheIndexNotifyChanged(int id)
    {
        if (ComponentWriteContext.Current.ConflictResolver != null)
        {
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).CustomisationMustacheIndexLastChanged = ComponentWriteContext.Current.LastObservedTime;;
        }
    }


    #endregion

    #region customisationBeardIndex

    /// <summary>
    /// Tests bit 15 (value 32768), owned by the beard index.
    /// </summary>
    private bool IsCustomisationBeardIndexDirty()
    {
        return (_dirtyMask & (1u << 15)) != 0;
    }

    private void SetCustomisationBeardIndexDirty()
    {
        _dirtyMask |= (1u << 15);

        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
            _apiMask |= (1u << 15);
    }

    /// <summary>
    /// Beard index property tracked by bit 15.
    /// </summary>
    public int CustomisationBeardIndex
    {
        get => _customisationBeardIndex;
        set
        {
            if (_customisationBeardIndex != value)
            {
                _customisationBeardIndex = value;
                _dirtyMask |= (1u << 15);

                if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
                        _apiMask |= (1u << 15);
            }
        }
    }
    /// <summary>
    /// API write of the beard index for entity id. It sets bit 15 in both masks on a change and
    /// always refreshes the timestamp when a resolver exists.
    /// </summary>
    private void CustomisationBeardIndex_SetFromApi(int value, int id)
    {
        if (_customisationBeardIndex != value)
        {
            _customisationBeardIndex = value;
            _dirtyMask |= (1u << 15);
            _apiMask |= (1u << 15);
        }

        if (ComponentWriteContext.Current.ConflictResolver != null)
        {
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).CustomisationBeardIndexLastChanged = ComponentWriteContext.Current.LastObservedTime;;
        }
    }

    /// <summary>
    /// Stamps the beard index's last-changed time without changing the value or masks.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void CustomisationBeardIndexNotifyChanged(int id)
    {
        if (ComponentWriteContext.Current.ConflictResolver != null)
        {
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).CustomisationBeardIndexLastChanged = ComponentWriteContext.Current.LastObservedTime;;
        }
    }


    #endregion

    #region faceMorph

    /// <summary>
    /// Tests bit 16 (value 65536), shared by every face morph mutator below.
    /// </summary>
    private bool IsFaceMorphDirty()
    {
        return (_dirtyMask & (1u << 16)) != 0;
    }

    /// <summary>
    /// Lets a caller flag the face morph dictionary as changed after editing it in a way these
    /// methods do not track.
    /// </summary>
    private void SetFaceMorphDirty()
    {
        _dirtyMask |= (1u << 16);

        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
            _apiMask |= (1u << 16);
    }

    
    /// <summary>
    /// Returns a read-only view of the face morph dictionary; writes must go through the methods
    /// below so that bit 16 gets set.
    /// </summary>
    public NativeDictionary<NativeString256, float, NativeStringHash256>.ReadOnly GetFaceMorph()
    {
        return _faceMorph.AsReadOnly();
    }

    /// <summary>
    /// Replaces the whole face morph dictionary with the contents of value.
    /// </summary>
    public void SetFaceMorph(in NativeDictionary<NativeString256, float, NativeStringHash256> value)
    {
        // If the dictionary has not been created yet, the check short-circuits, skips Equals, and
        // always takes the branch. A created dictionary is overwritten only when its contents
        // differ.
        if (!_faceMorph.IsCreated || !_faceMorph.Equals(in value))
        {
            // TryCreate runs on every replacement, including when the dictionary already exists.
            // It uses heap allocation and log level None before Assign copies in the new entries.
            _faceMorph.TryCreate(AllocatorKind.Heap, NativeLogLevel.None);
            _faceMorph.Assign(in value);
            _dirtyMask |= (1u << 16);

            if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
                _apiMask |= (1u << 16);
        }
    }

    /// <summary>
    /// Entry count of the face morph dictionary; reading it does not mark anything dirty.
    /// </summary>
    public int FaceMorphCount => _faceMorph.Count;

    /// <summary>
    /// Sets a single morph weight by key. Bit 16 is set only when TrySet returns true; a false
    /// result leaves both masks unchanged.
    /// </summary>
    public void SetFaceMorph(in NativeString256 key, in float value)
    {
        if (_faceMorph.TrySet(in key, value))
        {
            _dirtyMask |= (1u << 16);

            if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
                _apiMask |= (1u << 16);
        }
    }
    /// <summary>
    /// The Contains and TryGet lookups below only read the dictionary and never touch either mask.
    /// </summary>
    public bool ContainsFaceMorphKey(in NativeString256 key)
    {
        return _faceMorph.ContainsKey(in key);
    }
    /// <summary>
    /// Matches on both key and weight, unlike ContainsFaceMorphKey, which checks the key alone.
    /// </summary>
    public bool ContainsFaceMorph(in NativeString256 key, in float value)
    {
        return _faceMorph.Contains(in key, value);
    }
    public bool TryGetFaceMorphValue(in NativeString256 key, out float value)
    {
        return _faceMorph.TryGetValue(in key, out value);
    }

    /// <summary>
    /// Adds one entry and returns Add's result. The dirty bit and, when the context allows, the API
    /// bit are set whatever that result is.
    /// </summary>
    public bool AddFaceMorph(in NativeString256 key, in float value)
    {
        var result = _faceMorph.Add(in key, value);
        _dirtyMask |= (1u << 16);

        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
            _apiMask |= (1u << 16);

        return result;
    }

    /// <summary>
    /// Empties the face morph dictionary and marks bit 16, even if the dictionary was already
    /// empty.
    /// </summary>
    public void ClearFaceMorph()
    {
        _faceMorph.Clear();
        _dirtyMask |= (1u << 16);

        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
            _apiMask |= (1u << 16);
    }

    /// <summary>
    /// Removes one key and returns Remove's result. Bit 16 is set whether or not the key was
    /// present.
    /// </summary>
    public bool RemoveFaceMorph(in NativeString256 key)
    {
        var result = _faceMorph.Remove(in key);
        _dirtyMask |= (1u << 16);

        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
            _apiMask |= (1u << 16);

        return result;
    }

    /// <summary>
    /// API counterpart of the whole-dictionary setter. The value arrives by value, so the ref
    /// passed to Equals and Assign refers to this method's own copy.
    /// </summary>
    private void FaceMorph_SetFromApi(NativeDictionary<NativeString256, float, NativeStringHash256> value, int id)
    {
        // Same creation and equality rule as SetFaceMorph. Here a difference sets bit 16 in both
        // masks without consulting AutoMarkApiOnWrite.
        if (!_faceMorph.IsCreated || !_faceMorph.Equals(ref value))
        {
            _faceMorph.TryCreate(AllocatorKind.Heap, NativeLogLevel.None);
            _faceMorph.Assign(ref value);
            _dirtyMask |= (1u << 16);
            _apiMask |= (1u << 16);
        }

        // The FaceMorphLastChanged stamp is written even when the incoming dictionary equals the
        // stored one.
        if (ComponentWriteContext.Current.ConflictResolver != null)
        {
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).FaceMorphLastChanged = ComponentWriteContext.Current.LastObservedTime;;
        }
    }

    /// <summary>
    /// Refreshes the face morph change time for entity id only; the dictionary and masks stay as
    /// they are.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FaceMorphNotifyChanged(int id)
    {
        if (ComponentWriteContext.Current.ConflictResolver != null)
        {
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).FaceMorphLastChanged = ComponentWriteContext.Current.LastObservedTime;;
        }
    }


    #endregion

    #region skinParam

    /// <summary>
    /// Tests bit 17 (value 131072), shared by every skin parameter mutator.
    /// </summary>
    private bool IsSkinParamDirty()
    {
        return (_dirtyMask & (1u << 17)) != 0;
    }

    private void SetSkinParamDirty()
    {
        _dirtyMask |= (1u << 17);

        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
            _apiMask |= (1u << 17);
    }

    
    /// <summary>
    /// Read-only view of the skin parameters; changes made any other way bypass bit 17.
    /// </summary>
    public NativeDictionary<NativeString256, float, NativeStringHash256>.ReadOnly GetSkinParam()
    {
        return _skinParam.AsReadOnly();
    }

    /// <summary>
    /// Replaces all skin parameters. An uncreated dictionary is always created and filled, while a
    /// created one is rewritten only if Equals says the contents differ.
    /// </summary>
    public void SetSkinParam(in NativeDictionary<NativeString256, float, NativeStringHash256> value)
    {
        if (!_skinParam.IsCreated || !_skinParam.Equals(in value))
        {
            _skinParam.TryCreate(AllocatorKind.Heap, NativeLogLevel.None);
            _skinParam.Assign(in value);
            _dirtyMask |= (1u << 17);

            if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
                _apiMask |= (1u << 17);
        }
    }

    /// <summary>
    /// Number of skin parameter entries; reading it has no effect on the masks.
    /// </summary>
    public int SkinParamCount => _skinParam.Count;

    /// <summary>
    /// Per-key update that sets bit 17 only when TrySet returns true.
    /// </summary>
    public void SetSkinParam(in NativeString256 key, in float value)
    {
        if (_skinParam.TrySet(in key, value))
        {
            _dirtyMask |= (1u << 17);

            if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
                _apiMask |= (1u << 17);
        }
    }
    public bool ContainsSkinParamKey(in NativeString256 key)
    {
        return _skinParam.ContainsKey(in key);
    }
    public bool ContainsSkinParam(in NativeString256 key, in float value)
    {
        return _skinParam.Contains(in key, value);
    }
    public bool TryGetSkinParamValue(in NativeString256 key, out float value)
    {
        return _skinParam.TryGetValue(in key, out value);
    }

    /// <summary>
    /// Adds a skin parameter and returns Add's result. Bit 17 is set even when that result is
    /// false.
    /// </summary>
    public bool AddSkinParam(in NativeString256 key, in float value)
    {
        var result = _skinParam.Add(in key, value);
        _dirtyMask |= (1u << 17);

        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
            _apiMask |= (1u << 17);

        return result;
    }

    /// <summary>
    /// Clears all skin parameters and sets bit 17 unconditionally.
    /// </summary>
    public void ClearSkinParam()
    {
        _skinParam.Clear();
        _dirtyMask |= (1u << 17);

        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
            _apiMask |= (1u << 17);
    }

    /// <summary>
    /// Removes a key and sets bit 17 regardless of whether Remove found it.
    /// </summary>
    public bool RemoveSkinParam(in NativeString256 key)
    {
        var result = _skinParam.Remove(in key);
        _dirtyMask |= (1u << 17);

        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
            _apiMask |= (1u << 17);

        return result;
    }

    /// <summary>
    /// API-side replacement of the skin parameters. A differing or uncreated dictionary is created,
    /// filled and marked in both masks, and then SkinParamLastChanged is stamped for entity id.
    /// </summary>
    private void SkinParam_SetFromApi(NativeDictionary<NativeString256, float, NativeStringHash256> value, int id)
    {
        if (!_skinParam.IsCreated || !_skinParam.Equals(ref value))
        {
            _skinParam.TryCreate(AllocatorKind.Heap, NativeLogLevel.None);
            _skinParam.Assign(ref value);
            _dirtyMask |= (1u << 17);
            _apiMask |= (1u << 17);
        }

        if (ComponentWriteContext.Current.ConflictResolver != null)
        {
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).SkinParamLastChanged = ComponentWriteContext.Current.LastObservedTime;;
        }
    }

    /// <summary>
    /// Timestamp-only update for the skin parameters of entity id.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void SkinParamNotifyChanged(int id)
    {
        if (ComponentWriteContext.Current.ConflictResolver != null)
        {
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).SkinParamLastChanged = ComponentWriteContext.Current.LastObservedTime;;
        }
    }


    #endregion

    #region skinColor

    /// <summary>
    /// Tests bit 18 (value 262144), owned by the skin color dictionary, whose values are Vector4.
    /// </summary>
    private bool IsSkinColorDirty()
    {
        return (_dirtyMask & (1u << 18)) != 0;
    }

    private void SetSkinColorDirty()
    {
        _dirtyMask |= (1u << 18);

        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
            _apiMask |= (1u << 18);
    }

    
    /// <summary>
    /// Read-only view of the skin colors keyed by name.
    /// </summary>
    public NativeDictionary<NativeString256, Vector4, NativeStringHash256>.ReadOnly GetSkinColor()
    {
        return _skinColor.AsReadOnly();
    }

    /// <summary>
    /// Replaces all skin colors, creating the dictionary on the heap first if it does not exist.
    /// Equal contents leave the masks untouched.
    /// </summary>
    public void SetSkinColor(in NativeDictionary<NativeString256, Vector4, NativeStringHash256> value)
    {
        if (!_skinColor.IsCreated || !_skinColor.Equals(in value))
        {
            _skinColor.TryCreate(AllocatorKind.Heap, NativeLogLevel.None);
            _skinColor.Assign(in value);
            _dirtyMask |= (1u << 18);

            if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
                _apiMask |= (1u << 18);
        }
    }

    /// <summary>
    /// Number of skin color entries.
    /// </summary>
    public int SkinColorCount => _skinColor.Count;

    /// <summary>
    /// Sets one color. Bit 18 changes only when TrySet returns true, so a call it rejects leaves
    /// the masks clean.
    /// </summary>
    public void SetSkinColor(in NativeString256 key, in Vector4 value)
    {
        if (_skinColor.TrySet(in key, value))
        {
            _dirtyMask |= (1u << 18);

            if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
                _apiMask |= (1u << 18);
        }
    }
    public bool ContainsSkinColorKey(in NativeString256 key)
    {
        return _skinColor.ContainsKey(in key);
    }
    /// <summary>
    /// Checks for an exact Vector4 match under the key, using the dictionary's own comparison.
    /// </summary>
    public bool ContainsSkinColor(in NativeString256 key, in Vector4 value)
    {
        return _skinColor.Contains(in key, value);
    }
    public bool TryGetSkinColorValue(in NativeString256 key, out Vector4 value)
    {
        return _skinColor.TryGetValue(in key, out value);
    }

    /// <summary>
    /// Adds a color entry and sets bit 18 whatever Add returns.
    /// </summary>
    public bool AddSkinColor(in NativeString256 key, in Vector4 value)
    {
        var result = _skinColor.Add(in key, value);
        _dirtyMask |= (1u << 18);

        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
            _apiMask |= (1u << 18);

        return result;
    }

    /// <summary>
    /// Clears every color and marks bit 18, including when nothing was stored.
    /// </summary>
    public void ClearSkinColor()
    {
        _skinColor.Clear();
        _dirtyMask |= (1u << 18);

        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
            _apiMask |= (1u << 18);
    }

    /// <summary>
    /// Removes a color key and sets bit 18 whether or not the key was present.
    /// </summary>
    public bool RemoveSkinColor(in NativeString256 key)
    {
        var result = _skinColor.Remove(in key);
        _dirtyMask |= (1u << 18);

        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
            _apiMask |= (1u << 18);

        return result;
    }

    /// <summary>
    /// API replacement of the skin colors for entity id. On a difference it always sets bit 18 in
    /// both masks, then refreshes SkinColorLastChanged if a resolver exists.
    /// </summary>
    private void SkinColor_SetFromApi(NativeDictionary<NativeString256, Vector4, NativeStringHash256> value, int id)
    {
        if (!_skinColor.IsCreated || !_skinColor.Equals(ref value))
        {
            _skinColor.TryCreate(AllocatorKind.Heap, NativeLogLevel.None);
            _skinColor.Assign(ref value);
            _dirtyMask |= (1u << 18);
            _apiMask |= (1u << 18);
        }

        if (ComponentWriteContext.Current.ConflictResolver != null)
        {
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).SkinColorLastChanged = ComponentWriteContext.Current.LastObservedTime;;
        }
    }

    /// <summary>
    /// Stamps the skin color change time without altering the dictionary or masks.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void SkinColorNotifyChanged(int id)
    {
        if (ComponentWriteContext.Current.ConflictResolver != null)
        {
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).SkinColorLastChanged = ComponentWriteContext.Current.LastObservedTime;;
        }
    }


    #endregion

    #region boneScaling

    /// <summary>
    /// Tests bit 19 (value 524288), the highest bit used in this part of the struct, owned by the
    /// bone scaling dictionary.
    /// </summary>
    private bool IsBoneScalingDirty()
    {
        return (_dirtyMask & (1u << 19)) != 0;
    }

    /// <summary>
    /// Marks bone scaling as changed without editing it, with the usual context rule for the API
    /// bit.
    /// </summary>
    private void SetBoneScalingDirty()
    {
        _dirtyMask |= (1u << 19);

        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
            _apiMask |= (1u << 19);
    }

    
    /// <summary>
    /// Read-only view of the per-bone scale factors.
    /// </summary>
    public NativeDictionary<NativeString256, float, NativeStringHash256>.ReadOnly GetBoneScaling()
    {
        return _boneScaling.AsReadOnly();
    }

    /// <summary>
    /// Replaces all bone scales. If the dictionary is uncreated it is always created and filled;
    /// otherwise it is rewritten only when the contents differ, and only then is bit 19 set.
    /// </summary>
    public void SetBoneScaling(in NativeDictionary<NativeString256, float, NativeStringHash256> value)
    {
        if (!_boneScaling.IsCreated || !_boneScaling.Equals(in value))
        {
            _boneScaling.TryCreate(AllocatorKind.Heap, NativeLogLevel.None);
            _boneScaling.Assign(in value);
            _dirtyMask |= (1u << 19);

            if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
                _apiMask |= (1u << 19);
        }
    }

    /// <summary>
    /// Number of bone scaling entries.
    /// </summary>
    public int BoneScalingCount => _boneScaling.Count;

    /// <summary>
    /// Per-bone update that sets bit 19 only when TrySet returns true.
    /// </summary>
    public void SetBoneScaling(in NativeString256 key, in float value)
    {
        if (_boneScaling.TrySet(in key, value))
        {
            _dirtyMask |= (1u << 19);

            if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
                _apiMask |= (1u << 19);
        }
    }
    public bool ContainsBoneScalingKey(in NativeString256 key)
    {
        return _boneScaling.ContainsKey(in key);
    }
    public bool ContainsBoneScaling(in NativeString256 key, in float value)
    {
        return _boneScaling.Contains(in key, value);
    }
    public bool TryGetBoneScalingValue(in NativeString256 key, out float value)
    {
        return _boneScaling.TryGetValue(in key, out value);
    }

    /// <summary>
    /// Adds a bone scale and returns Add's result, setting bit 19 regardless of that result.
    /// </summary>
    public bool AddBoneScaling(in NativeString256 key, in float value)
    {
        var result = _boneScaling.Add(in key, value);
        _dirtyMask |= (1u << 19);

        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
            _apiMask |= (1u << 19);

        return result;
    }

    /// <summary>
    /// Empties the bone scaling dictionary and sets bit 19 unconditionally.
    /// </summary>
    public void ClearBoneScaling()
    {
        _boneScaling.Clear();
        _dirtyMask |= (1u << 19);

        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
            _apiMask |= (1u << 19);
    }

    #endregion
}
#endregion
