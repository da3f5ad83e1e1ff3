/*
 * Describes an NPC template on an entity: a FormId, a level with a bool flag, two ushort bounds
 * and a list of container items, all held in one NpcTemplateComponent and replicated both ways.
 * Scalar fields are read and written one at a time through the accessor class. Items is reached
 * through the Field.Items collection descriptor, which builds an NpcTemplateMixinItems view over
 * the handle.
 */
namespace OblivionMP.SDK.Common.Archetypes.Mixins;

using BraviLor.Native.Container;
using BraviLor.Relay.Common.Oblivion;
using BraviLor.Relay.Common.Oblivion.ECS.Components;
using BraviLor.Relay.Common.Oblivion.ECS.Values;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Archetypes.Access;
using BraviLor.SDK.Attributes;
using BraviLor.SDK.Attributes.Generated;
using BraviLor.SDK.Entities;
using BraviLor.SDK.Archetypes.Core;

[ArchetypeMixin(Replication.Both)]
[ExplicitComponent(typeof(NpcTemplateComponent))]
[ExplicitCollection("Items")]
public readonly partial struct NpcTemplateMixin(EntityHandle handle) : IArchetypeMixin
{
    public FormId Id
    {
        get { return NpcTemplateMixinAccessors.GetId(in _handle); }
        set { NpcTemplateMixinAccessors.SetId(in _handle, value); }
    }

    public int Level
    {
        get { return NpcTemplateMixinAccessors.GetLevel(in _handle); }
        set { NpcTemplateMixinAccessors.SetLevel(in _handle, value); }
    }

    /// <summary>
    /// PcLevelOffset is stored apart from Level, and this mixin applies neither one to the other;
    /// each getter returns the raw stored value.
    /// </summary>
    public bool PcLevelOffset
    {
        get { return NpcTemplateMixinAccessors.GetPcLevelOffset(in _handle); }
        set { NpcTemplateMixinAccessors.SetPcLevelOffset(in _handle, value); }
    }

    /// <summary>
    /// CalcMin and CalcMax each hold 0 to 65535 and are set independently with no ordering check
    /// between them, so writing CalcMin = 10 and CalcMax = 5 stores exactly those two values.
    /// </summary>
    public ushort CalcMin
    {
        get { return NpcTemplateMixinAccessors.GetCalcMin(in _handle); }
        set { NpcTemplateMixinAccessors.SetCalcMin(in _handle, value); }
    }

    public ushort CalcMax
    {
        get { return NpcTemplateMixinAccessors.GetCalcMax(in _handle); }
        set { NpcTemplateMixinAccessors.SetCalcMax(in _handle, value); }
    }

    public static class Field
    {
        public static Shape<NpcTemplateMixin> All { get; } = Shape.Of<NpcTemplateMixin, NpcTemplateComponent>();

        public static Value<NpcTemplateMixin, FormId>
            Id { get; } = Value.Of<NpcTemplateMixin, NpcTemplateComponent, FormId>(
                /* component field */ NpcTemplateComponent.Fields.Id);

        public static Value<NpcTemplateMixin, int>
            Level { get; } = Value.Of<NpcTemplateMixin, NpcTemplateComponent, int>(
                /* component field */ NpcTemplateComponent.Fields.Level);

        public static Value<NpcTemplateMixin, bool>
            PcLevelOffset { get; } = Value.Of<NpcTemplateMixin, NpcTemplateComponent, bool>(
                /* component field */ NpcTemplateComponent.Fields.PcLevelOffset);

        public static Value<NpcTemplateMixin, ushort>
            CalcMin { get; } = Value.Of<NpcTemplateMixin, NpcTemplateComponent, ushort>(
                /* component field */ NpcTemplateComponent.Fields.CalcMin);

        public static Value<NpcTemplateMixin, ushort>
            CalcMax { get; } = Value.Of<NpcTemplateMixin, NpcTemplateComponent, ushort>(
                /* component field */ NpcTemplateComponent.Fields.CalcMax);

        /// <summary>
        /// Items is declared only here, not as a property above; callers reach the
        /// NativeList&lt;BaseContainerItem&gt; through this descriptor, whose factory wraps the
        /// given handle in a new NpcTemplateMixinItems view on each call.
        /// </summary>
        public static Collection<NpcTemplateMixin, NpcTemplateMixinItems>
            Items { get; } =
                Collection.Of<NpcTemplateMixin, NpcTemplateComponent, NativeList<BaseContainerItem>,
                    NpcTemplateMixinItems>(
                    /* component field */ NpcTemplateComponent.Fields.Items,
                    /* view factory    */ (in EntityHandle h) => new NpcTemplateMixinItems(in h));
    }
}
