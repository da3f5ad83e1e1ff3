/*
 * Holds the change-tracked accessors and the wire format for an enchanted item form component.
 * Every field owns one bit in two 64-bit masks. _dirtyMask records fields changed since the last
 * ClearDirty. _apiMask records changes that came through the API path, either from the _SetFromApi
 * methods or from ordinary setters while ComponentWriteContext.Current.AutoMarkApiOnWrite is on.
 * Setters and list mutators raise bits only on an actual change, and the _SetFromApi methods also
 * stamp the conflict resolver's ChangeComponent with the current observed time. Serialize and
 * Deserialize must visit fields in the same order, and Deserialize and Assign go through the
 * setters so only differing fields become dirty.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using LiteNetLib.Utils;
using BraviLor.Api.Multiplayer;
using BraviLor.Native.Container;
using BraviLor.Native.LowLevel;
using BraviLor.Native.Serialization;
using BraviLor.Relay.Common.Oblivion.ECS.Values;

namespace BraviLor.Relay.Common.Oblivion.ECS.Components;

// The pieces of the generated component that no other piece holds: the accessors from FemaleIconPath's change
// stamp on, the API flags, the full serialization, the dirty flags, Assign and Dispose.
public partial struct EnchantedItemFormComponent
{
    /// <summary>
    /// Records, in the conflict resolver's ChangeComponent for entity id, the observed time at
    /// which FemaleIconPath last changed; when the current write context has no resolver, nothing
    /// is recorded.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FemaleIconPathNotifyChanged(int id)
    {
        if (ComponentWriteContext.Current.ConflictResolver != null)
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).FemaleIconPathLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }

    // BlueprintClassPath (bit 28)
    private bool IsBlueprintClassPathDirty() => (_dirtyMask & 268435456ul) != 0ul;

    /// <summary>
    /// 268435456 is 1ul &lt;&lt; 28, the BlueprintClassPath bit; the API bit is raised too only
    /// when the current write context asks for plain writes to count as API changes.
    /// </summary>
    private void SetBlueprintClassPathDirty()
    {
        _dirtyMask |= 268435456ul;
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
            _apiMask |= 268435456ul;
    }

    public NativeString256 BlueprintClassPath
    {
        get => _blueprintClassPath;
        set
        {
            // The equality check keeps an assignment of the same path from touching either mask,
            // so re-applying an unchanged snapshot leaves the field clean.
            if (!_blueprintClassPath.Equals(value))
            {
                _blueprintClassPath = value;
                SetBlueprintClassPathDirty();
            }
        }
    }

    /// <summary>
    /// API write path: unlike the setter it raises the API bit regardless of AutoMarkApiOnWrite,
    /// and it stamps the change time even when the value was already equal.
    /// </summary>
    private void BlueprintClassPath_SetFromApi(NativeString256 value, int id)
    {
        if (!_blueprintClassPath.Equals(value))
        {
            _blueprintClassPath = value;
            _dirtyMask |= 268435456ul;
            _apiMask |= 268435456ul;
        }
        // Sits outside the equality check, so an identical API write still refreshes the
        // resolver's timestamp for this field.
        BlueprintClassPathNotifyChanged(id);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void BlueprintClassPathNotifyChanged(int id)
    {
        if (ComponentWriteContext.Current.ConflictResolver != null)
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).BlueprintClassPathLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }

    // BodyPartActorClassPath (bit 29)
    private bool IsBodyPartActorClassPathDirty() => (_dirtyMask & 536870912ul) != 0ul;

    /// <summary>
    /// 536870912 is 1ul &lt;&lt; 29, the BodyPartActorClassPath bit, following the same
    /// dirty-then-maybe-API rule as the other fields.
    /// </summary>
    private void SetBodyPartActorClassPathDirty()
    {
        _dirtyMask |= 536870912ul;
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
            _apiMask |= 536870912ul;
    }

    public NativeString256 BodyPartActorClassPath
    {
        get => _bodyPartActorClassPath;
        set
        {
            if (!_bodyPartActorClassPath.Equals(value))
            {
                _bodyPartActorClassPath = value;
                SetBodyPartActorClassPathDirty();
            }
        }
    }

    private void BodyPartActorClassPath_SetFromApi(NativeString256 value, int id)
    {
        if (!_bodyPartActorClassPath.Equals(value))
        {
            _bodyPartActorClassPath = value;
            _dirtyMask |= 536870912ul;
            _apiMask |= 536870912ul;
        }
        BodyPartActorClassPathNotifyChanged(id);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void BodyPartActorClassPathNotifyChanged(int id)
    {
        if (ComponentWriteContext.Current.ConflictResolver != null)
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).BodyPartActorClassPathLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }

    // EnchantmentType (bit 30)
    private bool IsEnchantmentTypeDirty() => (_dirtyMask & 1073741824ul) != 0ul;

    /// <summary>
    /// 1073741824 is 1ul &lt;&lt; 30, the EnchantmentType bit.
    /// </summary>
    private void SetEnchantmentTypeDirty()
    {
        _dirtyMask |= 1073741824ul;
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
            _apiMask |= 1073741824ul;
    }

    public EnchantmentType EnchantmentType
    {
        get => _enchantmentType;
        set
        {
            // Enum values compare by their underlying number, so any change of EnchantmentType
            // marks bit 30.
            if (_enchantmentType != value)
            {
                _enchantmentType = value;
                SetEnchantmentTypeDirty();
            }
        }
    }

    private void EnchantmentType_SetFromApi(EnchantmentType value, int id)
    {
        if (_enchantmentType != value)
        {
            _enchantmentType = value;
            _dirtyMask |= 1073741824ul;
            _apiMask |= 1073741824ul;
        }
        EnchantmentTypeNotifyChanged(id);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void EnchantmentTypeNotifyChanged(int id)
    {
        if (ComponentWriteContext.Current.ConflictResolver != null)
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).EnchantmentTypeLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }

    // EnchantmentCharge (bit 31)
    private bool IsEnchantmentChargeDirty() => (_dirtyMask & 2147483648ul) != 0ul;

    /// <summary>
    /// 2147483648 is 1ul &lt;&lt; 31, the EnchantmentCharge bit.
    /// </summary>
    private void SetEnchantmentChargeDirty()
    {
        _dirtyMask |= 2147483648ul;
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
            _apiMask |= 2147483648ul;
    }

    public int EnchantmentCharge
    {
        get => _enchantmentCharge;
        set
        {
            if (_enchantmentCharge != value)
            {
                _enchantmentCharge = value;
                SetEnchantmentChargeDirty();
            }
        }
    }

    private void EnchantmentCharge_SetFromApi(int value, int id)
    {
        if (_enchantmentCharge != value)
        {
            _enchantmentCharge = value;
            _dirtyMask |= 2147483648ul;
            _apiMask |= 2147483648ul;
        }
        EnchantmentChargeNotifyChanged(id);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void EnchantmentChargeNotifyChanged(int id)
    {
        if (ComponentWriteContext.Current.ConflictResolver != null)
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).EnchantmentChargeLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }

    // EnchantmentCost (bit 32)
    private bool IsEnchantmentCostDirty() => (_dirtyMask & 4294967296ul) != 0ul;

    /// <summary>
    /// 4294967296 is 1ul &lt;&lt; 32, the first bit beyond 32 bits, which is why both masks are
    /// ulong.
    /// </summary>
    private void SetEnchantmentCostDirty()
    {
        _dirtyMask |= 4294967296ul;
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
            _apiMask |= 4294967296ul;
    }

    public int EnchantmentCost
    {
        get => _enchantmentCost;
        set
        {
            if (_enchantmentCost != value)
            {
                _enchantmentCost = value;
                SetEnchantmentCostDirty();
            }
        }
    }

    private void EnchantmentCost_SetFromApi(int value, int id)
    {
        if (_enchantmentCost != value)
        {
            _enchantmentCost = value;
            _dirtyMask |= 4294967296ul;
            _apiMask |= 4294967296ul;
        }
        EnchantmentCostNotifyChanged(id);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void EnchantmentCostNotifyChanged(int id)
    {
        if (ComponentWriteContext.Current.ConflictResolver != null)
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).EnchantmentCostLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }

    // EnchantmentFlags (bit 33)
    private bool IsEnchantmentFlagsDirty() => (_dirtyMask & 8589934592ul) != 0ul;

    /// <summary>
    /// 8589934592 is 1ul &lt;&lt; 33, the EnchantmentFlags bit.
    /// </summary>
    private void SetEnchantmentFlagsDirty()
    {
        _dirtyMask |= 8589934592ul;
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
            _apiMask |= 8589934592ul;
    }

    public byte EnchantmentFlags
    {
        get => _enchantmentFlags;
        set
        {
            if (_enchantmentFlags != value)
            {
                _enchantmentFlags = value;
                SetEnchantmentFlagsDirty();
            }
        }
    }

    private void EnchantmentFlags_SetFromApi(byte value, int id)
    {
        if (_enchantmentFlags != value)
        {
            _enchantmentFlags = value;
            _dirtyMask |= 8589934592ul;
            _apiMask |= 8589934592ul;
        }
        EnchantmentFlagsNotifyChanged(id);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void EnchantmentFlagsNotifyChanged(int id)
    {
        if (ComponentWriteContext.Current.ConflictResolver != null)
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).EnchantmentFlagsLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }

    // Effects (bit 34)
    private bool IsEffectsDirty() => (_dirtyMask & 17179869184ul) != 0ul;

    /// <summary>
    /// 17179869184 is 1ul &lt;&lt; 34, the Effects bit and the highest one in use here.
    /// </summary>
    private void SetEffectsDirty()
    {
        _dirtyMask |= 17179869184ul;
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
            _apiMask |= 17179869184ul;
    }

    /// <summary>
    /// Exposes the list read-only, so every edit has to pass through the methods below that raise
    /// the Effects dirty bit.
    /// </summary>
    public NativeList<MagicEffectEntry>.ReadOnly GetEffects() => _effects.AsReadOnly();

    /// <summary>
    /// Replaces the whole contents: a list not yet created counts as different, is created with the
    /// persistent allocator and then filled from value; an equal list leaves the masks alone.
    /// </summary>
    public void SetEffects(in NativeList<MagicEffectEntry> value)
    {
        if (!_effects.IsCreated || !_effects.Equals(in value))
        {
            _effects.TryCreate(AllocatorKind.Persistent);
            _effects.Assign(in value);
            SetEffectsDirty();
        }
    }

    public int EffectsCount => _effects.Count;

    public MagicEffectEntry GetEffects(int index) => _effects[index];

    public void SetEffects(int index, in MagicEffectEntry value)
    {
        // Marks dirty only when TrySet reports success, so a rejected write leaves bit 34 as it
        // was.
        if (_effects.TrySet(index, value))
            SetEffectsDirty();
    }

    public bool ContainsEffects(in MagicEffectEntry value) => _effects.Contains(in value);

    /// <summary>
    /// Add, insert, remove and clear always mark the list dirty, even when the contents end up the
    /// same, as when clearing an already empty list.
    /// </summary>
    public void AddEffects(in MagicEffectEntry value)
    {
        _effects.Add(in value);
        SetEffectsDirty();
    }

    public void InsertEffects(int index, in MagicEffectEntry value)
    {
        _effects.Insert(index, in value);
        SetEffectsDirty();
    }

    public MagicEffectEntry RemoveAtEffects(int index)
    {
        var removed = _effects.RemoveAt(index);
        SetEffectsDirty();
        return removed;
    }

    public void ClearEffects()
    {
        _effects.Clear();
        SetEffectsDirty();
    }

    /// <summary>
    /// API counterpart of SetEffects, with the same create-then-assign step and a timestamp that is
    /// set whether or not the list changed.
    /// </summary>
    private void Effects_SetFromApi(NativeList<MagicEffectEntry> value, int id)
    {
        if (!_effects.IsCreated || !_effects.Equals(in value))
        {
            _effects.TryCreate(AllocatorKind.Persistent);
            _effects.Assign(in value);
            _dirtyMask |= 17179869184ul;
            _apiMask |= 17179869184ul;
        }
        EffectsNotifyChanged(id);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void EffectsNotifyChanged(int id)
    {
        if (ComponentWriteContext.Current.ConflictResolver != null)
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).EffectsLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ClearApiFlag()
    {
        // Drops every API bit while leaving _dirtyMask intact, so fields stay dirty but no longer
        // count as API changes.
        _apiMask = 0ul;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ClearApiFlag(int field)
    {
        // field is a bit number, not a mask: ClearApiFlag(34) builds ~(1ul << 34), a mask with
        // every bit but Effects set, clearing only that field.
        _apiMask &= ~(1ul << field);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public readonly bool ChangedFromApi => _apiMask != 0ul;

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void MarkChangedFromApi()
    {
        // Copies the dirty set, so exactly the fields changed since the last ClearDirty are
        // flagged as API changes and older API bits for now-clean fields are dropped.
        _apiMask = _dirtyMask;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void MarkAllChangedFromApi()
    {
        // 34359738367 is (1ul << 35) - 1, bits 0 through 34, one per field from the first up to
        // Effects.
        _apiMask = 34359738367ul;
    }

    public void Serialize(NetDataWriter writer)
    {
        // Write order is the wire format: Deserialize reads the same fields in the same order and
        // types, so adding, removing or reordering a line here needs the matching change there.
        writer.Put(_itemFormType);
        _name.Serialize(writer);
        writer.Put(_maxCharge);
        writer.Put(_value);
        writer.Put(_weight);
        writer.Put(_scriptFormId);
        writer.Put(_health);
        writer.Put(_attackDamage);
        writer.Put(_armorRating);
        writer.Put(_weaponType);
        writer.Put(_weaponSpeed);
        writer.Put(_weaponReach);
        writer.Put(_weaponFlags);
        _modelPath.Serialize(writer);
        writer.Put(_modelBound);
        _iconPath.Serialize(writer);
        writer.Put(_bipedSlots);
        writer.Put(_bipedFlags);
        _maleBipedModelPath.Serialize(writer);
        writer.Put(_maleBipedModelBound);
        _femaleBipedModelPath.Serialize(writer);
        writer.Put(_femaleBipedModelBound);
        _maleGroundModelPath.Serialize(writer);
        writer.Put(_maleGroundModelBound);
        _femaleGroundModelPath.Serialize(writer);
        writer.Put(_femaleGroundModelBound);
        _maleIconPath.Serialize(writer);
        _femaleIconPath.Serialize(writer);
        _blueprintClassPath.Serialize(writer);
        _bodyPartActorClassPath.Serialize(writer);
        // The enum goes out as an int and is cast back from GetInt on the reading side.
        writer.Put((int)_enchantmentType);
        writer.Put(_enchantmentCharge);
        writer.Put(_enchantmentCost);
        writer.Put(_enchantmentFlags);
        // A list never created is written as count 0, and the guard below keeps it from being
        // enumerated; with three effects, 3 is written followed by three entries.
        var effectsCount = _effects.IsCreated ? _effects.Count : 0;
        writer.Put(effectsCount);
        if (effectsCount > 0)
            foreach (var effect in _effects)
                effect.Serialize(writer);
    }

    public void Deserialize(NetDataReader reader)
    {
        // Each value is applied through its property, so only fields whose incoming value differs
        // gain a dirty bit, plus an API bit when AutoMarkApiOnWrite is on.
        ItemFormType = reader.GetByte();
        // Strings are read into a local first and then assigned, letting the setter compare the
        // whole value before replacing the field.
        var name = default(NativeString256);
        name.Deserialize(reader);
        Name = name;
        MaxCharge = reader.GetUShort();
        Value = reader.GetInt();
        Weight = reader.GetFloat();
        ScriptFormId = reader.GetUInt();
        Health = reader.GetUInt();
        AttackDamage = reader.GetUShort();
        ArmorRating = reader.GetUShort();
        WeaponType = reader.GetUInt();
        WeaponSpeed = reader.GetFloat();
        WeaponReach = reader.GetFloat();
        WeaponFlags = reader.GetUInt();
        var modelPath = default(NativeString256);
        modelPath.Deserialize(reader);
        ModelPath = modelPath;
        ModelBound = reader.GetFloat();
        var iconPath = default(NativeString256);
        iconPath.Deserialize(reader);
        IconPath = iconPath;
        BipedSlots = reader.GetUShort();
        BipedFlags = reader.GetByte();
        var maleBipedModelPath = default(NativeString256);
        maleBipedModelPath.Deserialize(reader);
        MaleBipedModelPath = maleBipedModelPath;
        MaleBipedModelBound = reader.GetFloat();
        var femaleBipedModelPath = default(NativeString256);
        femaleBipedModelPath.Deserialize(reader);
        FemaleBipedModelPath = femaleBipedModelPath;
        FemaleBipedModelBound = reader.GetFloat();
        var maleGroundModelPath = default(NativeString256);
        maleGroundModelPath.Deserialize(reader);
        MaleGroundModelPath = maleGroundModelPath;
        MaleGroundModelBound = reader.GetFloat();
        var femaleGroundModelPath = default(NativeString256);
        femaleGroundModelPath.Deserialize(reader);
        FemaleGroundModelPath = femaleGroundModelPath;
        FemaleGroundModelBound = reader.GetFloat();
        var maleIconPath = default(NativeString256);
        maleIconPath.Deserialize(reader);
        MaleIconPath = maleIconPath;
        var femaleIconPath = default(NativeString256);
        femaleIconPath.Deserialize(reader);
        FemaleIconPath = femaleIconPath;
        var blueprintClassPath = default(NativeString256);
        blueprintClassPath.Deserialize(reader);
        BlueprintClassPath = blueprintClassPath;
        var bodyPartActorClassPath = default(NativeString256);
        bodyPartActorClassPath.Deserialize(reader);
        BodyPartActorClassPath = bodyPartActorClassPath;
        EnchantmentType = (EnchantmentType)reader.GetInt();
        EnchantmentCharge = reader.GetInt();
        EnchantmentCost = reader.GetInt();
        EnchantmentFlags = reader.GetByte();
        // Effects are collected in the reusable _threadLocal0 list, created when needed and
        // cleared before filling, so entries from an earlier read do not carry over.
        _threadLocal0.TryCreate(AllocatorKind.Persistent);
        int effectsCount = ReadEffectsCount(reader);
        _threadLocal0.Clear();
        for (int i = 0; i < effectsCount; i++)
        {
            var effect = default(MagicEffectEntry);
            effect.Deserialize(reader);
            _threadLocal0.Add(in effect);
        }
        // SetEffects copies the scratch list into _effects and marks bit 34 only when the received
        // list differs from the current one.
        SetEffects(in _threadLocal0);
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ClearDirty()
    {
        // Resets all dirty bits; _apiMask is left as it is and needs ClearApiFlag separately.
        _dirtyMask = 0ul;
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public readonly bool IsDirty => _dirtyMask != 0ul;

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ClearDirty(int field)
    {
        // Uses the same bit numbering as ClearApiFlag(int): ClearDirty(28) clears only
        // BlueprintClassPath.
        _dirtyMask &= ~(1ul << field);
    }

    /// <summary>
    /// Copies another component field by field through the setters, so afterwards this equals value
    /// while only fields that differed are marked dirty; effects go through SetEffects into this
    /// component's own _effects list.
    /// </summary>
    internal void Assign(in EnchantedItemFormComponent value)
    {
        ItemFormType = value.ItemFormType;
        Name = value.Name;
        MaxCharge = value.MaxCharge;
        Value = value.Value;
        Weight = value.Weight;
        ScriptFormId = value.ScriptFormId;
        Health = value.Health;
        AttackDamage = value.AttackDamage;
        ArmorRating = value.ArmorRating;
        WeaponType = value.WeaponType;
        WeaponSpeed = value.WeaponSpeed;
        WeaponReach = value.WeaponReach;
        WeaponFlags = value.WeaponFlags;
        ModelPath = value.ModelPath;
        ModelBound = value.ModelBound;
        IconPath = value.IconPath;
        BipedSlots = value.BipedSlots;
        BipedFlags = value.BipedFlags;
        MaleBipedModelPath = value.MaleBipedModelPath;
        MaleBipedModelBound = value.MaleBipedModelBound;
        FemaleBipedModelPath = value.FemaleBipedModelPath;
        FemaleBipedModelBound = value.FemaleBipedModelBound;
        MaleGroundModelPath = value.MaleGroundModelPath;
        MaleGroundModelBound = value.MaleGroundModelBound;
        FemaleGroundModelPath = value.FemaleGroundModelPath;
        FemaleGroundModelBound = value.FemaleGroundModelBound;
        MaleIconPath = value.MaleIconPath;
        FemaleIconPath = value.FemaleIconPath;
        BlueprintClassPath = value.BlueprintClassPath;
        BodyPartActorClassPath = value.BodyPartActorClassPath;
        EnchantmentType = value.EnchantmentType;
        EnchantmentCharge = value.EnchantmentCharge;
        EnchantmentCost = value.EnchantmentCost;
        EnchantmentFlags = value.EnchantmentFlags;
        SetEffects(in value._effects);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void Dispose()
    {
        // Frees _effects, the list created with the persistent allocator in SetEffects and
        // Effects_SetFromApi.
        _effects.Dispose();
    }
}
