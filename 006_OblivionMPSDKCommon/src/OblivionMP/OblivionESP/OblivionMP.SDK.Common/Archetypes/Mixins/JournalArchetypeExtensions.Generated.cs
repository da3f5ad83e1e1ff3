using System.Runtime.CompilerServices;
using global::BraviLor.SDK.Archetypes.Core;
using global::BraviLor.SDK.Archetypes;
using global::BraviLor.SDK.Entities;
using global::BraviLor.Relay.Common.Oblivion.ECS.Values;
using global::BraviLor.Native.Container;

#pragma warning disable CS0108, CS0109, CS8981

namespace OblivionMP.SDK.Common.Archetypes.Mixins;

/// <summary>Extension surface for the journal fields on the Player archetype shape.</summary>
[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
public static class JournalOnPlayer
{
    /// <summary>Reads the whole <c>Quests</c> value. Shape accessor (swappable over any entity).</summary>
    public static global::BraviLor.Native.Container.NativeList<global::BraviLor.Relay.Common.Oblivion.ECS.Values.QuestEntry>.ReadOnly GetQuests(this in global::BraviLor.SDK.Archetypes.Core.Player shape)
    {
        var handle = global::BraviLor.SDK.Entities.EntityHandle.Of(in shape);
        return JournalAccessors.GetQuests(in handle);
    }

    /// <summary>Replaces the whole <c>Quests</c> value in one call. Shape accessor (swappable over any entity).</summary>
    [BraviLor.SDK.Attributes.Generated.Changes("Journal.Field.Quests")]
    public static void SetQuests(this in global::BraviLor.SDK.Archetypes.Core.Player shape, in global::BraviLor.Native.Container.NativeList<global::BraviLor.Relay.Common.Oblivion.ECS.Values.QuestEntry> value)
    {
        var handle = global::BraviLor.SDK.Entities.EntityHandle.Of(in shape);
        JournalAccessors.SetQuests(in handle, in value);
    }

    /// <summary>Reads the element at <paramref name="index"/> in <c>Quests</c>. Shape accessor (swappable over any entity).</summary>
    public static global::BraviLor.Relay.Common.Oblivion.ECS.Values.QuestEntry GetQuests(this in global::BraviLor.SDK.Archetypes.Core.Player shape, int index)
    {
        var handle = global::BraviLor.SDK.Entities.EntityHandle.Of(in shape);
        return JournalAccessors.GetQuests(in handle, index);
    }

    /// <summary>Setting <c>Quests</c> by index. Shape accessor (swappable over any entity).</summary>
    [BraviLor.SDK.Attributes.Generated.Changes("Journal.Field.Quests")]
    public static void SetQuests(this in global::BraviLor.SDK.Archetypes.Core.Player shape, int index, in global::BraviLor.Relay.Common.Oblivion.ECS.Values.QuestEntry value)
    {
        var handle = global::BraviLor.SDK.Entities.EntityHandle.Of(in shape);
        JournalAccessors.SetQuests(in handle, index, in value);
    }

    /// <summary>Probes whether <c>Quests</c> contains <paramref name="value"/>. Shape accessor (swappable over any entity).</summary>
    public static bool ContainsQuests(this in global::BraviLor.SDK.Archetypes.Core.Player shape, in global::BraviLor.Relay.Common.Oblivion.ECS.Values.QuestEntry value)
    {
        var handle = global::BraviLor.SDK.Entities.EntityHandle.Of(in shape);
        return JournalAccessors.ContainsQuests(in handle, in value);
    }

    /// <summary>Adds a single value to the end of <c>Quests</c>. Shape accessor (swappable over any entity).</summary>
    [BraviLor.SDK.Attributes.Generated.Changes("Journal.Field.Quests")]
    public static void AddQuests(this in global::BraviLor.SDK.Archetypes.Core.Player shape, in global::BraviLor.Relay.Common.Oblivion.ECS.Values.QuestEntry value)
    {
        var handle = global::BraviLor.SDK.Entities.EntityHandle.Of(in shape);
        JournalAccessors.AddQuests(in handle, in value);
    }

    /// <summary>Inserts a single value at <paramref name="index"/> in <c>Quests</c>, shifting later elements. Shape accessor (swappable over any entity).</summary>
    [BraviLor.SDK.Attributes.Generated.Changes("Journal.Field.Quests")]
    public static void InsertQuests(this in global::BraviLor.SDK.Archetypes.Core.Player shape, int index, in global::BraviLor.Relay.Common.Oblivion.ECS.Values.QuestEntry value)
    {
        var handle = global::BraviLor.SDK.Entities.EntityHandle.Of(in shape);
        JournalAccessors.InsertQuests(in handle, index, in value);
    }

    /// <summary>Removes the element at <paramref name="index"/> in <c>Quests</c>, returning it. Shape accessor (swappable over any entity).</summary>
    [BraviLor.SDK.Attributes.Generated.Changes("Journal.Field.Quests")]
    public static global::BraviLor.Relay.Common.Oblivion.ECS.Values.QuestEntry RemoveAtQuests(this in global::BraviLor.SDK.Archetypes.Core.Player shape, int index)
    {
        var handle = global::BraviLor.SDK.Entities.EntityHandle.Of(in shape);
        return JournalAccessors.RemoveAtQuests(in handle, index);
    }

    /// <summary>Removes every element in <c>Quests</c>. Shape accessor (swappable over any entity).</summary>
    [BraviLor.SDK.Attributes.Generated.Changes("Journal.Field.Quests")]
    public static void ClearQuests(this in global::BraviLor.SDK.Archetypes.Core.Player shape)
    {
        var handle = global::BraviLor.SDK.Entities.EntityHandle.Of(in shape);
        JournalAccessors.ClearQuests(in handle);
    }

    /// <summary>Reads the whole <c>CompassTargets</c> value. Shape accessor (swappable over any entity).</summary>
    public static global::BraviLor.Native.Container.NativeList<global::BraviLor.Relay.Common.Oblivion.ECS.Values.QuestCompassTarget>.ReadOnly GetCompassTargets(this in global::BraviLor.SDK.Archetypes.Core.Player shape)
    {
        var handle = global::BraviLor.SDK.Entities.EntityHandle.Of(in shape);
        return JournalAccessors.GetCompassTargets(in handle);
    }

    /// <summary>Replaces the whole <c>CompassTargets</c> value in one call. Shape accessor (swappable over any entity).</summary>
    [BraviLor.SDK.Attributes.Generated.Changes("Journal.Field.CompassTargets")]
    public static void SetCompassTargets(this in global::BraviLor.SDK.Archetypes.Core.Player shape, in global::BraviLor.Native.Container.NativeList<global::BraviLor.Relay.Common.Oblivion.ECS.Values.QuestCompassTarget> value)
    {
        var handle = global::BraviLor.SDK.Entities.EntityHandle.Of(in shape);
        JournalAccessors.SetCompassTargets(in handle, in value);
    }

    /// <summary>Reads the element at <paramref name="index"/> in <c>CompassTargets</c>. Shape accessor (swappable over any entity).</summary>
    public static global::BraviLor.Relay.Common.Oblivion.ECS.Values.QuestCompassTarget GetCompassTargets(this in global::BraviLor.SDK.Archetypes.Core.Player shape, int index)
    {
        var handle = global::BraviLor.SDK.Entities.EntityHandle.Of(in shape);
        return JournalAccessors.GetCompassTargets(in handle, index);
    }

    /// <summary>Setting <c>CompassTargets</c> by index. Shape accessor (swappable over any entity).</summary>
    [BraviLor.SDK.Attributes.Generated.Changes("Journal.Field.CompassTargets")]
    public static void SetCompassTargets(this in global::BraviLor.SDK.Archetypes.Core.Player shape, int index, in global::BraviLor.Relay.Common.Oblivion.ECS.Values.QuestCompassTarget value)
    {
        var handle = global::BraviLor.SDK.Entities.EntityHandle.Of(in shape);
        JournalAccessors.SetCompassTargets(in handle, index, in value);
    }

    /// <summary>Probes whether <c>CompassTargets</c> contains <paramref name="value"/>. Shape accessor (swappable over any entity).</summary>
    public static bool ContainsCompassTargets(this in global::BraviLor.SDK.Archetypes.Core.Player shape, in global::BraviLor.Relay.Common.Oblivion.ECS.Values.QuestCompassTarget value)
    {
        var handle = global::BraviLor.SDK.Entities.EntityHandle.Of(in shape);
        return JournalAccessors.ContainsCompassTargets(in handle, in value);
    }

    /// <summary>Adds a single value to the end of <c>CompassTargets</c>. Shape accessor (swappable over any entity).</summary>
    [BraviLor.SDK.Attributes.Generated.Changes("Journal.Field.CompassTargets")]
    public static void AddCompassTargets(this in global::BraviLor.SDK.Archetypes.Core.Player shape, in global::BraviLor.Relay.Common.Oblivion.ECS.Values.QuestCompassTarget value)
    {
        var handle = global::BraviLor.SDK.Entities.EntityHandle.Of(in shape);
        JournalAccessors.AddCompassTargets(in handle, in value);
    }

    /// <summary>Inserts a single value at <paramref name="index"/> in <c>CompassTargets</c>, shifting later elements. Shape accessor (swappable over any entity).</summary>
    [BraviLor.SDK.Attributes.Generated.Changes("Journal.Field.CompassTargets")]
    public static void InsertCompassTargets(this in global::BraviLor.SDK.Archetypes.Core.Player shape, int index, in global::BraviLor.Relay.Common.Oblivion.ECS.Values.QuestCompassTarget value)
    {
        var handle = global::BraviLor.SDK.Entities.EntityHandle.Of(in shape);
        JournalAccessors.InsertCompassTargets(in handle, index, in value);
    }

    /// <summary>Removes the element at <paramref name="index"/> in <c>CompassTargets</c>, returning it. Shape accessor (swappable over any entity).</summary>
    [BraviLor.SDK.Attributes.Generated.Changes("Journal.Field.CompassTargets")]
    public static global::BraviLor.Relay.Common.Oblivion.ECS.Values.QuestCompassTarget RemoveAtCompassTargets(this in global::BraviLor.SDK.Archetypes.Core.Player shape, int index)
    {
        var handle = global::BraviLor.SDK.Entities.EntityHandle.Of(in shape);
        return JournalAccessors.RemoveAtCompassTargets(in handle, index);
    }

    /// <summary>Removes every element in <c>CompassTargets</c>. Shape accessor (swappable over any entity).</summary>
    [BraviLor.SDK.Attributes.Generated.Changes("Journal.Field.CompassTargets")]
    public static void ClearCompassTargets(this in global::BraviLor.SDK.Archetypes.Core.Player shape)
    {
        var handle = global::BraviLor.SDK.Entities.EntityHandle.Of(in shape);
        JournalAccessors.ClearCompassTargets(in handle);
    }

    extension(in global::BraviLor.SDK.Archetypes.Core.Player shape)
    {
        /// <summary>Number of items in <c>Quests</c>. Shape accessor (swappable over any entity).</summary>
        public int QuestsCount
        {
            get
            {
                var handle = global::BraviLor.SDK.Entities.EntityHandle.Of(in shape);
                return JournalAccessors.QuestsCount(in handle);
            }
        }

        /// <summary>Number of items in <c>CompassTargets</c>. Shape accessor (swappable over any entity).</summary>
        public int CompassTargetsCount
        {
            get
            {
                var handle = global::BraviLor.SDK.Entities.EntityHandle.Of(in shape);
                return JournalAccessors.CompassTargetsCount(in handle);
            }
        }
    }

}
