/*
 * Wraps an entity handle to read and write two difficulty tiers, damage dealt and damage taken,
 * held in DifficultyComponent. Every access forwards the handle by in-reference to
 * DifficultyAccessors. The Field class offers the same two values as descriptors. The Extends
 * attribute names World with an empty string, where Dialogue gives a name.
 */
using System.ComponentModel;
using BraviLor.Api.Idents;
using BraviLor.SDK;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Archetypes.Access;
using BraviLor.SDK.Archetypes.Core;
using BraviLor.SDK.Attributes;
using BraviLor.SDK.Attributes.Generated;
using BraviLor.SDK.Entities;
using global::BraviLor.Native.Container;
using global::BraviLor.Relay.Common.Oblivion.ECS.Components;
using global::BraviLor.Relay.Common.Oblivion.ECS.Values;
using global::OblivionMP.SDK.Common.Archetypes.Mixins;

namespace OblivionMP.SDK.Common.Archetypes.Mixins;

/// <summary>
/// Mixin for handling specific <see cref="World"/> capabilities.
/// </summary>
[ArchetypeMixin(Replication.ToEcsOnly)]
[Extends(typeof(World), "")]
[ExplicitComponent(typeof(DifficultyComponent))]
public readonly struct Difficulty : IArchetypeMixin, IArchetypeQueryable, IEntityShape
{
    /// <summary>
    /// The only state, handed by in-reference to every accessor call.
    /// </summary>
    private readonly EntityHandle _handle;

    /// <summary>
    /// Static descriptors that tie this mixin to DifficultyComponent and to its two fields.
    /// </summary>
    public static class Field
    {
        #region Shape

        /// <summary>
        /// Shape covering the whole component.
        /// </summary>
        public static Shape<Difficulty> All { get; } =
            Shape.Of<Difficulty, DifficultyComponent>();

        #endregion

        #region Values

        /// <summary>
        /// Both values have the DifficultyTier type, so a tier value fits either field.
        /// </summary>
        public static Value<Difficulty, DifficultyTier> DamageDealt { get; } =
            Value.Of<Difficulty, DifficultyComponent, DifficultyTier>(
                DifficultyComponent.Fields.DamageDealt);

        /// <summary>
        /// Bound to the DamageTaken field. The Changes attribute on the matching setter refers to
        /// it by its Field path.
        /// </summary>
        public static Value<Difficulty, DifficultyTier> DamageTaken { get; } =
            Value.Of<Difficulty, DifficultyComponent, DifficultyTier>(
                DifficultyComponent.Fields.DamageTaken);

        #endregion
    }

    #region Constructor

    /// <summary>
    /// Creates a new instance.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Difficulty(EntityHandle handle)
    {
        // Stores the handle as given, with no check.
        _handle = handle;
    }

    #endregion

    #region Properties

    /// <summary>
    /// The init accessor lets an object initializer set the readonly handle instead of the
    /// constructor.
    /// </summary>
    EntityHandle IArchetypeQueryable.Handle { get => _handle; init => _handle = value; }

    /// <inheritdoc />
    EntityHandle IEntityShape.Handle => _handle;

    /// <summary>
    /// The same set is used by the ObserveCreated and ObserveDeleted registrations.
    /// </summary>
    ComponentSet IArchetypeQueryable.Components => DifficultyAccessors.Components;

    /// <summary>
    /// The getter and setter forward to DifficultyAccessors. The string in Changes must match the
    /// Field path, because the compiler does not check it.
    /// </summary>
    public DifficultyTier DamageDealt { get => DifficultyAccessors.GetDamageDealt(in _handle); [Changes("Difficulty.Field.DamageDealt")] set => DifficultyAccessors.SetDamageDealt(in _handle, value); }

    /// <summary>
    /// Separate from DamageDealt: setting this property calls only the DamageTaken setter.
    /// </summary>
    public DifficultyTier DamageTaken { get => DifficultyAccessors.GetDamageTaken(in _handle); [Changes("Difficulty.Field.DamageTaken")] set => DifficultyAccessors.SetDamageTaken(in _handle, value); }

    #endregion

    #region Conversion Methods

    /// <summary>
    /// Returns a copy that holds the same handle.
    /// </summary>
    public Difficulty Keep() => this;

    #endregion

    #region Event Methods

    /// <summary>
    /// Registers the handler to receive notifications when the archetype is created.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveCreated(EntityHandler handler) => CreateHandlerRegistry.Observe(DifficultyAccessors.Components, handler);

    /// <summary>
    /// Registers the handler to receive notifications when the archetype is deleted.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveDeleted(EntityHandler handler) => DeleteHandlerRegistry.Observe(DifficultyAccessors.Components, handler);

    #endregion
}
