/*
 * Gives per-entity list data small view types, and every operation on them goes to a matching
 * static method on AnimationStateAccessors. Each view is a readonly ref struct that holds only an
 * EntityHandle. Each member passes that handle by in, and any index or value unchanged, to the
 * accessor. The views keep no list data of their own, so each call reads or writes whatever the
 * accessor resolves for that handle at that moment, and two views built from one handle see the
 * same lists. Because they are ref structs, they live only on the stack: they can't be boxed,
 * stored in class fields, captured by lambdas or held across await, so callers build one from a
 * handle when they need it.
 */
using BraviLor.Relay.Common.Oblivion.ECS.Values;
using BraviLor.SDK.Entities;
using Ixdetro.Native.Container;

namespace OblivionMp.Sdk.Common.Archetypes.Mixins;

/// <summary>
/// Wraps the AnimActionSamples list of SequencedSample values. The primary-constructor handle is
/// copied into _handle, and the readonly struct can't reassign it, so the view stays bound to one
/// entity for its whole life.
/// </summary>
public readonly ref struct AnimationStateAnimActionSamples(in EntityHandle handle)
{
    /// <summary>
    /// The only state the view holds. Members pass it by in, which lets the accessor read this
    /// readonly field without a defensive copy on each call.
    /// </summary>
    private readonly EntityHandle _handle = handle;

    /// <summary>
    /// Returns a NativeList.ReadOnly view, so callers can read elements through it. To change the
    /// list they must use Set, Add, Insert, RemoveAt or Clear on this wrapper.
    /// </summary>
    public NativeList<SequencedSample>.ReadOnly Get()
    {
        return AnimationStateAccessors.GetAnimActionSamples(in _handle);
    }
    /// <summary>
    /// Replaces the whole list in one accessor call. To change a single element, Set(index, value)
    /// or Add avoid building and passing a full list.
    /// </summary>
    public void Set(in NativeList<SequencedSample> value)
    {
        AnimationStateAccessors.SetAnimActionSamples(in _handle, in value);
    }
    /// <summary>
    /// The index goes unchanged to the accessor, and this method does no bounds check of its own.
    /// </summary>
    public SequencedSample Get(int index)
    {
        return AnimationStateAccessors.GetAnimActionSamples(in _handle, index);
    }
    public void Set(int index, in SequencedSample value)
    {
        AnimationStateAccessors.SetAnimActionSamples(in _handle, index, in value);
    }
    /// <summary>
    /// The answer reflects the list at the moment of the call. It can go stale if anything else
    /// holding the same handle changes the list afterwards.
    /// </summary>
    public bool Contains(in SequencedSample value)
    {
        return AnimationStateAccessors.ContainsAnimActionSamples(in _handle, in value);
    }
    public void Add(in SequencedSample value)
    {
        AnimationStateAccessors.AddAnimActionSamples(in _handle, in value);
    }
    /// <summary>
    /// Only the position and value are forwarded. How existing elements shift is up to
    /// InsertAnimActionSamples.
    /// </summary>
    public void Insert(int index, in SequencedSample value)
    {
        AnimationStateAccessors.InsertAnimActionSamples(in _handle, index, in value);
    }
    /// <summary>
    /// Returns whatever SequencedSample the accessor hands back for that position.
    /// </summary>
    public SequencedSample RemoveAt(int index)
    {
        return AnimationStateAccessors.RemoveAtAnimActionSamples(in _handle, index);
    }
    public void Clear()
    {
        AnimationStateAccessors.ClearAnimActionSamples(in _handle);
    }
    /// <summary>
    /// Each read of Count makes a fresh accessor call. In an index loop that doesn't change the
    /// list, reading it once before the loop saves repeated calls.
    /// </summary>
    public int Count
    {
        get
        {
            return AnimationStateAccessors.AnimActionSamplesCount(in _handle);
        }
    }
}

/// <summary>
/// Uses the same pattern as the AnimActionSamples view, but over a list of NativeString256 tag
/// values instead of SequencedSample.
/// </summary>
public readonly ref struct AnimationStateGameplayTags(in EntityHandle handle)
{
    private readonly EntityHandle _handle = handle;

    public NativeList<NativeString256>.ReadOnly Get()
    {
        return AnimationStateAccessors.GetGameplayTags(in _handle);
    }
    /// <summary>
    /// Replaces every tag at once. Add or Insert change one entry without building a whole
    /// NativeList first.
    /// </summary>
    public void Set(in NativeList<NativeString256> value)
    {
        AnimationStateAccessors.SetGameplayTags(in _handle, in value);
    }
    public NativeString256 Get(int index)
    {
        return AnimationStateAccessors.GetGameplayTags(in _handle, index);
    }
    public void Set(int index, in NativeString256 value)
    {
        AnimationStateAccessors.SetGameplayTags(in _handle, index, in value);
    }
    public bool Contains(in NativeString256 value)
    {
        return AnimationStateAccessors.ContainsGameplayTags(in _handle, in value);
    }
    public void Add(in NativeString256 value)
    {
        AnimationStateAccessors.AddGameplayTags(in _handle, in value);
    }
    public void Insert(int index, in NativeString256 value)
    {
        AnimationStateAccessors.InsertGameplayTags(in _handle, index, in value);
    }
    public NativeString256 RemoveAt(int index)
    {
        return AnimationStateAccessors.RemoveAtGameplayTags(in _handle, index);
    }
    public void Clear()
    {
        AnimationStateAccessors.ClearGameplayTags(in _handle);
    }
    public int Count
    {
        get
        {
            return AnimationStateAccessors.GameplayTagsCount(in _handle);
        }
    }
}

/// <summary>
/// One view over two lists. The plain members reach AnimTags through the AnimTags accessors, and
/// the members ending in Last reach LastAnimTags through the LastAnimTags accessors.
/// </summary>
public readonly ref struct AnimationStateAnimTags(in EntityHandle handle)
{
    private readonly EntityHandle _handle = handle;

    public NativeList<NativeString256>.ReadOnly Get()
    {
        return AnimationStateAccessors.GetAnimTags(in _handle);
    }
    public void Set(in NativeList<NativeString256> value)
    {
        AnimationStateAccessors.SetAnimTags(in _handle, in value);
    }
    public NativeString256 Get(int index)
    {
        return AnimationStateAccessors.GetAnimTags(in _handle, index);
    }
    public void Set(int index, in NativeString256 value)
    {
        AnimationStateAccessors.SetAnimTags(in _handle, index, in value);
    }
    public bool Contains(in NativeString256 value)
    {
        return AnimationStateAccessors.ContainsAnimTags(in _handle, in value);
    }
    public void Add(in NativeString256 value)
    {
        AnimationStateAccessors.AddAnimTags(in _handle, in value);
    }
    public void Insert(int index, in NativeString256 value)
    {
        AnimationStateAccessors.InsertAnimTags(in _handle, index, in value);
    }
    public NativeString256 RemoveAt(int index)
    {
        return AnimationStateAccessors.RemoveAtAnimTags(in _handle, index);
    }
    public void Clear()
    {
        AnimationStateAccessors.ClearAnimTags(in _handle);
    }
    /// <summary>
    /// GetLast through ClearLast call exactly the accessors that AnimationStateLastAnimTags uses. A
    /// view of either type built on one handle therefore reads and writes the same LastAnimTags
    /// data.
    /// </summary>
    public NativeList<NativeString256>.ReadOnly GetLast()
    {
        return AnimationStateAccessors.GetLastAnimTags(in _handle);
    }
    public void SetLast(in NativeList<NativeString256> value)
    {
        AnimationStateAccessors.SetLastAnimTags(in _handle, in value);
    }
    /// <summary>
    /// Indexes into LastAnimTags, not AnimTags, so it must be bounded by LastCount rather than
    /// Count.
    /// </summary>
    public NativeString256 GetLast(int index)
    {
        return AnimationStateAccessors.GetLastAnimTags(in _handle, index);
    }
    public void SetLast(int index, in NativeString256 value)
    {
        AnimationStateAccessors.SetLastAnimTags(in _handle, index, in value);
    }
    public bool ContainsLast(in NativeString256 value)
    {
        return AnimationStateAccessors.ContainsLastAnimTags(in _handle, in value);
    }
    public void AddLast(in NativeString256 value)
    {
        AnimationStateAccessors.AddLastAnimTags(in _handle, in value);
    }
    public void InsertLast(int index, in NativeString256 value)
    {
        AnimationStateAccessors.InsertLastAnimTags(in _handle, index, in value);
    }
    public NativeString256 RemoveAtLast(int index)
    {
        return AnimationStateAccessors.RemoveAtLastAnimTags(in _handle, index);
    }
    public void ClearLast()
    {
        AnimationStateAccessors.ClearLastAnimTags(in _handle);
    }
    /// <summary>
    /// Count asks AnimTagsCount only and says nothing about the Last list.
    /// </summary>
    public int Count
    {
        get
        {
            return AnimationStateAccessors.AnimTagsCount(in _handle);
        }
    }
    /// <summary>
    /// LastCount asks LastAnimTagsCount, so it can differ from Count. Code walking the Last list by
    /// index must use this bound.
    /// </summary>
    public int LastCount
    {
        get
        {
            return AnimationStateAccessors.LastAnimTagsCount(in _handle);
        }
    }
}

/// <summary>
/// A view over LastAnimTags alone, using the unsuffixed member names. Each member maps one for one
/// onto a Last member of AnimationStateAnimTags, so callers can use whichever shape suits them.
/// </summary>
public readonly ref struct AnimationStateLastAnimTags(in EntityHandle handle)
{
    private readonly EntityHandle _handle = handle;

    public NativeList<NativeString256>.ReadOnly Get()
    {
        return AnimationStateAccessors.GetLastAnimTags(in _handle);
    }
    public void Set(in NativeList<NativeString256> value)
    {
        AnimationStateAccessors.SetLastAnimTags(in _handle, in value);
    }
    public NativeString256 Get(int index)
    {
        return AnimationStateAccessors.GetLastAnimTags(in _handle, index);
    }
    public void Set(int index, in NativeString256 value)
    {
        AnimationStateAccessors.SetLastAnimTags(in _handle, index, in value);
    }
    /// <summary>
    /// Matching for a NativeString256 tag is decided by ContainsLastAnimTags; this method only
    /// forwards the value by in.
    /// </summary>
    public bool Contains(in NativeString256 value)
    {
        return AnimationStateAccessors.ContainsLastAnimTags(in _handle, in value);
    }
    public void Add(in NativeString256 value)
    {
        AnimationStateAccessors.AddLastAnimTags(in _handle, in value);
    }
    public void Insert(int index, in NativeString256 value)
    {
        AnimationStateAccessors.InsertLastAnimTags(in _handle, index, in value);
    }
    public NativeString256 RemoveAt(int index)
    {
        return AnimationStateAccessors.RemoveAtLastAnimTags(in _handle, index);
    }
    public void Clear()
    {
        AnimationStateAccessors.ClearLastAnimTags(in _handle);
    }
    public int Count
    {
        get
        {
            return AnimationStateAccessors.LastAnimTagsCount(in _handle);
        }
    }
}

/// <summary>
/// Uses the same pattern as GameplayTags, over the AttackingTags list of NativeString256 values.
/// Every member forwards to the AttackingTags accessors.
/// </summary>
public readonly ref struct AnimationStateAttackingTags(in EntityHandle handle)
{
    private readonly EntityHandle _handle = handle;

    public NativeList<NativeString256>.ReadOnly Get()
    {
        return AnimationStateAccessors.GetAttackingTags(in _handle);
    }
    /// <summary>
    /// Passing the list by in avoids copying the NativeList struct into this call. What the
    /// accessor keeps from it is decided there.
    /// </summary>
    public void Set(in NativeList<NativeString256> value)
    {
        AnimationStateAccessors.SetAttackingTags(in _handle, in value);
    }
    public NativeString256 Get(int index)
    {
        return AnimationStateAccessors.GetAttackingTags(in _handle, index);
    }
    public void Set(int index, in NativeString256 value)
    {
        AnimationStateAccessors.SetAttackingTags(in _handle, index, in value);
    }
    public bool Contains(in NativeString256 value)
    {
        return AnimationStateAccessors.ContainsAttackingTags(in _handle, in value);
    }
    public void Add(in NativeString256 value)
    {
        AnimationStateAccessors.AddAttackingTags(in _handle, in value);
    }
    public void Insert(int index, in NativeString256 value)
    {
        AnimationStateAccessors.InsertAttackingTags(in _handle, index, in value);
    }
    public NativeString256 RemoveAt(int index)
    {
        return AnimationStateAccessors.RemoveAtAttackingTags(in _handle, index);
    }
    public void Clear()
    {
        AnimationStateAccessors.ClearAttackingTags(in _handle);
    }
    public int Count
    {
        get
        {
            return AnimationStateAccessors.AttackingTagsCount(in _handle);
        }
    }
}

/// <summary>
/// Uses the same pattern again, this time for the BlockingTags list. Each member here forwards only
/// to the BlockingTags accessors.
/// </summary>
public readonly ref struct AnimationStateBlockingTags(in EntityHandle handle)
{
    private readonly EntityHandle _handle = handle;

    public NativeList<NativeString256>.ReadOnly Get()
    {
        return AnimationStateAccessors.GetBlockingTags(in _handle);
    }
    public void Set(in NativeList<NativeString256> value)
    {
        AnimationStateAccessors.SetBlockingTags(in _handle, in value);
    }
    public NativeString256 Get(int index)
    {
        return AnimationStateAccessors.GetBlockingTags(in _handle, index);
    }
    public void Set(int index, in NativeString256 value)
    {
        AnimationStateAccessors.SetBlockingTags(in _handle, index, in value);
    }
    public bool Contains(in NativeString256 value)
    {
        return AnimationStateAccessors.ContainsBlockingTags(in _handle, in value);
    }
    public void Add(in NativeString256 value)
    {
        AnimationStateAccessors.AddBlockingTags(in _handle, in value);
    }
    public void Insert(int index, in NativeString256 value)
    {
        AnimationStateAccessors.InsertBlockingTags(in _handle, index, in value);
    }
    /// <summary>
    /// Whatever the accessor returns for the removed position comes back to the caller unchanged.
    /// </summary>
    public NativeString256 RemoveAt(int index)
    {
        return AnimationStateAccessors.RemoveAtBlockingTags(in _handle, index);
    }
    public void Clear()
    {
        AnimationStateAccessors.ClearBlockingTags(in _handle);
    }
    /// <summary>
    /// Reads the BlockingTags length through the accessor on each access, so it follows any change
    /// made since the last read.
    /// </summary>
    public int Count
    {
        get
        {
            return AnimationStateAccessors.BlockingTagsCount(in _handle);
        }
    }
}

/// <summary>
/// Uses the same pattern for the EquipUnequipTags list of NativeString256 values, forwarding each
/// member to its EquipUnequipTags accessor.
/// </summary>
public readonly ref struct AnimationStateEquipUnequipTags(in EntityHandle handle)
{
    private readonly EntityHandle _handle = handle;

    public NativeList<NativeString256>.ReadOnly Get()
    {
        return AnimationStateAccessors.GetEquipUnequipTags(in _handle);
    }
    public void Set(in NativeList<NativeString256> value)
    {
        AnimationStateAccessors.SetEquipUnequipTags(in _handle, in value);
    }
    public NativeString256 Get(int index)
    {
        return AnimationStateAccessors.GetEquipUnequipTags(in _handle, index);
    }
    public void Set(int index, in NativeString256 value)
    {
        AnimationStateAccessors.SetEquipUnequipTags(in _handle, index, in value);
    }
    public bool Contains(in NativeString256 value)
    {
        return AnimationStateAccessors.ContainsEquipUnequipTags(in _handle, in value);
    }
    public void Add(in NativeString256 value)
    {
        AnimationStateAccessors.AddEquipUnequipTags(in _handle, in value);
    }
    public void Insert(int index, in NativeString256 value)
    {
        AnimationStateAccessors.InsertEquipUnequipTags(in _handle, index, in value);
    }
    public NativeString256 RemoveAt(int index)
    {
        return AnimationStateAccessors.RemoveAtEquipUnequipTags(in _handle, index);
    }
    /// <summary>
    /// Clears only EquipUnequipTags through ClearEquipUnequipTags. The other tag lists have their
    /// own Clear on their own views.
    /// </summary>
    public void Clear()
    {
        AnimationStateAccessors.ClearEquipUnequipTags(in _handle);
    }
    public int Count
    {
        get
        {
            return AnimationStateAccessors.EquipUnequipTagsCount(in _handle);
        }
    }
}

/// <summary>
/// Has the same shape as AnimationStateAnimActionSamples, but targets the CastingRequestSamples
/// list of SequencedSample values.
/// </summary>
public readonly ref struct AnimationStateCastingRequestSamples(in EntityHandle handle)
{
    private readonly EntityHandle _handle = handle;

    public NativeList<SequencedSample>.ReadOnly Get()
    {
        return AnimationStateAccessors.GetCastingRequestSamples(in _handle);
    }
    /// <summary>
    /// Replaces the whole CastingRequestSamples list in one call. Single entries can be changed
    /// with the indexed Set, Add or Insert.
    /// </summary>
    public void Set(in NativeList<SequencedSample> value)
    {
        AnimationStateAccessors.SetCastingRequestSamples(in _handle, in value);
    }
    public SequencedSample Get(int index)
    {
        return AnimationStateAccessors.GetCastingRequestSamples(in _handle, index);
    }
    public void Set(int index, in SequencedSample value)
    {
        AnimationStateAccessors.SetCastingRequestSamples(in _handle, index, in value);
    }
    public bool Contains(in SequencedSample value)
    {
        return AnimationStateAccessors.ContainsCastingRequestSamples(in _handle, in value);
    }
    public void Add(in SequencedSample value)
    {
        AnimationStateAccessors.AddCastingRequestSamples(in _handle, in value);
    }
    public void Insert(int index, in SequencedSample value)
    {
        AnimationStateAccessors.InsertCastingRequestSamples(in _handle, index, in value);
    }
    public SequencedSample RemoveAt(int index)
    {
        return AnimationStateAccessors.RemoveAtCastingRequestSamples(in _handle, index);
    }
    public void Clear()
    {
        AnimationStateAccessors.ClearCastingRequestSamples(in _handle);
    }
    public int Count
    {
        get
        {
            return AnimationStateAccessors.CastingRequestSamplesCount(in _handle);
        }
    }
}

/// <summary>
/// Has the same SequencedSample list shape, over the MeleeMontageSamples list, with every member
/// forwarding to a MeleeMontageSamples accessor.
/// </summary>
public readonly ref struct AnimationStateMeleeMontageSamples(in EntityHandle handle)
{
    private readonly EntityHandle _handle = handle;

    public NativeList<SequencedSample>.ReadOnly Get()
    {
        return AnimationStateAccessors.GetMeleeMontageSamples(in _handle);
    }
    public void Set(in NativeList<SequencedSample> value)
    {
        AnimationStateAccessors.SetMeleeMontageSamples(in _handle, in value);
    }
    public SequencedSample Get(int index)
    {
        return AnimationStateAccessors.GetMeleeMontageSamples(in _handle, index);
    }
    public void Set(int index, in SequencedSample value)
    {
        AnimationStateAccessors.SetMeleeMontageSamples(in _handle, index, in value);
    }
    public bool Contains(in SequencedSample value)
    {
        return AnimationStateAccessors.ContainsMeleeMontageSamples(in _handle, in value);
    }
    public void Add(in SequencedSample value)
    {
        AnimationStateAccessors.AddMeleeMontageSamples(in _handle, in value);
    }
    /// <summary>
    /// Forwards the position and sample unchanged to InsertMeleeMontageSamples.
    /// </summary>
    public void Insert(int index, in SequencedSample value)
    {
        AnimationStateAccessors.InsertMeleeMontageSamples(in _handle, index, in value);
    }
    public SequencedSample RemoveAt(int index)
    {
        return AnimationStateAccessors.RemoveAtMeleeMontageSamples(in _handle, index);
    }
    public void Clear()
    {
        AnimationStateAccessors.ClearMeleeMontageSamples(in _handle);
    }
    /// <summary>
    /// Each read calls MeleeMontageSamplesCount, so a value taken before Add, Insert, RemoveAt or
    /// Clear won't match the list afterwards.
    /// </summary>
    public int Count
    {
        get
        {
            return AnimationStateAccessors.MeleeMontageSamplesCount(in _handle);
        }
    }
}
