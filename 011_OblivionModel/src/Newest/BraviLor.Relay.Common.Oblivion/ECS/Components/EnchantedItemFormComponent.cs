/*
 * Stores the model, icon and biped fields of an enchanted item as an ECS struct component, with
 * each property tied to one bit of a 64-bit dirty mask, from 8192 (bit 13) for ModelPath up to
 * 134217728 (bit 27) for FemaleIconPath. Public setters store a value only when it really changes,
 * then set that bit in _dirtyMask and, if the ambient ComponentWriteContext has AutoMarkApiOnWrite
 * on, in _apiMask too. The _SetFromApi methods use the same change test but always set the api
 * bit, then stamp the context's LastObservedTime into the matching member of the ChangeComponent
 * that the conflict resolver returns for the given id. The NotifyChanged methods do only that
 * stamping, and the Is/Set dirty helpers read or force a bit without touching the value. Float
 * fields tolerate differences up to 0.1, while string, ushort and byte fields react to any
 * inequality.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Friflo.Engine.ECS;
using LiteNetLib.Utils;
using BraviLor.Api.Attributes;
using BraviLor.Api.Mapping;
using BraviLor.Api.Mapping.Tags;
using BraviLor.Api.Multiplayer;
using BraviLor.Api.Multiplayer.ECS.Components;
using BraviLor.Api.Serialization;
using BraviLor.Native.Container;
namespace BraviLor.Relay.Common.Oblivion.ECS.Components;

public partial struct EnchantedItemFormComponent : IOwnershipBased, IMappingContext<Entity>, INetworkedComponent
{
    /// <summary>
    /// Compared with Equals, so assigning an identical path changes neither mask; writing the same
    /// path every tick adds no 8192 bit.
    /// </summary>
    public BraviLor.Native.Container.NativeString256 ModelPath
    {
        get => _modelPath;
        // Steps run in this order: compare, store, mark dirty, then optionally mark api.
        // AutoMarkApiOnWrite is read from ComponentWriteContext.Current at the moment of the
        // write, so the same assignment can set only _dirtyMask in one context and both masks in
        // another.
        set { if (!_modelPath.Equals(value)) { _modelPath = value; _dirtyMask |= 8192UL; if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= 8192UL; } }
    }

    /// <summary>
    /// Applies a value arriving through the API path, with id selecting the change record to stamp.
    /// </summary>
    private void ModelPath_SetFromApi(BraviLor.Native.Container.NativeString256 value, int id)
    {
        if (!_modelPath.Equals(value))
        {
            _modelPath = value;
            _dirtyMask |= 8192UL;
            // This bit is set without checking AutoMarkApiOnWrite. With that flag off, a plain
            // assignment leaves _apiMask without 8192, while this call adds it.
            _apiMask |= 8192UL;
        }
        // This runs whether or not the value changed, so an API write of the current path still
        // refreshes ModelPathLastChanged. With no resolver in the context, only the value and the
        // masks are affected.
        if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver is not null)
            BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<BraviLor.Relay.Common.Oblivion.ECS.Components.EnchantedItemFormComponent.ChangeComponent>(id).ModelPathLastChanged = BraviLor.Api.Multiplayer.ComponentWriteContext.Current.LastObservedTime;
    }

    /// <summary>
    /// Performs only the timestamp half of ModelPath_SetFromApi: the value and both masks stay as
    /// they are, and nothing happens when the context holds no resolver.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ModelPathNotifyChanged(int id)
    {
        if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver is not null)
            BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<BraviLor.Relay.Common.Oblivion.ECS.Components.EnchantedItemFormComponent.ChangeComponent>(id).ModelPathLastChanged = BraviLor.Api.Multiplayer.ComponentWriteContext.Current.LastObservedTime;
    }

    /// <summary>
    /// Tests bit 14 (16384) of _dirtyMask only; _apiMask is not consulted.
    /// </summary>
    private bool IsModelBoundDirty() => (_dirtyMask & 16384UL) != 0UL;

    /// <summary>
    /// Raises the ModelBound bit without comparing or writing _modelBound, so it marks the field
    /// even when the setter's tolerance test would reject a value.
    /// </summary>
    private void SetModelBoundDirty()
    {
        _dirtyMask |= 16384UL;
        if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= 16384UL;
    }

    public float ModelBound
    {
        get => _modelBound;
        // A write counts only if exactly one of the old and new values is zero, or if they differ
        // by more than 0.1. From 2.0, a write of 2.05 or 1.95 is ignored and 2.3 is stored. From
        // 0.04, a write of 0 is stored because the zero test differs. Each test is against the
        // stored value, so steps of 1.0, 1.05, 1.08 never move the field.
        set { if (((_modelBound == 0) != (value == 0)) || Math.Abs(_modelBound - value) > 0.1f) { _modelBound = value; _dirtyMask |= 16384UL; if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= 16384UL; } }
    }

    /// <summary>
    /// Uses the same 0.1 tolerance as the ModelBound setter, but every accepted change also sets
    /// 16384 in _apiMask.
    /// </summary>
    private void ModelBound_SetFromApi(float value, int id)
    {
        if (((_modelBound == 0) != (value == 0)) || Math.Abs(_modelBound - value) > 0.1f)
        {
            _modelBound = value;
            _dirtyMask |= 16384UL;
            _apiMask |= 16384UL;
        }
        // Runs after the tolerance test whatever its result, so an API value of 2.05 against a
        // stored 2.0 is dropped yet still refreshes ModelBoundLastChanged.
        if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver is not null)
            BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<BraviLor.Relay.Common.Oblivion.ECS.Components.EnchantedItemFormComponent.ChangeComponent>(id).ModelBoundLastChanged = BraviLor.Api.Multiplayer.ComponentWriteContext.Current.LastObservedTime;
    }

    /// <summary>
    /// Timestamp-only variant for ModelBound; _modelBound, _dirtyMask and _apiMask keep their
    /// values.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ModelBoundNotifyChanged(int id)
    {
        if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver is not null)
            BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<BraviLor.Relay.Common.Oblivion.ECS.Components.EnchantedItemFormComponent.ChangeComponent>(id).ModelBoundLastChanged = BraviLor.Api.Multiplayer.ComponentWriteContext.Current.LastObservedTime;
    }

    /// <summary>
    /// Bit 15 (32768) belongs to IconPath; the bits rise by one per property in declaration order,
    /// from 13 for ModelPath to 27 for FemaleIconPath.
    /// </summary>
    private bool IsIconPathDirty() => (_dirtyMask & 32768UL) != 0UL;

    /// <summary>
    /// Each Set…Dirty helper ORs in its bit, so calling it twice has the same effect as calling it
    /// once; no method here clears a bit.
    /// </summary>
    private void SetIconPathDirty()
    {
        _dirtyMask |= 32768UL;
        if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= 32768UL;
    }

    public BraviLor.Native.Container.NativeString256 IconPath
    {
        get => _iconPath;
        // A changed icon path adds 32768, so after both ModelPath and IconPath change, _dirtyMask
        // contains 8192 | 32768 = 40960.
        set { if (!_iconPath.Equals(value)) { _iconPath = value; _dirtyMask |= 32768UL; if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= 32768UL; } }
    }

    private void IconPath_SetFromApi(BraviLor.Native.Container.NativeString256 value, int id)
    {
        if (!_iconPath.Equals(value))
        {
            _iconPath = value;
            _dirtyMask |= 32768UL;
            _apiMask |= 32768UL;
        }
        // The member is picked by field name on the record returned for id, so each field keeps
        // its own timestamp, and an IconPath write leaves ModelPathLastChanged as it was.
        if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver is not null)
            BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<BraviLor.Relay.Common.Oblivion.ECS.Components.EnchantedItemFormComponent.ChangeComponent>(id).IconPathLastChanged = BraviLor.Api.Multiplayer.ComponentWriteContext.Current.LastObservedTime;
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void IconPathNotifyChanged(int id)
    {
        if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver is not null)
            BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<BraviLor.Relay.Common.Oblivion.ECS.Components.EnchantedItemFormComponent.ChangeComponent>(id).IconPathLastChanged = BraviLor.Api.Multiplayer.ComponentWriteContext.Current.LastObservedTime;
    }

    /// <summary>
    /// Tests bit 16 (65536), the BipedSlots bit.
    /// </summary>
    private bool IsBipedSlotsDirty() => (_dirtyMask & 65536UL) != 0UL;

    private void SetBipedSlotsDirty()
    {
        _dirtyMask |= 65536UL;
        if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= 65536UL;
    }

    public ushort BipedSlots
    {
        get => _bipedSlots;
        // The ushort is compared exactly: a change from 0x0001 to 0x0003, one flipped bit, still
        // sets 65536.
        set { if (_bipedSlots != value) { _bipedSlots = value; _dirtyMask |= 65536UL; if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= 65536UL; } }
    }

    /// <summary>
    /// When AutoMarkApiOnWrite is off, this is the only method here that puts 65536 into _apiMask.
    /// </summary>
    private void BipedSlots_SetFromApi(ushort value, int id)
    {
        if (_bipedSlots != value)
        {
            _bipedSlots = value;
            _dirtyMask |= 65536UL;
            _apiMask |= 65536UL;
        }
        // With no resolver, the value and masks above are still updated but no
        // BipedSlotsLastChanged stamp is written.
        if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver is not null)
            BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<BraviLor.Relay.Common.Oblivion.ECS.Components.EnchantedItemFormComponent.ChangeComponent>(id).BipedSlotsLastChanged = BraviLor.Api.Multiplayer.ComponentWriteContext.Current.LastObservedTime;
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void BipedSlotsNotifyChanged(int id)
    {
        if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver is not null)
            BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<BraviLor.Relay.Common.Oblivion.ECS.Components.EnchantedItemFormComponent.ChangeComponent>(id).BipedSlotsLastChanged = BraviLor.Api.Multiplayer.ComponentWriteContext.Current.LastObservedTime;
    }

    /// <summary>
    /// Tests bit 17 (131072); changing BipedSlots and BipedFlags together adds 65536 + 131072 =
    /// 196608 to the mask.
    /// </summary>
    private bool IsBipedFlagsDirty() => (_dirtyMask & 131072UL) != 0UL;

    private void SetBipedFlagsDirty()
    {
        _dirtyMask |= 131072UL;
        if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= 131072UL;
    }

    public byte BipedFlags
    {
        get => _bipedFlags;
        // The byte is compared exactly; 4 to 5 and 0 to 255 each count as one change and set
        // 131072 once.
        set { if (_bipedFlags != value) { _bipedFlags = value; _dirtyMask |= 131072UL; if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= 131072UL; } }
    }

    private void BipedFlags_SetFromApi(byte value, int id)
    {
        if (_bipedFlags != value)
        {
            _bipedFlags = value;
            _dirtyMask |= 131072UL;
            _apiMask |= 131072UL;
        }
        if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver is not null)
            BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<BraviLor.Relay.Common.Oblivion.ECS.Components.EnchantedItemFormComponent.ChangeComponent>(id).BipedFlagsLastChanged = BraviLor.Api.Multiplayer.ComponentWriteContext.Current.LastObservedTime;
    }

    /// <summary>
    /// Stamps BipedFlagsLastChanged for id and nothing else.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void BipedFlagsNotifyChanged(int id)
    {
        if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver is not null)
            BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<BraviLor.Relay.Common.Oblivion.ECS.Components.EnchantedItemFormComponent.ChangeComponent>(id).BipedFlagsLastChanged = BraviLor.Api.Multiplayer.ComponentWriteContext.Current.LastObservedTime;
    }

    /// <summary>
    /// Tests bit 18 (262144), the MaleBipedModelPath bit.
    /// </summary>
    private bool IsMaleBipedModelPathDirty() => (_dirtyMask & 262144UL) != 0UL;

    private void SetMaleBipedModelPathDirty()
    {
        _dirtyMask |= 262144UL;
        if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= 262144UL;
    }

    public BraviLor.Native.Container.NativeString256 MaleBipedModelPath
    {
        get => _maleBipedModelPath;
        // The api bit reflects the context current at assignment time, not at the time the struct
        // was created or copied.
        set { if (!_maleBipedModelPath.Equals(value)) { _maleBipedModelPath = value; _dirtyMask |= 262144UL; if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= 262144UL; } }
    }

    private void MaleBipedModelPath_SetFromApi(BraviLor.Native.Container.NativeString256 value, int id)
    {
        if (!_maleBipedModelPath.Equals(value))
        {
            _maleBipedModelPath = value;
            _dirtyMask |= 262144UL;
            _apiMask |= 262144UL;
        }
        if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver is not null)
            BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<BraviLor.Relay.Common.Oblivion.ECS.Components.EnchantedItemFormComponent.ChangeComponent>(id).MaleBipedModelPathLastChanged = BraviLor.Api.Multiplayer.ComponentWriteContext.Current.LastObservedTime;
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void MaleBipedModelPathNotifyChanged(int id)
    {
        if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver is not null)
            BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<BraviLor.Relay.Common.Oblivion.ECS.Components.EnchantedItemFormComponent.ChangeComponent>(id).MaleBipedModelPathLastChanged = BraviLor.Api.Multiplayer.ComponentWriteContext.Current.LastObservedTime;
    }

    /// <summary>
    /// Tests bit 19 (524288), the MaleBipedModelBound bit.
    /// </summary>
    private bool IsMaleBipedModelBoundDirty() => (_dirtyMask & 524288UL) != 0UL;

    private void SetMaleBipedModelBoundDirty()
    {
        _dirtyMask |= 524288UL;
        if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= 524288UL;
    }

    public float MaleBipedModelBound
    {
        get => _maleBipedModelBound;
        // NaN == 0 is false, and a NaN difference is never greater than 0.1, so a NaN write is
        // ignored unless the other side is zero. NaN cannot replace 3.0, it can be stored over 0,
        // and once stored it is replaced only by 0.
        set { if (((_maleBipedModelBound == 0) != (value == 0)) || Math.Abs(_maleBipedModelBound - value) > 0.1f) { _maleBipedModelBound = value; _dirtyMask |= 524288UL; if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= 524288UL; } }
    }

    /// <summary>
    /// Follows the same NaN and tolerance rules as the setter, but the
    /// MaleBipedModelBoundLastChanged stamp below is written either way.
    /// </summary>
    private void MaleBipedModelBound_SetFromApi(float value, int id)
    {
        if (((_maleBipedModelBound == 0) != (value == 0)) || Math.Abs(_maleBipedModelBound - value) > 0.1f)
        {
            _maleBipedModelBound = value;
            _dirtyMask |= 524288UL;
            _apiMask |= 524288UL;
        }
        if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver is not null)
            BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<BraviLor.Relay.Common.Oblivion.ECS.Components.EnchantedItemFormComponent.ChangeComponent>(id).MaleBipedModelBoundLastChanged = BraviLor.Api.Multiplayer.ComponentWriteContext.Current.LastObservedTime;
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void MaleBipedModelBoundNotifyChanged(int id)
    {
        if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver is not null)
            BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<BraviLor.Relay.Common.Oblivion.ECS.Components.EnchantedItemFormComponent.ChangeComponent>(id).MaleBipedModelBoundLastChanged = BraviLor.Api.Multiplayer.ComponentWriteContext.Current.LastObservedTime;
    }

    /// <summary>
    /// Tests bit 20 (1048576), the FemaleBipedModelPath bit.
    /// </summary>
    private bool IsFemaleBipedModelPathDirty() => (_dirtyMask & 1048576UL) != 0UL;

    private void SetFemaleBipedModelPathDirty()
    {
        _dirtyMask |= 1048576UL;
        if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= 1048576UL;
    }

    public BraviLor.Native.Container.NativeString256 FemaleBipedModelPath
    {
        get => _femaleBipedModelPath;
        set { if (!_femaleBipedModelPath.Equals(value)) { _femaleBipedModelPath = value; _dirtyMask |= 1048576UL; if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= 1048576UL; } }
    }

    private void FemaleBipedModelPath_SetFromApi(BraviLor.Native.Container.NativeString256 value, int id)
    {
        if (!_femaleBipedModelPath.Equals(value))
        {
            _femaleBipedModelPath = value;
            _dirtyMask |= 1048576UL;
            _apiMask |= 1048576UL;
        }
        // Stamps FemaleBipedModelPathLastChanged after the value step, including when the path was
        // equal.
        if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver is not null)
            BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<BraviLor.Relay.Common.Oblivion.ECS.Components.EnchantedItemFormComponent.ChangeComponent>(id).FemaleBipedModelPathLastChanged = BraviLor.Api.Multiplayer.ComponentWriteContext.Current.LastObservedTime;
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FemaleBipedModelPathNotifyChanged(int id)
    {
        if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver is not null)
            BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<BraviLor.Relay.Common.Oblivion.ECS.Components.EnchantedItemFormComponent.ChangeComponent>(id).FemaleBipedModelPathLastChanged = BraviLor.Api.Multiplayer.ComponentWriteContext.Current.LastObservedTime;
    }

    /// <summary>
    /// Tests bit 21 (2097152), the FemaleBipedModelBound bit.
    /// </summary>
    private bool IsFemaleBipedModelBoundDirty() => (_dirtyMask & 2097152UL) != 0UL;

    private void SetFemaleBipedModelBoundDirty()
    {
        _dirtyMask |= 2097152UL;
        if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= 2097152UL;
    }

    public float FemaleBipedModelBound
    {
        get => _femaleBipedModelBound;
        // 0 and -0 both compare equal to zero and their difference is 0, so switching between them
        // is not a change; 0.5 to -0.5 differs by 1.0 and is stored.
        set { if (((_femaleBipedModelBound == 0) != (value == 0)) || Math.Abs(_femaleBipedModelBound - value) > 0.1f) { _femaleBipedModelBound = value; _dirtyMask |= 2097152UL; if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= 2097152UL; } }
    }

    private void FemaleBipedModelBound_SetFromApi(float value, int id)
    {
        if (((_femaleBipedModelBound == 0) != (value == 0)) || Math.Abs(_femaleBipedModelBound - value) > 0.1f)
        {
            _femaleBipedModelBound = value;
            _dirtyMask |= 2097152UL;
            _apiMask |= 2097152UL;
        }
        if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver is not null)
            BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<BraviLor.Relay.Common.Oblivion.ECS.Components.EnchantedItemFormComponent.ChangeComponent>(id).FemaleBipedModelBoundLastChanged = BraviLor.Api.Multiplayer.ComponentWriteContext.Current.LastObservedTime;
    }

    /// <summary>
    /// Timestamp-only variant for FemaleBipedModelBound.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FemaleBipedModelBoundNotifyChanged(int id)
    {
        if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver is not null)
            BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<BraviLor.Relay.Common.Oblivion.ECS.Components.EnchantedItemFormComponent.ChangeComponent>(id).FemaleBipedModelBoundLastChanged = BraviLor.Api.Multiplayer.ComponentWriteContext.Current.LastObservedTime;
    }

    /// <summary>
    /// Tests bit 22 (4194304), the MaleGroundModelPath bit.
    /// </summary>
    private bool IsMaleGroundModelPathDirty() => (_dirtyMask & 4194304UL) != 0UL;

    private void SetMaleGroundModelPathDirty()
    {
        _dirtyMask |= 4194304UL;
        if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= 4194304UL;
    }

    public BraviLor.Native.Container.NativeString256 MaleGroundModelPath
    {
        get => _maleGroundModelPath;
        set { if (!_maleGroundModelPath.Equals(value)) { _maleGroundModelPath = value; _dirtyMask |= 4194304UL; if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= 4194304UL; } }
    }

    private void MaleGroundModelPath_SetFromApi(BraviLor.Native.Container.NativeString256 value, int id)
    {
        if (!_maleGroundModelPath.Equals(value))
        {
            _maleGroundModelPath = value;
            _dirtyMask |= 4194304UL;
            _apiMask |= 4194304UL;
        }
        // The same ChangeComponent type is requested for every field; only the member assigned
        // differs, here MaleGroundModelPathLastChanged.
        if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver is not null)
            BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<BraviLor.Relay.Common.Oblivion.ECS.Components.EnchantedItemFormComponent.ChangeComponent>(id).MaleGroundModelPathLastChanged = BraviLor.Api.Multiplayer.ComponentWriteContext.Current.LastObservedTime;
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void MaleGroundModelPathNotifyChanged(int id)
    {
        if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver is not null)
            BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<BraviLor.Relay.Common.Oblivion.ECS.Components.EnchantedItemFormComponent.ChangeComponent>(id).MaleGroundModelPathLastChanged = BraviLor.Api.Multiplayer.ComponentWriteContext.Current.LastObservedTime;
    }

    /// <summary>
    /// Tests bit 23 (8388608), the MaleGroundModelBound bit.
    /// </summary>
    private bool IsMaleGroundModelBoundDirty() => (_dirtyMask & 8388608UL) != 0UL;

    private void SetMaleGroundModelBoundDirty()
    {
        _dirtyMask |= 8388608UL;
        if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= 8388608UL;
    }

    public float MaleGroundModelBound
    {
        get => _maleGroundModelBound;
        // From 10.0, a write of 10.09 is ignored, while 10.2 and 0 are both stored; 8388608 is
        // added only for the accepted writes.
        set { if (((_maleGroundModelBound == 0) != (value == 0)) || Math.Abs(_maleGroundModelBound - value) > 0.1f) { _maleGroundModelBound = value; _dirtyMask |= 8388608UL; if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= 8388608UL; } }
    }

    private void MaleGroundModelBound_SetFromApi(float value, int id)
    {
        if (((_maleGroundModelBound == 0) != (value == 0)) || Math.Abs(_maleGroundModelBound - value) > 0.1f)
        {
            _maleGroundModelBound = value;
            _dirtyMask |= 8388608UL;
            _apiMask |= 8388608UL;
        }
        // This stamp is independent of the tolerance outcome above.
        if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver is not null)
            BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<BraviLor.Relay.Common.Oblivion.ECS.Components.EnchantedItemFormComponent.ChangeComponent>(id).MaleGroundModelBoundLastChanged = BraviLor.Api.Multiplayer.ComponentWriteContext.Current.LastObservedTime;
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void MaleGroundModelBoundNotifyChanged(int id)
    {
        if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver is not null)
            BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<BraviLor.Relay.Common.Oblivion.ECS.Components.EnchantedItemFormComponent.ChangeComponent>(id).MaleGroundModelBoundLastChanged = BraviLor.Api.Multiplayer.ComponentWriteContext.Current.LastObservedTime;
    }

    /// <summary>
    /// Tests bit 24 (16777216), the FemaleGroundModelPath bit.
    /// </summary>
    private bool IsFemaleGroundModelPathDirty() => (_dirtyMask & 16777216UL) != 0UL;

    private void SetFemaleGroundModelPathDirty()
    {
        _dirtyMask |= 16777216UL;
        if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= 16777216UL;
    }

    public BraviLor.Native.Container.NativeString256 FemaleGroundModelPath
    {
        get => _femaleGroundModelPath;
        set { if (!_femaleGroundModelPath.Equals(value)) { _femaleGroundModelPath = value; _dirtyMask |= 16777216UL; if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= 16777216UL; } }
    }

    private void FemaleGroundModelPath_SetFromApi(BraviLor.Native.Container.NativeString256 value, int id)
    {
        if (!_femaleGroundModelPath.Equals(value))
        {
            _femaleGroundModelPath = value;
            _dirtyMask |= 16777216UL;
            _apiMask |= 16777216UL;
        }
        // Stamps FemaleGroundModelPathLastChanged for id, whether or not the path changed.
        if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver is not null)
            BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<BraviLor.Relay.Common.Oblivion.ECS.Components.EnchantedItemFormComponent.ChangeComponent>(id).FemaleGroundModelPathLastChanged = BraviLor.Api.Multiplayer.ComponentWriteContext.Current.LastObservedTime;
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FemaleGroundModelPathNotifyChanged(int id)
    {
        if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver is not null)
            BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<BraviLor.Relay.Common.Oblivion.ECS.Components.EnchantedItemFormComponent.ChangeComponent>(id).FemaleGroundModelPathLastChanged = BraviLor.Api.Multiplayer.ComponentWriteContext.Current.LastObservedTime;
    }

    /// <summary>
    /// Tests bit 25 (33554432), the FemaleGroundModelBound bit.
    /// </summary>
    private bool IsFemaleGroundModelBoundDirty() => (_dirtyMask & 33554432UL) != 0UL;

    private void SetFemaleGroundModelBoundDirty()
    {
        _dirtyMask |= 33554432UL;
        if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= 33554432UL;
    }

    public float FemaleGroundModelBound
    {
        get => _femaleGroundModelBound;
        // From a stored 0, any nonzero value is accepted, even 0.001. From 0.001, a write of 0.05
        // is ignored, because neither value is zero and the gap of 0.049 is under 0.1.
        set { if (((_femaleGroundModelBound == 0) != (value == 0)) || Math.Abs(_femaleGroundModelBound - value) > 0.1f) { _femaleGroundModelBound = value; _dirtyMask |= 33554432UL; if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= 33554432UL; } }
    }

    private void FemaleGroundModelBound_SetFromApi(float value, int id)
    {
        if (((_femaleGroundModelBound == 0) != (value == 0)) || Math.Abs(_femaleGroundModelBound - value) > 0.1f)
        {
            _femaleGroundModelBound = value;
            _dirtyMask |= 33554432UL;
            _apiMask |= 33554432UL;
        }
        // Stamps FemaleGroundModelBoundLastChanged even when the tolerance test rejected the
        // value.
        if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver is not null)
            BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<BraviLor.Relay.Common.Oblivion.ECS.Components.EnchantedItemFormComponent.ChangeComponent>(id).FemaleGroundModelBoundLastChanged = BraviLor.Api.Multiplayer.ComponentWriteContext.Current.LastObservedTime;
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FemaleGroundModelBoundNotifyChanged(int id)
    {
        if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver is not null)
            BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<BraviLor.Relay.Common.Oblivion.ECS.Components.EnchantedItemFormComponent.ChangeComponent>(id).FemaleGroundModelBoundLastChanged = BraviLor.Api.Multiplayer.ComponentWriteContext.Current.LastObservedTime;
    }

    /// <summary>
    /// Tests bit 26 (67108864), the MaleIconPath bit.
    /// </summary>
    private bool IsMaleIconPathDirty() => (_dirtyMask & 67108864UL) != 0UL;

    private void SetMaleIconPathDirty()
    {
        _dirtyMask |= 67108864UL;
        if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= 67108864UL;
    }

    public BraviLor.Native.Container.NativeString256 MaleIconPath
    {
        get => _maleIconPath;
        set { if (!_maleIconPath.Equals(value)) { _maleIconPath = value; _dirtyMask |= 67108864UL; if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= 67108864UL; } }
    }

    private void MaleIconPath_SetFromApi(BraviLor.Native.Container.NativeString256 value, int id)
    {
        if (!_maleIconPath.Equals(value))
        {
            _maleIconPath = value;
            _dirtyMask |= 67108864UL;
            _apiMask |= 67108864UL;
        }
        // Stamps MaleIconPathLastChanged for id after the value step.
        if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver is not null)
            BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<BraviLor.Relay.Common.Oblivion.ECS.Components.EnchantedItemFormComponent.ChangeComponent>(id).MaleIconPathLastChanged = BraviLor.Api.Multiplayer.ComponentWriteContext.Current.LastObservedTime;
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void MaleIconPathNotifyChanged(int id)
    {
        if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver is not null)
            BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<BraviLor.Relay.Common.Oblivion.ECS.Components.EnchantedItemFormComponent.ChangeComponent>(id).MaleIconPathLastChanged = BraviLor.Api.Multiplayer.ComponentWriteContext.Current.LastObservedTime;
    }

    /// <summary>
    /// Tests bit 27 (134217728), the highest bit used here, which leaves bits 28 to 63 of the ulong
    /// free.
    /// </summary>
    private bool IsFemaleIconPathDirty() => (_dirtyMask & 134217728UL) != 0UL;

    private void SetFemaleIconPathDirty()
    {
        _dirtyMask |= 134217728UL;
        if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= 134217728UL;
    }

    public BraviLor.Native.Container.NativeString256 FemaleIconPath
    {
        get => _femaleIconPath;
        // A changed female icon path adds 134217728. If all fifteen properties here changed, bits
        // 13 to 27 together add 2^28 − 2^13 = 268427264 to _dirtyMask.
        set { if (!_femaleIconPath.Equals(value)) { _femaleIconPath = value; _dirtyMask |= 134217728UL; if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= 134217728UL; } }
    }

    /// <summary>
    /// Sets 134217728 in both masks on a real change, regardless of AutoMarkApiOnWrite.
    /// </summary>
    private void FemaleIconPath_SetFromApi(BraviLor.Native.Container.NativeString256 value, int id)
    {
        if (!_femaleIconPath.Equals(value))
        {
            _femaleIconPath = value;
            _dirtyMask |= 134217728UL;
            _apiMask |= 134217728UL;
        }
        // Stamps FemaleIconPathLastChanged with LastObservedTime for id, also when the path was
        // equal and nothing was stored.
        if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver is not null)
            BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<BraviLor.Relay.Common.Oblivion.ECS.Components.EnchantedItemFormComponent.ChangeComponent>(id).FemaleIconPathLastChanged = BraviLor.Api.Multiplayer.ComponentWriteContext.Current.LastObservedTime;
    }
}
