using OblivionMP.SDK.Common.Archetypes.Mixins;
using BraviLor.Api.Multiplayer.ECS.Tags;
using BraviLor.Relay.Common.Oblivion.ECS.Values;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Archetypes.Access;
using BraviLor.SDK.Attributes;
using BraviLor.SDK.Entities;

namespace OblivionMP.SDK.Common.Archetypes;

/// <summary>
/// A dropped item lying in the world, before anyone picks it up.
/// </summary>
[Archetype(Replication = Replication.AlwaysRelay)]
[ExplicitComponent(typeof(BraviLor.Relay.Common.Oblivion.ECS.Components.StackCountComponent))]
[Tag(typeof(AllowOwnershipTransferOnScopeEnterTag))]
[Tag(typeof(AllowOwnershipTransferOnScopeLeaveTag))]
[Include(typeof(Transform))]
[Include(typeof(RefIdMixin))]
[Include(typeof(BaseIdMixin))]
[Include(typeof(ItemExtraData))]
[Include(typeof(Presence))]
[Include(typeof(SeedOrigin))]
[Include(typeof(ParentCell), "ParentCell")]
[Include(typeof(ScriptPolicy))]
public readonly partial struct DroppedItem : IArchetypeQueryable
{
    /// <summary>
    /// Stack size, stored in the Count field of the StackCount component.
    /// </summary>
    [ExplicitMember("Count")]
    public int StackSize
    {
        get => DroppedItemAccessors.GetStackSize(in _handle);
        set => DroppedItemAccessors.SetStackSize(in _handle, value);
    }

    public static class Field
    {
        public static Shape<DroppedItem> All { get; } =
            Shape.Of<DroppedItem, BraviLor.Relay.Common.Oblivion.ECS.Components.StackCountComponent>();

        public static Value<DroppedItem, int> StackSize { get; } =
            Value.Of<DroppedItem, BraviLor.Relay.Common.Oblivion.ECS.Components.StackCountComponent, int>(
                BraviLor.Relay.Common.Oblivion.ECS.Components.StackCountComponent.Fields.Count);
    }
}
