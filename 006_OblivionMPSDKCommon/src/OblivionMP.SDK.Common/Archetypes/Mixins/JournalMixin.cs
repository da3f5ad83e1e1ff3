/*
 * Exposes the two lists kept in an entity's JournalComponent, quest entries and compass targets,
 * as list-like views over an EntityHandle. JournalQuests and JournalCompassTargets each hold only
 * the handle and forward every call to JournalAccessors, which resolves the component again on
 * each call. Reads and counts go straight to the component. Each change first passes
 * handle.Mirrors for the matching field, Quests or CompassTargets, and is skipped when Mirrors
 * answers false. When the module loads, JournalExtends registers Journal as an extension of Player
 * together with the JournalComponent set.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using BraviLor.Relay.Common.Oblivion.ECS.Components;
using BraviLor.Relay.Common.Oblivion.ECS.Values;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Archetypes.Core;
using BraviLor.SDK.Entities;
using BraviLor.Native.Container;

namespace OblivionMP.SDK.Common.Archetypes.Mixins;

/// <summary>
/// A list view of the Quests field that holds no data of its own, so two views over the same handle
/// see and change the same list.
/// </summary>
public readonly ref struct JournalQuests
{
    private readonly EntityHandle _handle;

    public JournalQuests(in EntityHandle handle) => _handle = handle;

    public NativeList<QuestEntry>.ReadOnly Get()
    {
        return JournalAccessors.GetQuests(in _handle);
    }

    public void Set(in NativeList<QuestEntry> value)
    {
        JournalAccessors.SetQuests(in _handle, in value);
    }

    /// <summary>
    /// An index-based read passed straight through; no range check happens here, so bounds handling
    /// is whatever JournalComponent.GetQuests does.
    /// </summary>
    public QuestEntry Get(int index)
    {
        return JournalAccessors.GetQuests(in _handle, index);
    }

    public void Set(int index, in QuestEntry value)
    {
        JournalAccessors.SetQuests(in _handle, index, in value);
    }

    public bool Contains(in QuestEntry value)
    {
        return JournalAccessors.ContainsQuests(in _handle, in value);
    }

    /// <summary>
    /// Add, Insert, Set and Clear return nothing, so a write refused by Mirrors cannot be seen by
    /// the caller.
    /// </summary>
    public void Add(in QuestEntry value)
    {
        JournalAccessors.AddQuests(in _handle, in value);
    }

    public void Insert(int index, in QuestEntry value)
    {
        JournalAccessors.InsertQuests(in _handle, index, in value);
    }

    /// <summary>
    /// Returns the removed entry, or default when Mirrors refuses the change, so a default result
    /// cannot be told apart from removing an entry that was itself default.
    /// </summary>
    public QuestEntry RemoveAt(int index)
    {
        return JournalAccessors.RemoveAtQuests(in _handle, index);
    }

    public void Clear()
    {
        JournalAccessors.ClearQuests(in _handle);
    }

    /// <summary>
    /// Read again from the component on every access, so a value saved before Add, Insert, RemoveAt
    /// or Clear goes stale.
    /// </summary>
    public int Count => JournalAccessors.QuestsCount(in _handle);
}

/// <summary>
/// Same shape as JournalQuests, but bound to the CompassTargets field, and its changes are gated by
/// their own Mirrors check rather than the quest one.
/// </summary>
public readonly ref struct JournalCompassTargets
{
    private readonly EntityHandle _handle;

    public JournalCompassTargets(in EntityHandle handle) => _handle = handle;

    public NativeList<QuestCompassTarget>.ReadOnly Get()
    {
        return JournalAccessors.GetCompassTargets(in _handle);
    }

    public void Set(in NativeList<QuestCompassTarget> value)
    {
        JournalAccessors.SetCompassTargets(in _handle, in value);
    }

    public QuestCompassTarget Get(int index)
    {
        return JournalAccessors.GetCompassTargets(in _handle, index);
    }

    public void Set(int index, in QuestCompassTarget value)
    {
        JournalAccessors.SetCompassTargets(in _handle, index, in value);
    }

    public bool Contains(in QuestCompassTarget value)
    {
        return JournalAccessors.ContainsCompassTargets(in _handle, in value);
    }

    public void Add(in QuestCompassTarget value)
    {
        JournalAccessors.AddCompassTargets(in _handle, in value);
    }

    public void Insert(int index, in QuestCompassTarget value)
    {
        JournalAccessors.InsertCompassTargets(in _handle, index, in value);
    }

    /// <summary>
    /// Follows the same default-on-refusal rule as JournalQuests.RemoveAt.
    /// </summary>
    public QuestCompassTarget RemoveAt(int index)
    {
        return JournalAccessors.RemoveAtCompassTargets(in _handle, index);
    }

    public void Clear()
    {
        JournalAccessors.ClearCompassTargets(in _handle);
    }

    public int Count => JournalAccessors.CompassTargetsCount(in _handle);
}

[EditorBrowsable(EditorBrowsableState.Never)]
public static class JournalAccessors
{
    /// <summary>
    /// The only member here that checks for JournalComponent before use; every other accessor calls
    /// GetComponent directly.
    /// </summary>
    public static bool Has(in EntityHandle handle)
    {
        return handle.HasComponent<JournalComponent>();
    }

    public static NativeList<QuestEntry>.ReadOnly GetQuests(scoped in EntityHandle handle)
    {
        return handle.GetComponent<JournalComponent>().GetQuests();
    }

    public static void SetQuests(scoped in EntityHandle handle, in NativeList<QuestEntry> value)
    {
        // Quest writes check Fields.Quests with the NativeList<QuestEntry> type, and the
        // compass-target methods below pass Fields.CompassTargets with their own list type, so
        // each field is gated on its own.
        if (!handle.Mirrors<JournalComponent, NativeList<QuestEntry>>(JournalComponent.Fields.Quests)) return;
        handle.GetComponent<JournalComponent>().SetQuests(in value);
    }

    public static QuestEntry GetQuests(scoped in EntityHandle handle, int index)
    {
        return handle.GetComponent<JournalComponent>().GetQuests(index);
    }

    public static void SetQuests(scoped in EntityHandle handle, int index, in QuestEntry value)
    {
        if (!handle.Mirrors<JournalComponent, NativeList<QuestEntry>>(JournalComponent.Fields.Quests)) return;
        handle.GetComponent<JournalComponent>().SetQuests(index, in value);
    }

    public static bool ContainsQuests(scoped in EntityHandle handle, in QuestEntry value)
    {
        return handle.GetComponent<JournalComponent>().ContainsQuests(in value);
    }

    public static void AddQuests(scoped in EntityHandle handle, in QuestEntry value)
    {
        if (!handle.Mirrors<JournalComponent, NativeList<QuestEntry>>(JournalComponent.Fields.Quests)) return;
        handle.GetComponent<JournalComponent>().AddQuests(in value);
    }

    public static void InsertQuests(scoped in EntityHandle handle, int index, in QuestEntry value)
    {
        if (!handle.Mirrors<JournalComponent, NativeList<QuestEntry>>(JournalComponent.Fields.Quests)) return;
        handle.GetComponent<JournalComponent>().InsertQuests(index, in value);
    }

    /// <summary>
    /// Returns default without calling into the component when the change is refused.
    /// </summary>
    public static QuestEntry RemoveAtQuests(scoped in EntityHandle handle, int index)
    {
        if (!handle.Mirrors<JournalComponent, NativeList<QuestEntry>>(JournalComponent.Fields.Quests)) return default;
        return handle.GetComponent<JournalComponent>().RemoveAtQuests(index);
    }

    public static void ClearQuests(scoped in EntityHandle handle)
    {
        if (!handle.Mirrors<JournalComponent, NativeList<QuestEntry>>(JournalComponent.Fields.Quests)) return;
        handle.GetComponent<JournalComponent>().ClearQuests();
    }

    public static NativeList<QuestCompassTarget>.ReadOnly GetCompassTargets(scoped in EntityHandle handle)
    {
        return handle.GetComponent<JournalComponent>().GetCompassTargets();
    }

    public static void SetCompassTargets(scoped in EntityHandle handle, in NativeList<QuestCompassTarget> value)
    {
        // Mirrors is asked about the CompassTargets field here, independently of any answer it
        // gave for Quests.
        if (!handle.Mirrors<JournalComponent, NativeList<QuestCompassTarget>>(JournalComponent.Fields.CompassTargets)) return;
        handle.GetComponent<JournalComponent>().SetCompassTargets(in value);
    }

    public static QuestCompassTarget GetCompassTargets(scoped in EntityHandle handle, int index)
    {
        return handle.GetComponent<JournalComponent>().GetCompassTargets(index);
    }

    public static void SetCompassTargets(scoped in EntityHandle handle, int index, in QuestCompassTarget value)
    {
        if (!handle.Mirrors<JournalComponent, NativeList<QuestCompassTarget>>(JournalComponent.Fields.CompassTargets)) return;
        handle.GetComponent<JournalComponent>().SetCompassTargets(index, in value);
    }

    public static bool ContainsCompassTargets(scoped in EntityHandle handle, in QuestCompassTarget value)
    {
        return handle.GetComponent<JournalComponent>().ContainsCompassTargets(in value);
    }

    public static void AddCompassTargets(scoped in EntityHandle handle, in QuestCompassTarget value)
    {
        if (!handle.Mirrors<JournalComponent, NativeList<QuestCompassTarget>>(JournalComponent.Fields.CompassTargets)) return;
        handle.GetComponent<JournalComponent>().AddCompassTargets(in value);
    }

    public static void InsertCompassTargets(scoped in EntityHandle handle, int index, in QuestCompassTarget value)
    {
        if (!handle.Mirrors<JournalComponent, NativeList<QuestCompassTarget>>(JournalComponent.Fields.CompassTargets)) return;
        handle.GetComponent<JournalComponent>().InsertCompassTargets(index, in value);
    }

    /// <summary>
    /// A refused removal yields default here too, before the component is touched.
    /// </summary>
    public static QuestCompassTarget RemoveAtCompassTargets(scoped in EntityHandle handle, int index)
    {
        if (!handle.Mirrors<JournalComponent, NativeList<QuestCompassTarget>>(JournalComponent.Fields.CompassTargets)) return default;
        return handle.GetComponent<JournalComponent>().RemoveAtCompassTargets(index);
    }

    public static void ClearCompassTargets(scoped in EntityHandle handle)
    {
        if (!handle.Mirrors<JournalComponent, NativeList<QuestCompassTarget>>(JournalComponent.Fields.CompassTargets)) return;
        handle.GetComponent<JournalComponent>().ClearCompassTargets();
    }

    /// <summary>
    /// Counts read the component directly with no Mirrors gate, like every other read in this
    /// class.
    /// </summary>
    public static int QuestsCount(scoped in EntityHandle handle)
    {
        return handle.GetComponent<JournalComponent>().QuestsCount;
    }

    public static int CompassTargetsCount(scoped in EntityHandle handle)
    {
        return handle.GetComponent<JournalComponent>().CompassTargetsCount;
    }

    /// <summary>
    /// Created once and handed to ArchetypeRegistry.Extend during registration; it lists only
    /// JournalComponent.
    /// </summary>
    public static ComponentSet Components { get; } = ComponentSet.Of<JournalComponent>();
}

/// <summary>
/// Extends Player with Journal mixin.
/// </summary>
[EditorBrowsable(EditorBrowsableState.Never)]
internal static class JournalExtends
{
    /// <summary>
    /// The runtime calls a module initializer once, when the module loads and before other code in
    /// the module runs, so this registration is in place before the rest of the assembly executes.
    /// </summary>
    [ModuleInitializer]
    public static void Register()
    {
        // Passing JournalAccessors.Components here runs that class's static initialiser first, so
        // the set exists before it is registered against Player.
        ArchetypeRegistry.Extend(typeof(Player), typeof(Journal), JournalAccessors.Components);
    }
}
