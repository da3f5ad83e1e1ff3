using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using BraviLor.Relay.Common.Oblivion.ECS.Components;
using BraviLor.Relay.Common.Oblivion.ECS.Values;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Archetypes.Access;
using BraviLor.SDK.Attributes;
using BraviLor.SDK.Attributes.Generated;
using BraviLor.SDK.Entities;
using Ixdetro.Native.Container;

namespace OblivionMp.Sdk.Common.Archetypes;

[Archetype(Replication = Replication.Authoritative)]
[ExplicitComponent(typeof(SpellFormComponent))]
[ExplicitCollection("Effects")]
public readonly struct SpellForm : IArchetype, IArchetypeQueryable, IEntityShape
{
    public static class Field
    {
        public static Shape<SpellForm> All { get; } = Shape.Of<SpellForm, SpellFormComponent>();
        public static Value<SpellForm, uint> MagickaCost { get; } = Value.Of<SpellForm, SpellFormComponent, uint>(SpellFormComponent.Fields.MagickaCost);
        public static Value<SpellForm, SpellType> SpellType { get; } = Value.Of<SpellForm, SpellFormComponent, SpellType>(SpellFormComponent.Fields.SpellType);
        public static Value<SpellForm, byte> Flags { get; } = Value.Of<SpellForm, SpellFormComponent, byte>(SpellFormComponent.Fields.Flags);
        public static Collection<SpellForm, SpellFormEffects> Effects { get; } = Collection.Of<SpellForm, SpellFormComponent, NativeList<MagicEffectEntry>, SpellFormEffects>(
            SpellFormComponent.Fields.Effects,
            new CollectionAccess<SpellFormEffects>((in EntityHandle handle) => new SpellFormEffects(in handle)));
    }

    private readonly EntityHandle _handle;

    EntityHandle IArchetypeQueryable.Handle
    {
        get => _handle;
        init => _handle = value;
    }

    EntityHandle IEntityShape.Handle => _handle;

    [EditorBrowsable(EditorBrowsableState.Never)]
    public SpellForm(EntityHandle handle)
    {
        _handle = handle;
    }

    public SpellForm Keep() => this;

    public uint MagickaCost
    {
        get => SpellFormAccessors.GetMagickaCost(in _handle);
        set => SpellFormAccessors.SetMagickaCost(in _handle, value);
    }

    public SpellType SpellType
    {
        get => SpellFormAccessors.GetSpellType(in _handle);
        set => SpellFormAccessors.SetSpellType(in _handle, value);
    }

    public byte Flags
    {
        get => SpellFormAccessors.GetFlags(in _handle);
        set => SpellFormAccessors.SetFlags(in _handle, value);
    }

    ComponentSet IArchetypeQueryable.Components => SpellFormAccessors.Components;

    // ---------- collection accessors (one per declared collection) ----------

    public NativeList<MagicEffectEntry>.ReadOnly GetEffects()
        => SpellFormAccessors.GetEffects(in _handle);
    [Changes("SpellForm.Field.Effects")]
    public void SetEffects(in NativeList<MagicEffectEntry> value)
        => SpellFormAccessors.SetEffects(in _handle, in value);
    public MagicEffectEntry GetEffects(int index)
        => SpellFormAccessors.GetEffects(in _handle, index);
    [Changes("SpellForm.Field.Effects")]
    public void SetEffects(int index, in MagicEffectEntry value)
        => SpellFormAccessors.SetEffects(in _handle, index, in value);
    public bool ContainsEffects(in MagicEffectEntry value)
        => SpellFormAccessors.ContainsEffects(in _handle, in value);
    [Changes("SpellForm.Field.Effects")]
    public void AddEffects(in MagicEffectEntry value)
        => SpellFormAccessors.AddEffects(in _handle, in value);
    [Changes("SpellForm.Field.Effects")]
    public void InsertEffects(int index, in MagicEffectEntry value)
        => SpellFormAccessors.InsertEffects(in _handle, index, in value);
    [Changes("SpellForm.Field.Effects")]
    public MagicEffectEntry RemoveAtEffects(int index)
        => SpellFormAccessors.RemoveAtEffects(in _handle, index);
    [Changes("SpellForm.Field.Effects")]
    public void ClearEffects()
        => SpellFormAccessors.ClearEffects(in _handle);
    public int EffectsCount => SpellFormAccessors.EffectsCount(in _handle);

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveCreated(EntityHandler handler)
        => CreateHandlerRegistry.Observe(SpellFormAccessors.Components, handler);

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveDeleted(EntityHandler handler)
        => DeleteHandlerRegistry.Observe(SpellFormAccessors.Components, handler);
}
