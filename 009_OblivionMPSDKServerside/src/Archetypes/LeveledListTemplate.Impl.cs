/*
 * A read-only view of one entity as a LeveledListTemplate, holding only its handle. Each property
 * and entry method forwards to LeveledListTemplateMixinAccessors with that handle passed by
 * reference, so reads and writes land on the entity itself, and any two copies of this struct that
 * hold the same handle see the same values. Entries are an indexed list: GetEntries reads one
 * entry, AddEntries appends one, and EntriesCount gives the size.
 */
namespace OblivionMP.SDK.Serverside.Archetypes;
using global::System.ComponentModel;
using global::BraviLor.Relay.Common.Oblivion;
using global::BraviLor.Relay.Common.Oblivion.ECS.Values;
using global::BraviLor.SDK.Archetypes;
using global::BraviLor.SDK.Attributes.Generated;
using global::BraviLor.SDK.Entities;

/// <summary>
/// Serverside view over a handle known to match the 'LeveledListTemplate' archetype,
/// created via its generated <c>Create</c>.
/// </summary>
public readonly partial struct LeveledListTemplate : IArchetype, IArchetypeQueryable
{
    /// <summary>
    /// The struct's only state. It is readonly, yet the init accessor of IArchetypeQueryable.Handle
    /// can still set it while the struct is being initialized.
    /// </summary>
    private readonly EntityHandle _handle;

    /// <summary>
    /// Wraps the handle as given, without checking that the entity matches the archetype.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public LeveledListTemplate(EntityHandle handle) => _handle = handle;
    EntityHandle IArchetypeQueryable.Handle { get => _handle; init => _handle = value; }
    EntityHandle IEntityShape.Handle => _handle;
    /// <summary>
    /// Reports the archetype's component set, taken from LeveledListTemplateAccessors rather than
    /// stored per instance.
    /// </summary>
    ComponentSet IArchetypeQueryable.Components => LeveledListTemplateAccessors.Components;

    /// <summary>
    /// Returns a copy of this value that refers to the same entity.
    /// </summary>
    public LeveledListTemplate Keep() => this;

    /// <summary>
    /// Only checks that the entity is still alive.
    /// </summary>
    public bool IsValid => _handle.IsAlive();

    public FormId Id
    {
        get => global::OblivionMP.SDK.Common.Archetypes.Mixins.LeveledListTemplateMixinAccessors.GetId(in _handle);
        set => global::OblivionMP.SDK.Common.Archetypes.Mixins.LeveledListTemplateMixinAccessors.SetId(in _handle, value);
    }

    public byte ChanceNone
    {
        get => global::OblivionMP.SDK.Common.Archetypes.Mixins.LeveledListTemplateMixinAccessors.GetChanceNone(in _handle);
        set => global::OblivionMP.SDK.Common.Archetypes.Mixins.LeveledListTemplateMixinAccessors.SetChanceNone(in _handle, value);
    }

    public bool CalcAllLevels
    {
        get => global::OblivionMP.SDK.Common.Archetypes.Mixins.LeveledListTemplateMixinAccessors.GetCalcAllLevels(in _handle);
        set => global::OblivionMP.SDK.Common.Archetypes.Mixins.LeveledListTemplateMixinAccessors.SetCalcAllLevels(in _handle, value);
    }

    public bool CalcEachCount
    {
        get => global::OblivionMP.SDK.Common.Archetypes.Mixins.LeveledListTemplateMixinAccessors.GetCalcEachCount(in _handle);
        set => global::OblivionMP.SDK.Common.Archetypes.Mixins.LeveledListTemplateMixinAccessors.SetCalcEachCount(in _handle, value);
    }

    public FormId CreatureTemplate
    {
        get => global::OblivionMP.SDK.Common.Archetypes.Mixins.LeveledListTemplateMixinAccessors.GetCreatureTemplate(in _handle);
        set => global::OblivionMP.SDK.Common.Archetypes.Mixins.LeveledListTemplateMixinAccessors.SetCreatureTemplate(in _handle, value);
    }

    #region
    public LeveledListItem GetEntries(int index)
        => global::OblivionMP.SDK.Common.Archetypes.Mixins.LeveledListTemplateMixinAccessors.GetEntries(in _handle, index);

    /// <summary>
    /// Marks the Entries field as changed by this call. None of the scalar setters above carry this
    /// attribute.
    /// </summary>
    [Changes("LeveledListTemplateMixin.Field.Entries")]
    public void AddEntries(in LeveledListItem value)
        => global::OblivionMP.SDK.Common.Archetypes.Mixins.LeveledListTemplateMixinAccessors.AddEntries(in _handle, in value);

    public int EntriesCount
        => global::OblivionMP.SDK.Common.Archetypes.Mixins.LeveledListTemplateMixinAccessors.EntriesCount(in _handle);
    #endregion
}
