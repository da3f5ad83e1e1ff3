using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Numerics;
using System.Runtime.CompilerServices;
using BraviLor.Native.Container;
using BraviLor.SDK.Entities;
using BraviLor.SDK.Events;

using BraviLor.Relay.Common.Oblivion;
using BraviLor.Relay.Common.Oblivion.ECS;
using BraviLor.Relay.Common.Oblivion.ECS.Values;
namespace OblivionMP.SDK.Common.Archetypes.Mixins;

/// <summary>
/// A ref struct providing convenient access to the AnimAction component.
/// </summary>
public readonly ref struct AnimationStateAnimActionSamples
{
    private readonly EntityHandle _handle;

    /// <summary>
    /// Creates a new AnimActionSamples wrapper.
    /// </summary>
    public AnimationStateAnimActionSamples(in EntityHandle handle)
    {
        _handle = handle;
    }
    
    /// <summary>
    /// Gets the AnimAction component value for this entity.
    /// </summary>
    public NativeList<SequencedSample>.ReadOnly Get() => AnimationStateAccessors.GetAnimActionSamples(in _handle);
    
    /// <summary>
    /// Sets the AnimAction component value for this entity.
    /// </summary>
    public void Set(in NativeList<SequencedSample> value) => AnimationStateAccessors.SetAnimActionSamples(in _handle, in value);
    
    /// <summary>
    /// Gets the AnimAction component value at the specified index.
    /// </summary>
    public SequencedSample Get(int index) => AnimationStateAccessors.GetAnimActionSamples(in _handle, index);
    
    /// <summary>
    /// Sets the AnimAction component value at the specified index.
    /// </summary>
    public void Set(int index, in SequencedSample value) => AnimationStateAccessors.SetAnimActionSamples(in _handle, index, in value);
    
    public bool Contains(in SequencedSample value) => AnimationStateAccessors.ContainsAnimActionSamples(in _handle, in value);
    
    public void Add(in SequencedSample value) => AnimationStateAccessors.AddAnimActionSamples(in _handle, in value);
    
    public void Insert(int index, in SequencedSample value) => AnimationStateAccessors.InsertAnimActionSamples(in _handle, index, in value);
    
    public SequencedSample RemoveAt(int index) => AnimationStateAccessors.RemoveAtAnimActionSamples(in _handle, index);
    
    public void Clear() => AnimationStateAccessors.ClearAnimActionSamples(in _handle);
    
    /// <summary>
    /// Gets the element count of the list.
    /// </summary>
    public int Count => AnimationStateAccessors.AnimActionSamplesCount(in _handle);
}
/// <summary>
/// A ref struct providing convenient access to the GameplayTags component.
/// </summary>
public readonly ref struct AnimationStateGameplayTags
{
    private readonly EntityHandle _handle;

    /// <summary>
    /// Creates a new GameplayTags wrapper.
    /// </summary>
    public AnimationStateGameplayTags(in EntityHandle handle)
    {
        _handle = handle;
    }
    
    /// <summary>
    /// Gets the GameplayTags component value for this entity.
    /// </summary>
    public NativeList<NativeString256>.ReadOnly Get() => AnimationStateAccessors.GetGameplayTags(in _handle);
    
    /// <summary>
    /// Sets the GameplayTags component value for this entity.
    /// </summary>
    public void Set(in NativeList<NativeString256> value) => AnimationStateAccessors.SetGameplayTags(in _handle, in value);
    
    /// <summary>
    /// Gets the GameplayTags component value at the specified index.
    /// </summary>
    public NativeString256 Get(int index) => AnimationStateAccessors.GetGameplayTags(in _handle, index);
    
    /// <summary>
    /// Sets the GameplayTags component value at the specified index.
    /// </summary>
    public void Set(int index, in NativeString256 value) => AnimationStateAccessors.SetGameplayTags(in _handle, index, in value);
    
    public bool Contains(in NativeString256 value) => AnimationStateAccessors.ContainsGameplayTags(in _handle, in value);
    
    public void Add(in NativeString256 value) => AnimationStateAccessors.AddGameplayTags(in _handle, in value);
    
    public void Insert(int index, in NativeString256 value) => AnimationStateAccessors.InsertGameplayTags(in _handle, index, in value);
    
    public NativeString256 RemoveAt(int index) => AnimationStateAccessors.RemoveAtGameplayTags(in _handle, index);
    
    public void Clear() => AnimationStateAccessors.ClearGameplayTags(in _handle);
    
    /// <summary>
    /// Gets the element count of the list.
    /// </summary>
    public int Count => AnimationStateAccessors.GameplayTagsCount(in _handle);
}
/// <summary>
/// A ref struct providing convenient access to the AnimTags component.
/// </summary>
public readonly ref struct AnimationStateAnimTags
{
    private readonly EntityHandle _handle;

    /// <summary>
    /// Creates a new AnimTags wrapper.
    /// </summary>
    public AnimationStateAnimTags(in EntityHandle handle)
    {
        _handle = handle;
    }
    
    /// <summary>
    /// Gets the AnimTags component value for this entity.
    /// </summary>
    public NativeList<NativeString256>.ReadOnly Get() => AnimationStateAccessors.GetAnimTags(in _handle);
    
    /// <summary>
    /// Sets the AnimTags component value for this entity.
    /// </summary>
    public void Set(in NativeList<NativeString256> value) => AnimationStateAccessors.SetAnimTags(in _handle, in value);
    
    /// <summary>
    /// Gets the AnimTags component value at the specified index.
    /// </summary>
    public NativeString256 Get(int index) => AnimationStateAccessors.GetAnimTags(in _handle, index);
    
    /// <summary>
    /// Sets the AnimTags component value at the specified index.
    /// </summary>
    public void Set(int index, in NativeString256 value) => AnimationStateAccessors.SetAnimTags(in _handle, index, in value);
    
    public bool Contains(in NativeString256 value) => AnimationStateAccessors.ContainsAnimTags(in _handle, in value);
    
    public void Add(in NativeString256 value) => AnimationStateAccessors.AddAnimTags(in _handle, in value);
    
    public void Insert(int index, in NativeString256 value) => AnimationStateAccessors.InsertAnimTags(in _handle, index, in value);
    
    public NativeString256 RemoveAt(int index) => AnimationStateAccessors.RemoveAtAnimTags(in _handle, index);
    
    public void Clear() => AnimationStateAccessors.ClearAnimTags(in _handle);
    
    /// <summary>
    /// Gets the LastAnimTags component value for this entity.
    /// </summary>
    public NativeList<NativeString256>.ReadOnly GetLast() => AnimationStateAccessors.GetLastAnimTags(in _handle);
    
    /// <summary>
    /// Sets the LastAnimTags component value for this entity.
    /// </summary>
    public void SetLast(in NativeList<NativeString256> value) => AnimationStateAccessors.SetLastAnimTags(in _handle, in value);
    
    /// <summary>
    /// Gets the LastAnimTags component value at the specified index.
    /// </summary>
    public NativeString256 GetLast(int index) => AnimationStateAccessors.GetLastAnimTags(in _handle, index);
    
    /// <summary>
    /// Sets the LastAnimTags component value at the specified index.
    /// </summary>
    public void SetLast(int index, in NativeString256 value) => AnimationStateAccessors.SetLastAnimTags(in _handle, index, in value);
    
    public bool ContainsLast(in NativeString256 value) => AnimationStateAccessors.ContainsLastAnimTags(in _handle, in value);
    
    public void AddLast(in NativeString256 value) => AnimationStateAccessors.AddLastAnimTags(in _handle, in value);
    
    public void InsertLast(int index, in NativeString256 value) => AnimationStateAccessors.InsertLastAnimTags(in _handle, index, in value);
    
    public NativeString256 RemoveAtLast(int index) => AnimationStateAccessors.RemoveAtLastAnimTags(in _handle, index);
    
    public void ClearLast() => AnimationStateAccessors.ClearLastAnimTags(in _handle);
    
    /// <summary>
    /// Gets the element count of the list.
    /// </summary>
    public int Count => AnimationStateAccessors.AnimTagsCount(in _handle);
    
    /// <summary>
    /// Gets the element count of the list.
    /// </summary>
    public int LastCount => AnimationStateAccessors.LastAnimTagsCount(in _handle);
}
/// <summary>
/// A ref struct providing convenient access to the AnimationStateLastAnimTags component.
/// </summary>
public readonly ref struct AnimationStateLastAnimTags
{
    private readonly EntityHandle _handle;

    /// <summary>
    /// Creates a new LastAnimTags wrapper.
    /// </summary>
    public AnimationStateLastAnimTags(in EntityHandle handle)
    {
        _handle = handle;
    }
    
    /// <summary>
    /// Gets the LastAnimTags component value for this entity.
    /// </summary>
    public NativeList<NativeString256>.ReadOnly Get() => AnimationStateAccessors.GetLastAnimTags(in _handle);
    
    /// <summary>
    /// Sets the LastAnimTags component value for this entity.
    /// </summary>
    public void Set(in NativeList<NativeString256> value) => AnimationStateAccessors.SetLastAnimTags(in _handle, in value);
    
    /// <summary>
    /// Gets the LastAnimTags component value at the specified index.
    /// </summary>
    public NativeString256 Get(int index) => AnimationStateAccessors.GetLastAnimTags(in _handle, index);
    
    /// <summary>
    /// Sets the LastAnimTags component value at the specified index.
    /// </summary>
    public void Set(int index, in NativeString256 value) => AnimationStateAccessors.SetLastAnimTags(in _handle, index, in value);
    
    public bool Contains(in NativeString256 value) => AnimationStateAccessors.ContainsLastAnimTags(in _handle, in value);
    
    public void Add(in NativeString256 value) => AnimationStateAccessors.AddLastAnimTags(in _handle, in value);
    
    public void Insert(int index, in NativeString256 value) => AnimationStateAccessors.InsertLastAnimTags(in _handle, index, in value);
    
    public NativeString256 RemoveAt(int index) => AnimationStateAccessors.RemoveAtLastAnimTags(in _handle, index);
    
    public void Clear() => AnimationStateAccessors.ClearLastAnimTags(in _handle);
    
    /// <summary>
    /// Gets the element count of the list.
    /// </summary>
    public int Count => AnimationStateAccessors.LastAnimTagsCount(in _handle);
}
/// <summary>
/// A ref struct providing convenient access to the AnimationStateAttackingTags component.
/// </summary>
public readonly ref struct AnimationStateAttackingTags
{
    private readonly EntityHandle _handle;

    /// <summary>
    /// Creates a new AttackingTags wrapper.
    /// </summary>
    public AnimationStateAttackingTags(in EntityHandle handle)
    {
        _handle = handle;
    }
    
    /// <summary>
    /// Gets the AttackingTags component value for this entity.
    /// </summary>
    public NativeList<NativeString256>.ReadOnly Get() => AnimationStateAccessors.GetAttackingTags(in _handle);
    
    /// <summary>
    /// Sets the AttackingTags component value for this entity.
    /// </summary>
    public void Set(in NativeList<NativeString256> value) => AnimationStateAccessors.SetAttackingTags(in _handle, in value);
    
    /// <summary>
    /// Gets the AttackingTags component value at the specified index.
    /// </summary>
    public NativeString256 Get(int index) => AnimationStateAccessors.GetAttackingTags(in _handle, index);
    
    /// <summary>
    /// Sets the AttackingTags component value at the specified index.
    /// </summary>
    public void Set(int index, in NativeString256 value) => AnimationStateAccessors.SetAttackingTags(in _handle, index, in value);
    
    public bool Contains(in NativeString256 value) => AnimationStateAccessors.ContainsAttackingTags(in _handle, in value);
    
    public void Add(in NativeString256 value) => AnimationStateAccessors.AddAttackingTags(in _handle, in value);
    
    public void Insert(int index, in NativeString256 value) => AnimationStateAccessors.InsertAttackingTags(in _handle, index, in value);
    
    public NativeString256 RemoveAt(int index) => AnimationStateAccessors.RemoveAtAttackingTags(in _handle, index);
    
    public void Clear() => AnimationStateAccessors.ClearAttackingTags(in _handle);
    
    /// <summary>
    /// Gets the element count of the list.
    /// </summary>
    public int Count => AnimationStateAccessors.AttackingTagsCount(in _handle);
}
/// <summary>
/// A ref struct providing convenient access to the AnimationStateBlockingTags component.
/// </summary>
public readonly ref struct AnimationStateBlockingTags
{
    private readonly EntityHandle _handle;

    /// <summary>
    /// Creates a new BlockingTags wrapper.
    /// </summary>
    public AnimationStateBlockingTags(in EntityHandle handle)
    {
        _handle = handle;
    }
    
    /// <summary>
    /// Gets the BlockingTags component value for this entity.
    /// </summary>
    public NativeList<NativeString256>.ReadOnly Get() => AnimationStateAccessors.GetBlockingTags(in _handle);
    
    /// <summary>
    /// Sets the BlockingTags component value for this entity.
    /// </summary>
    public void Set(in NativeList<NativeString256> value) => AnimationStateAccessors.SetBlockingTags(in _handle, in value);
    
    /// <summary>
    /// Gets the BlockingTags component value at the specified index.
    /// </summary>
    public NativeString256 Get(int index) => AnimationStateAccessors.GetBlockingTags(in _handle, index);
    
    /// <summary>
    /// Sets the BlockingTags component value at the specified index.
    /// </summary>
    public void Set(int index, in NativeString256 value) => AnimationStateAccessors.SetBlockingTags(in _handle, index, in value);
    
    public bool Contains(in NativeString256 value) => AnimationStateAccessors.ContainsBlockingTags(in _handle, in value);
    
    public void Add(in NativeString256 value) => AnimationStateAccessors.AddBlockingTags(in _handle, in value);
    
    public void Insert(int index, in NativeString256 value) => AnimationStateAccessors.InsertBlockingTags(in _handle, index, in value);
    
    public NativeString256 RemoveAt(int index) => AnimationStateAccessors.RemoveAtBlockingTags(in _handle, index);
    
    public void Clear() => AnimationStateAccessors.ClearBlockingTags(in _handle);
    
    /// <summary>
    /// Gets the element count of the list.
    /// </summary>
    public int Count => AnimationStateAccessors.BlockingTagsCount(in _handle);
}
/// <summary>
/// A ref struct providing convenient access to the EquipUnequipTags component.
/// </summary>
public readonly ref struct AnimationStateEquipUnequipTags
{
    private readonly EntityHandle _handle;

    /// <summary>
    /// Creates a new EquipUnequipTags wrapper.
    /// </summary>
    public AnimationStateEquipUnequipTags(in EntityHandle handle)
    {
        _handle = handle;
    }
    
    /// <summary>
    /// Gets the EquipUnequipTags component value for this entity.
    /// </summary>
    public NativeList<NativeString256>.ReadOnly Get() => AnimationStateAccessors.GetEquipUnequipTags(in _handle);
    
    /// <summary>
    /// Sets the EquipUnequipTags component value for this entity.
    /// </summary>
    public void Set(in NativeList<NativeString256> value) => AnimationStateAccessors.SetEquipUnequipTags(in _handle, in value);
    
    /// <summary>
    /// Gets the EquipUnequipTags component value at the specified index.
    /// </summary>
    public NativeString256 Get(int index) => AnimationStateAccessors.GetEquipUnequipTags(in _handle, index);
    
    /// <summary>
    /// Sets the EquipUnequipTags component value at the specified index.
    /// </summary>
    public void Set(int index, in NativeString256 value) => AnimationStateAccessors.SetEquipUnequipTags(in _handle, index, in value);
    
    public bool Contains(in NativeString256 value) => AnimationStateAccessors.ContainsEquipUnequipTags(in _handle, in value);
    
    public void Add(in NativeString256 value) => AnimationStateAccessors.AddEquipUnequipTags(in _handle, in value);
    
    public void Insert(int index, in NativeString256 value) => AnimationStateAccessors.InsertEquipUnequipTags(in _handle, index, in value);
    
    public NativeString256 RemoveAt(int index) => AnimationStateAccessors.RemoveAtEquipUnequipTags(in _handle, index);
    
    public void Clear() => AnimationStateAccessors.ClearEquipUnequipTags(in _handle);
    
    /// <summary>
    /// Gets the element count of the list.
    /// </summary>
    public int Count => AnimationStateAccessors.EquipUnequipTagsCount(in _handle);
}
/// <summary>
/// A ref struct providing convenient access to the AnimationStateCastingRequestSamples component.
/// </summary>
public readonly ref struct AnimationStateCastingRequestSamples
{
    private readonly EntityHandle _handle;

    /// <summary>
    /// Creates a new CastingRequestSamples wrapper.
    /// </summary>
    public AnimationStateCastingRequestSamples(in EntityHandle handle)
    {
        _handle = handle;
    }
    
    /// <summary>
    /// Gets the CastingRequestSamples component value for this entity.
    /// </summary>
    public NativeList<SequencedSample>.ReadOnly Get() => AnimationStateAccessors.GetCastingRequestSamples(in _handle);
    
    /// <summary>
    /// Sets the CastingRequestSamples component value for this entity.
    /// </summary>
    public void Set(in NativeList<SequencedSample> value) => AnimationStateAccessors.SetCastingRequestSamples(in _handle, in value);
    
    /// <summary>
    /// Gets the CastingRequestSamples component value at the specified index.
    /// </summary>
    public SequencedSample Get(int index) => AnimationStateAccessors.GetCastingRequestSamples(in _handle, index);
    
    /// <summary>
    /// Sets the CastingRequestSamples component value at the specified index.
    /// </summary>
    public void Set(int index, in SequencedSample value) => AnimationStateAccessors.SetCastingRequestSamples(in _handle, index, in value);
    
    public bool Contains(in SequencedSample value) => AnimationStateAccessors.ContainsCastingRequestSamples(in _handle, in value);
    
    public void Add(in SequencedSample value) => AnimationStateAccessors.AddCastingRequestSamples(in _handle, in value);
    
    public void Insert(int index, in SequencedSample value) => AnimationStateAccessors.InsertCastingRequestSamples(in _handle, index, in value);
    
    public SequencedSample RemoveAt(int index) => AnimationStateAccessors.RemoveAtCastingRequestSamples(in _handle, index);
    
    public void Clear() => AnimationStateAccessors.ClearCastingRequestSamples(in _handle);
    
    /// <summary>
    /// Gets the element count of the list.
    /// </summary>
    public int Count => AnimationStateAccessors.CastingRequestSamplesCount(in _handle);
}
/// <summary>
/// A ref struct providing convenient access to the MeleeMontageSamples component.
/// </summary>
public readonly ref struct AnimationStateMeleeMontageSamples
{
    private readonly EntityHandle _handle;

    /// <summary>
    /// Creates a new MeleeMontageSamples wrapper.
    /// </summary>
    public AnimationStateMeleeMontageSamples(in EntityHandle handle)
    {
        _handle = handle;
    }
    
    /// <summary>
    /// Gets the MeleeMontageSamples component value for this entity.
    /// </summary>
    public NativeList<SequencedSample>.ReadOnly Get() => AnimationStateAccessors.GetMeleeMontageSamples(in _handle);
    
    /// <summary>
    /// Sets the MeleeMontageSamples component value for this entity.
    /// </summary>
    public void Set(in NativeList<SequencedSample> value) => AnimationStateAccessors.SetMeleeMontageSamples(in _handle, in value);
    
    /// <summary>
    /// Gets the MeleeMontageSamples component value at the specified index.
    /// </summary>
    public SequencedSample Get(int index) => AnimationStateAccessors.GetMeleeMontageSamples(in _handle, index);
    
    /// <summary>
    /// Sets the MeleeMontageSamples component value at the specified index.
    /// </summary>
    public void Set(int index, in SequencedSample value) => AnimationStateAccessors.SetMeleeMontageSamples(in _handle, index, in value);
    
    public bool Contains(in SequencedSample value) => AnimationStateAccessors.ContainsMeleeMontageSamples(in _handle, in value);
    
    public void Add(in SequencedSample value) => AnimationStateAccessors.AddMeleeMontageSamples(in _handle, in value);
    
    public void Insert(int index, in SequencedSample value) => AnimationStateAccessors.InsertMeleeMontageSamples(in _handle, index, in value);
    
    public SequencedSample RemoveAt(int index) => AnimationStateAccessors.RemoveAtMeleeMontageSamples(in _handle, index);
    
    public void Clear() => AnimationStateAccessors.ClearMeleeMontageSamples(in _handle);
    
    /// <summary>
    /// Gets the element count of the list.
    /// </summary>
    public int Count => AnimationStateAccessors.MeleeMontageSamplesCount(in _handle);
}
