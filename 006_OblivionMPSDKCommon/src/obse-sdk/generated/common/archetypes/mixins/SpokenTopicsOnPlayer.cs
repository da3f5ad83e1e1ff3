/*
 * Extension methods give a Player shape list-style access to its spoken topics. Every member turns
 * the shape into an EntityHandle with EntityHandle.Of<Player> and passes it to the matching
 * SpokenTopicsAccessors call. Nothing is kept here, so each call resolves the handle again.
 * Members that change the list carry a Changes attribute naming SpokenTopics.Field.Topics. Reads,
 * the Contains check and the count carry none.
 */
using System.ComponentModel;
using OblivionMP.SDK.Common.Archetypes;
using BraviLor.SDK.Archetypes.Core;
using BraviLor.Native.Container;
using BraviLor.Relay.Common.Oblivion.ECS.Components;
using BraviLor.Relay.Common.Oblivion.ECS.Values;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Attributes;
using BraviLor.SDK.Attributes.Generated;
using BraviLor.SDK.Entities;

// ReSharper disable once CheckNamespace
namespace OblivionMP.SDK.Common.Archetypes.Mixins;

#nullable enable

/// <summary>
/// EditorBrowsable Never hides the class from editor completion, while its members stay callable as
/// extension calls on a Player value.
/// </summary>
[EditorBrowsable(EditorBrowsableState.Never)]
public static class SpokenTopicsOnPlayer
{
    /// <summary>
    /// Returns the whole list as a NativeList ReadOnly view. The SetSpokenTopics overload that
    /// takes a NativeList replaces the list as a whole.
    /// </summary>
    public static NativeList<SpokenTopicEntry>.ReadOnly GetSpokenTopics(this in Player shape)
    {
        var h = EntityHandle.Of<Player>(in shape);
        return SpokenTopicsAccessors.GetTopics(in h);
    }

    [Changes("SpokenTopics.Field.Topics")]
    public static void SetSpokenTopics(this in Player shape, in NativeList<SpokenTopicEntry> value)
    {
        var h = EntityHandle.Of<Player>(in shape);
        SpokenTopicsAccessors.SetTopics(in h, in value);
    }

    /// <summary>
    /// Shares its name with the whole-list getter and differs only by the int index, so it returns
    /// a single SpokenTopicEntry rather than the list.
    /// </summary>
    public static SpokenTopicEntry GetSpokenTopics(this in Player shape, int index)
    {
        var h = EntityHandle.Of<Player>(in shape);
        return SpokenTopicsAccessors.GetTopics(in h, index);
    }

    [Changes("SpokenTopics.Field.Topics")]
    public static void SetSpokenTopics(this in Player shape, int index, in SpokenTopicEntry value)
    {
        var h = EntityHandle.Of<Player>(in shape);
        SpokenTopicsAccessors.SetTopics(in h, index, in value);
    }

    public static bool ContainsSpokenTopics(this in Player shape, in SpokenTopicEntry value)
    {
        var h = EntityHandle.Of<Player>(in shape);
        return SpokenTopicsAccessors.ContainsTopics(in h, in value);
    }

    [Changes("SpokenTopics.Field.Topics")]
    public static void AddSpokenTopics(this in Player shape, in SpokenTopicEntry value)
    {
        var h = EntityHandle.Of<Player>(in shape);
        SpokenTopicsAccessors.AddTopics(in h, in value);
    }

    [Changes("SpokenTopics.Field.Topics")]
    public static void InsertSpokenTopics(this in Player shape, int index, in SpokenTopicEntry value)
    {
        var h = EntityHandle.Of<Player>(in shape);
        SpokenTopicsAccessors.InsertTopics(in h, index, in value);
    }

    /// <summary>
    /// Returns the SpokenTopicEntry that SpokenTopicsAccessors.RemoveAtTopics gives back for this
    /// index.
    /// </summary>
    [Changes("SpokenTopics.Field.Topics")]
    public static SpokenTopicEntry RemoveAtSpokenTopics(this in Player shape, int index)
    {
        var h = EntityHandle.Of<Player>(in shape);
        return SpokenTopicsAccessors.RemoveAtTopics(in h, index);
    }

    [Changes("SpokenTopics.Field.Topics")]
    public static void ClearSpokenTopics(this in Player shape)
    {
        var h = EntityHandle.Of<Player>(in shape);
        SpokenTopicsAccessors.ClearTopics(in h);
    }

    /// <summary>
    /// This C# extension block makes the count read as a property, player.SpokenTopicsCount, rather
    /// than a method call. It has only a getter.
    /// </summary>
    extension(in Player shape)
    {
        public int SpokenTopicsCount
        {
            get
            {
                var h = EntityHandle.Of<Player>(in shape);
                return SpokenTopicsAccessors.TopicsCount(in h);
            }
        }
    }

}
