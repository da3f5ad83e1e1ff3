using System;
using Friflo.Engine.ECS;
using LiteNetLib.Utils;
using BraviLor.Api.Attributes;
using BraviLor.Api.Multiplayer.Generators;
using BraviLor.Api.Multiplayer.ECS.Components;
using BraviLor.Api.Serialization;
using BraviLor.Native.Container;
using BraviLor.Native.LowLevel;
using BraviLor.Native.Logging;
using BraviLor.Api.Multiplayer;
using BraviLor.Api.Mapping.Tags;
using BraviLor.Relay.Common.Oblivion.ECS.Values;
using System.ComponentModel;

namespace BraviLor.Relay.Common.Oblivion.ECS.Components;
[DeriveINetworkedComponent(SerializableMode.Full | SerializableMode.Delta | SerializableMode.FullAndCompare | SerializableMode.Diff)]
[NativeComponent]
public partial struct EnchantedItemFormComponent : IOwnershipBased, IMappingContext<Entity>, INetworkedComponent, IReadyComponent, IComponent, INetSerializable, IDisposable
{
    private ulong _dirtyMask;
    private ulong _apiMask;
    private byte _itemFormType;
    private NativeString256 _name;
    private ushort _maxCharge;
    private int _value;
    private float _weight;
    private uint _scriptFormId;
    private uint _health;
    private ushort _attackDamage;
    private ushort _armorRating;
    private uint _weaponType;
    private float _weaponSpeed;
    private float _weaponReach;
    private uint _weaponFlags;
    private NativeString256 _modelPath;
    private float _modelBound;
    private NativeString256 _iconPath;
    private ushort _bipedSlots;
    private byte _bipedFlags;
    private NativeString256 _maleBipedModelPath;
    private float _maleBipedModelBound;
    private NativeString256 _femaleBipedModelPath;
    private float _femaleBipedModelBound;
    private NativeString256 _maleGroundModelPath;
    private float _maleGroundModelBound;
    private NativeString256 _femaleGroundModelPath;
    private float _femaleGroundModelBound;
    private NativeString256 _maleIconPath;
    private NativeString256 _femaleIconPath;
    private NativeString256 _blueprintClassPath;
    private NativeString256 _bodyPartActorClassPath;
    private EnchantmentType _enchantmentType;
    private int _enchantmentCharge;
    private int _enchantmentCost;
    private byte _enchantmentFlags;
    private NativeList<MagicEffectEntry> _effects;

    [ThreadStatic]
    private static NativeList<MagicEffectEntry> _threadLocal0;
    [ThreadStatic]
    private static NativeList<MagicEffectEntry> _threadLocal1;
    [ThreadStatic]
    private static NativeList<MagicEffectEntry> _threadLocal2;
    [ThreadStatic]
    private static NativeList<MagicEffectEntry> _threadLocal3;
    [ThreadStatic]
    private static NativeList<MagicEffectEntry> _threadLocal4;
    [ThreadStatic]
    private static NativeList<MagicEffectEntry> _threadLocal5;

    public EnchantedItemFormComponent(AllocatorKind allocatorKind)
    {
        _dirtyMask = 0ul;
        _apiMask = 0ul;
        _itemFormType = 0;
        _name = default;
        _maxCharge = 0;
        _value = 0;
        _weight = 0f;
        _scriptFormId = 0u;
        _health = 0u;
        _attackDamage = 0;
        _armorRating = 0;
        _weaponType = 0u;
        _weaponSpeed = 0f;
        _weaponReach = 0f;
        _weaponFlags = 0u;
        _modelPath = default;
        _modelBound = 0f;
        _iconPath = default;
        _bipedSlots = 0;
        _bipedFlags = 0;
        _maleBipedModelPath = default;
        _maleBipedModelBound = 0f;
        _femaleBipedModelPath = default;
        _femaleBipedModelBound = 0f;
        _maleGroundModelPath = default;
        _maleGroundModelBound = 0f;
        _femaleGroundModelPath = default;
        _femaleGroundModelBound = 0f;
        _maleIconPath = default;
        _femaleIconPath = default;
        _blueprintClassPath = default;
        _bodyPartActorClassPath = default;
        _enchantmentType = EnchantmentType.Scroll;
        _enchantmentCharge = 0;
        _enchantmentCost = 0;
        _enchantmentFlags = 0;
        _effects = new NativeList<MagicEffectEntry>(8, allocatorKind, default(NativeLogLevel));
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public Type GetChangeComponent() { return typeof(ChangeComponent); }

    // ItemFormType (bit 0)
    private bool IsItemFormTypeDirty() => (_dirtyMask & 1ul) != 0ul;

    private void SetItemFormTypeDirty()
    {
        _dirtyMask |= 1ul;
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
            _apiMask |= 1ul;
    }

    public byte ItemFormType
    {
        get => _itemFormType;
        set
        {
            if (_itemFormType != value)
            {
                _itemFormType = value;
                SetItemFormTypeDirty();
            }
        }
    }

    private void ItemFormType_SetFromApi(byte value, int id)
    {
        if (_itemFormType != value)
        {
            _itemFormType = value;
            _dirtyMask |= 1ul;
            _apiMask |= 1ul;
        }
        ItemFormTypeNotifyChanged(id);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ItemFormTypeNotifyChanged(int id)
    {
        if (ComponentWriteContext.Current.ConflictResolver != null)
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).ItemFormTypeLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }

    // Name (bit 1)
    private bool IsNameDirty() => (_dirtyMask & 2ul) != 0ul;

    private void SetNameDirty()
    {
        _dirtyMask |= 2ul;
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
            _apiMask |= 2ul;
    }

    public NativeString256 Name
    {
        get => _name;
        set
        {
            if (!_name.Equals(value))
            {
                _name = value;
                SetNameDirty();
            }
        }
    }

    private void Name_SetFromApi(NativeString256 value, int id)
    {
        if (!_name.Equals(value))
        {
            _name = value;
            _dirtyMask |= 2ul;
            _apiMask |= 2ul;
        }
        NameNotifyChanged(id);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void NameNotifyChanged(int id)
    {
        if (ComponentWriteContext.Current.ConflictResolver != null)
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).NameLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }

    // MaxCharge (bit 2)
    private bool IsMaxChargeDirty() => (_dirtyMask & 4ul) != 0ul;

    private void SetMaxChargeDirty()
    {
        _dirtyMask |= 4ul;
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
            _apiMask |= 4ul;
    }

    public ushort MaxCharge
    {
        get => _maxCharge;
        set
        {
            if (_maxCharge != value)
            {
                _maxCharge = value;
                SetMaxChargeDirty();
            }
        }
    }

    private void MaxCharge_SetFromApi(ushort value, int id)
    {
        if (_maxCharge != value)
        {
            _maxCharge = value;
            _dirtyMask |= 4ul;
            _apiMask |= 4ul;
        }
        MaxChargeNotifyChanged(id);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void MaxChargeNotifyChanged(int id)
    {
        if (ComponentWriteContext.Current.ConflictResolver != null)
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).MaxChargeLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }

    // Value (bit 3)
    private bool IsValueDirty() => (_dirtyMask & 8ul) != 0ul;

    private void SetValueDirty()
    {
        _dirtyMask |= 8ul;
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
            _apiMask |= 8ul;
    }

    public int Value
    {
        get => _value;
        set
        {
            if (_value != value)
            {
                _value = value;
                SetValueDirty();
            }
        }
    }

    private void Value_SetFromApi(int value, int id)
    {
        if (_value != value)
        {
            _value = value;
            _dirtyMask |= 8ul;
            _apiMask |= 8ul;
        }
        ValueNotifyChanged(id);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ValueNotifyChanged(int id)
    {
        if (ComponentWriteContext.Current.ConflictResolver != null)
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).ValueLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }

    // Weight (bit 4)
    private bool IsWeightDirty() => (_dirtyMask & 16ul) != 0ul;

    private void SetWeightDirty()
    {
        _dirtyMask |= 16ul;
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
            _apiMask |= 16ul;
    }

    public float Weight
    {
        get => _weight;
        set
        {
            if ((_weight == 0f) != (value == 0f) || Math.Abs(_weight - value) > 0.1f)
            {
                _weight = value;
                SetWeightDirty();
            }
        }
    }

    private void Weight_SetFromApi(float value, int id)
    {
        if ((_weight == 0f) != (value == 0f) || Math.Abs(_weight - value) > 0.1f)
        {
            _weight = value;
            _dirtyMask |= 16ul;
            _apiMask |= 16ul;
        }
        WeightNotifyChanged(id);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void WeightNotifyChanged(int id)
    {
        if (ComponentWriteContext.Current.ConflictResolver != null)
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).WeightLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }

    // ScriptFormId (bit 5)
    private bool IsScriptFormIdDirty() => (_dirtyMask & 32ul) != 0ul;

    private void SetScriptFormIdDirty()
    {
        _dirtyMask |= 32ul;
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
            _apiMask |= 32ul;
    }

    public uint ScriptFormId
    {
        get => _scriptFormId;
        set
        {
            if (_scriptFormId != value)
            {
                _scriptFormId = value;
                SetScriptFormIdDirty();
            }
        }
    }

    private void ScriptFormId_SetFromApi(uint value, int id)
    {
        if (_scriptFormId != value)
        {
            _scriptFormId = value;
            _dirtyMask |= 32ul;
            _apiMask |= 32ul;
        }
        ScriptFormIdNotifyChanged(id);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ScriptFormIdNotifyChanged(int id)
    {
        if (ComponentWriteContext.Current.ConflictResolver != null)
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).ScriptFormIdLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }

    // Health (bit 6)
    private bool IsHealthDirty() => (_dirtyMask & 64ul) != 0ul;

    private void SetHealthDirty()
    {
        _dirtyMask |= 64ul;
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
            _apiMask |= 64ul;
    }

    public uint Health
    {
        get => _health;
        set
        {
            if (_health != value)
            {
                _health = value;
                SetHealthDirty();
            }
        }
    }

    private void Health_SetFromApi(uint value, int id)
    {
        if (_health != value)
        {
            _health = value;
            _dirtyMask |= 64ul;
            _apiMask |= 64ul;
        }
        HealthNotifyChanged(id);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void HealthNotifyChanged(int id)
    {
        if (ComponentWriteContext.Current.ConflictResolver != null)
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).HealthLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }

    // AttackDamage (bit 7)
    private bool IsAttackDamageDirty() => (_dirtyMask & 128ul) != 0ul;

    private void SetAttackDamageDirty()
    {
        _dirtyMask |= 128ul;
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
            _apiMask |= 128ul;
    }

    public ushort AttackDamage
    {
        get => _attackDamage;
        set
        {
            if (_attackDamage != value)
            {
                _attackDamage = value;
                SetAttackDamageDirty();
            }
        }
    }

    private void AttackDamage_SetFromApi(ushort value, int id)
    {
        if (_attackDamage != value)
        {
            _attackDamage = value;
            _dirtyMask |= 128ul;
            _apiMask |= 128ul;
        }
        AttackDamageNotifyChanged(id);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void AttackDamageNotifyChanged(int id)
    {
        if (ComponentWriteContext.Current.ConflictResolver != null)
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).AttackDamageLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }

    // ArmorRating (bit 8)
    private bool IsArmorRatingDirty() => (_dirtyMask & 256ul) != 0ul;

    private void SetArmorRatingDirty()
    {
        _dirtyMask |= 256ul;
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
            _apiMask |= 256ul;
    }

    public ushort ArmorRating
    {
        get => _armorRating;
        set
        {
            if (_armorRating != value)
            {
                _armorRating = value;
                SetArmorRatingDirty();
            }
        }
    }

    private void ArmorRating_SetFromApi(ushort value, int id)
    {
        if (_armorRating != value)
        {
            _armorRating = value;
            _dirtyMask |= 256ul;
            _apiMask |= 256ul;
        }
        ArmorRatingNotifyChanged(id);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ArmorRatingNotifyChanged(int id)
    {
        if (ComponentWriteContext.Current.ConflictResolver != null)
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).ArmorRatingLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }

    // WeaponType (bit 9)
    private bool IsWeaponTypeDirty() => (_dirtyMask & 512ul) != 0ul;

    private void SetWeaponTypeDirty()
    {
        _dirtyMask |= 512ul;
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
            _apiMask |= 512ul;
    }

    public uint WeaponType
    {
        get => _weaponType;
        set
        {
            if (_weaponType != value)
            {
                _weaponType = value;
                SetWeaponTypeDirty();
            }
        }
    }

    private void WeaponType_SetFromApi(uint value, int id)
    {
        if (_weaponType != value)
        {
            _weaponType = value;
            _dirtyMask |= 512ul;
            _apiMask |= 512ul;
        }
        WeaponTypeNotifyChanged(id);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void WeaponTypeNotifyChanged(int id)
    {
        if (ComponentWriteContext.Current.ConflictResolver != null)
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).WeaponTypeLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }

    // WeaponSpeed (bit 10)
    private bool IsWeaponSpeedDirty() => (_dirtyMask & 1024ul) != 0ul;

    private void SetWeaponSpeedDirty()
    {
        _dirtyMask |= 1024ul;
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
            _apiMask |= 1024ul;
    }

    public float WeaponSpeed
    {
        get => _weaponSpeed;
        set
        {
            if ((_weaponSpeed == 0f) != (value == 0f) || Math.Abs(_weaponSpeed - value) > 0.1f)
            {
                _weaponSpeed = value;
                SetWeaponSpeedDirty();
            }
        }
    }

    private void WeaponSpeed_SetFromApi(float value, int id)
    {
        if ((_weaponSpeed == 0f) != (value == 0f) || Math.Abs(_weaponSpeed - value) > 0.1f)
        {
            _weaponSpeed = value;
            _dirtyMask |= 1024ul;
            _apiMask |= 1024ul;
        }
        WeaponSpeedNotifyChanged(id);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void WeaponSpeedNotifyChanged(int id)
    {
        if (ComponentWriteContext.Current.ConflictResolver != null)
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).WeaponSpeedLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }

    // WeaponReach (bit 11)
    private bool IsWeaponReachDirty() => (_dirtyMask & 2048ul) != 0ul;

    private void SetWeaponReachDirty()
    {
        _dirtyMask |= 2048ul;
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
            _apiMask |= 2048ul;
    }

    public float WeaponReach
    {
        get => _weaponReach;
        set
        {
            if ((_weaponReach == 0f) != (value == 0f) || Math.Abs(_weaponReach - value) > 0.1f)
            {
                _weaponReach = value;
                SetWeaponReachDirty();
            }
        }
    }

    private void WeaponReach_SetFromApi(float value, int id)
    {
        if ((_weaponReach == 0f) != (value == 0f) || Math.Abs(_weaponReach - value) > 0.1f)
        {
            _weaponReach = value;
            _dirtyMask |= 2048ul;
            _apiMask |= 2048ul;
        }
        WeaponReachNotifyChanged(id);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void WeaponReachNotifyChanged(int id)
    {
        if (ComponentWriteContext.Current.ConflictResolver != null)
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).WeaponReachLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }

    // WeaponFlags (bit 12)
    private bool IsWeaponFlagsDirty() => (_dirtyMask & 4096ul) != 0ul;

    private void SetWeaponFlagsDirty()
    {
        _dirtyMask |= 4096ul;
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
            _apiMask |= 4096ul;
    }

    public uint WeaponFlags
    {
        get => _weaponFlags;
        set
        {
            if (_weaponFlags != value)
            {
                _weaponFlags = value;
                SetWeaponFlagsDirty();
            }
        }
    }

    private void WeaponFlags_SetFromApi(uint value, int id)
    {
        if (_weaponFlags != value)
        {
            _weaponFlags = value;
            _dirtyMask |= 4096ul;
            _apiMask |= 4096ul;
        }
        WeaponFlagsNotifyChanged(id);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void WeaponFlagsNotifyChanged(int id)
    {
        if (ComponentWriteContext.Current.ConflictResolver != null)
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).WeaponFlagsLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }

    // ModelPath (bit 13)
    private bool IsModelPathDirty() => (_dirtyMask & 8192ul) != 0ul;

    private void SetModelPathDirty()
    {
        _dirtyMask |= 8192ul;
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
            _apiMask |= 8192ul;
    }
}
