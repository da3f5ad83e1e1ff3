/*
 * Holds one character's networked animation state as an ECS component: flags stored as bytes,
 * interned tag lists and animation layer class names, melee and montage playback values, and lists
 * of sequenced samples. Init creates all ten native lists from the caller's allocator, so it must
 * run before any list field is read or written. The attributes on the struct and its fields mark
 * it for generated networking and serialization code and for per-field accessors and interning.
 */
using LiteNetLib.Utils;
using BraviLor.Api.Attributes;
using BraviLor.Api.ECS.Components;
using BraviLor.Api.Mapping.Tags;
using BraviLor.Api.Multiplayer;
using BraviLor.Api.Multiplayer.ECS;
using BraviLor.Api.Multiplayer.Generators;
using BraviLor.Api.Multiplayer.Interning;
using BraviLor.Api.Serialization;
using BraviLor.Native.Container;
using BraviLor.Native.LowLevel;
using BraviLor.Relay.Common.Oblivion.ECS.Values;
using Friflo.Engine.ECS;

namespace BraviLor.Relay.Common.Oblivion.ECS.Components;

/// <summary>
/// Character only
/// </summary>
[DeriveINetworkedComponent(SerializableMode.All)]
[NativeComponent(hasInitMethod: false, false)]
public partial struct AnimationStateComponent : 
    IOwnershipBased, INativeInit, IInternedComponent
{
    /// <summary>
    /// Each flag is kept as a byte rather than a bool, because bool has no fixed one-byte layout
    /// for native storage, and the attribute marks it for bool-style access methods.
    /// </summary>
    [BoolNativeAccessMethods]
    byte _inCombatStance;
    /// <summary>
    /// The current action is a raw byte, while the samples that go with it are kept in the list
    /// below.
    /// </summary>
    byte _currentAnimAction;
    /// <summary>
    /// This list stays unallocated until Init runs, like every other list field.
    /// </summary>
    private NativeList<SequencedSample> _animActionSamples;
    int _comboHitIndex;
    [BoolNativeAccessMethods]
    byte _weaponDrawn;
    [BoolNativeAccessMethods]
    byte _compWeaponDrawn;
    CharacterStateFlags _characterStateFlags;
    [BoolNativeAccessMethods]
    byte _wantsToRun;
    [BoolNativeAccessMethods]
    byte _useControllerRotationYaw;
    [BoolNativeAccessMethods]
    byte _useRotationSpeedCurve;
    /// <summary>
    /// Interned tag lists hold fixed-size NativeString256 entries, and the attribute marks them for
    /// the interning handled through IInternedComponent.
    /// </summary>
    [Interned]
    private NativeList<NativeString256> _gameplayTags;
    [Interned]
    private NativeList<NativeString256> _animTags;
    [Interned]
    private NativeList<NativeString256> _lastAnimTags;
    [BoolNativeAccessMethods]
    byte _orientRotationToMovement;
    [BoolNativeAccessMethods]
    byte _useControllerDesiredRotation;
    [Interned]
    NativeString256 _currentGait;
    [BoolNativeAccessMethods]
    byte _isMoving;
    [BoolNativeAccessMethods]
    byte _canUseOrientationWarping;
    [BoolNativeAccessMethods]
    byte _isStartCompleted;
    [BoolNativeAccessMethods]
    byte _canFootLock;
    [Interned]
    private NativeList<NativeString256> _attackingTags;
    [Interned]
    private NativeList<NativeString256> _blockingTags;
    [Interned]
    private NativeList<NativeString256> _equipUnequipTags;
    [BoolNativeAccessMethods]
    byte _attackingRequest;
    [BoolNativeAccessMethods]
    byte _castingRequest;
    /// <summary>
    /// These samples belong to the casting request flag just above.
    /// </summary>
    private NativeList<SequencedSample> _castingRequestSamples;
    [BoolNativeAccessMethods]
    byte _recoilingRequest;
    [BoolNativeAccessMethods]
    byte _dodgingRequest;
    [BoolNativeAccessMethods]
    byte _animIsStaggered;
    [BoolNativeAccessMethods]
    byte _canExitBlock;
    [BoolNativeAccessMethods]
    byte _canExitAttack;
    [BoolNativeAccessMethods]
    byte _isUsingFullBody;
    [BoolNativeAccessMethods]
    byte _forceExitEquip;
    [Interned]
    NativeString256 _spellCastAnimLayerClassName;

    [Interned]
    NativeString256 _blockAnimLayerClassName;

    [Interned]
    NativeString256 _recoilAnimLayerClassName;

    [Interned]
    NativeString256 _staggerAnimLayerClassName;

    [Interned]
    NativeString256 _dodgeAnimLayerClassName;
    [Interned]
    NativeString256 _getUpAnimLayerClassName;

    [Interned]
    NativeString256 _inAirAnimLayerClassName;

    [Interned]
    NativeString256 _torchAnimLayerClassName;

    [Interned]
    NativeString256 _shieldHandPoseAnimLayerClassName;

    [BoolNativeAccessMethods]
    byte _hasMeleeWeapon;

    [Interned]
    NativeString256 _meleeSequenceName;

    /// <summary>
    /// This is the play rate for the melee sequence named in _meleeSequenceName.
    /// </summary>
    float _meleePlayRate;
    
    private NativeList<SequencedSample> _meleeMontageSamples;

    [Interned]
    NativeString256 _montageName;

    /// <summary>
    /// This is the playback position within the montage named in _montageName.
    /// </summary>
    float _montagePosition;
    
    private NativeList<SequencedSample> _montageSamples;
    
    /// <summary>
    /// Allocates each of the ten lists with an initial capacity of 8 from the allocator the caller
    /// passes in, and leaves all scalar and string fields as they are.
    /// </summary>
    public void Init(AllocatorKind allocatorKind)
    {
        _animActionSamples = new NativeList<SequencedSample>(8, allocatorKind);
        _gameplayTags = new NativeList<NativeString256>(8, allocatorKind);
        _animTags = new NativeList<NativeString256>(8, allocatorKind);
        _lastAnimTags = new NativeList<NativeString256>(8, allocatorKind);
        _attackingTags = new NativeList<NativeString256>(8, allocatorKind);
        _blockingTags = new NativeList<NativeString256>(8, allocatorKind);
        _equipUnequipTags = new NativeList<NativeString256>(8, allocatorKind);
        _castingRequestSamples = new NativeList<SequencedSample>(8, allocatorKind);
        _meleeMontageSamples = new NativeList<SequencedSample>(8, allocatorKind);
        _montageSamples = new NativeList<SequencedSample>(8, allocatorKind);
    }
}
