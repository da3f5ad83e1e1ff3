// Hand-written part of the generated mixins declared in State.cs (the generator's output for Presence and PlayerActivity is not in the repo).
using System.ComponentModel;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Entities;

namespace OblivionMP.SDK.Common.Archetypes.Mixins;

public readonly partial struct Presence
{
    /// <summary>
    /// Like the other mixins, the struct keeps only this handle and reaches the entity's flags
    /// through PresenceAccessors on every access.
    /// </summary>
    private readonly EntityHandle _handle;

    /// <summary>
    /// IsDisabled and IsDestroyed are separate flags with separate accessor calls. This struct sets
    /// neither one when the other changes.
    /// </summary>
    public bool IsDisabled
    {
        get => PresenceAccessors.GetIsDisabled(in _handle);
        set => PresenceAccessors.SetIsDisabled(in _handle, value);
    }

    public bool IsDestroyed
    {
        get => PresenceAccessors.GetIsDestroyed(in _handle);
        set => PresenceAccessors.SetIsDestroyed(in _handle, value);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public Presence(EntityHandle handle)
    {
        _handle = handle;
    }

    EntityHandle IArchetypeQueryable.Handle
    {
        get => _handle;
        init => _handle = value;
    }

    EntityHandle IEntityShape.Handle => _handle;

    /// <summary>
    /// The set this view matches on in queries, and the key the create and delete observers below
    /// register under.
    /// </summary>
    ComponentSet IArchetypeQueryable.Components => PresenceAccessors.Components;

    public Presence Keep() => this;

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveCreated(EntityHandler handler) => CreateHandlerRegistry.Observe(PresenceAccessors.Components, handler);

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveDeleted(EntityHandler handler) => DeleteHandlerRegistry.Observe(PresenceAccessors.Components, handler);
}

public readonly partial struct PlayerActivity
{
    /// <summary>
    /// Holds only the entity handle, so two PlayerActivity values made from the same handle read
    /// and write the same flags.
    /// </summary>
    private readonly EntityHandle _handle;

    /// <summary>
    /// Each flag has its own get and set call on PlayerActivityAccessors, so InCombat, InDialogue
    /// and DetectedByOtherPlayer change one at a time.
    /// </summary>
    public bool InCombat
    {
        get => PlayerActivityAccessors.GetInCombat(in _handle);
        set => PlayerActivityAccessors.SetInCombat(in _handle, value);
    }

    public bool InDialogue
    {
        get => PlayerActivityAccessors.GetInDialogue(in _handle);
        set => PlayerActivityAccessors.SetInDialogue(in _handle, value);
    }

    public bool DetectedByOtherPlayer
    {
        get => PlayerActivityAccessors.GetDetectedByOtherPlayer(in _handle);
        set => PlayerActivityAccessors.SetDetectedByOtherPlayer(in _handle, value);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public PlayerActivity(EntityHandle handle)
    {
        _handle = handle;
    }

    /// <summary>
    /// Settable through init, so generic query code can fill it with new PlayerActivity { Handle =
    /// ... }.
    /// </summary>
    EntityHandle IArchetypeQueryable.Handle
    {
        get => _handle;
        init => _handle = value;
    }

    EntityHandle IEntityShape.Handle => _handle;

    ComponentSet IArchetypeQueryable.Components => PlayerActivityAccessors.Components;

    public PlayerActivity Keep() => this;

    /// <summary>
    /// Handlers registered here are keyed by PlayerActivityAccessors.Components.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveCreated(EntityHandler handler) => CreateHandlerRegistry.Observe(PlayerActivityAccessors.Components, handler);

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveDeleted(EntityHandler handler) => DeleteHandlerRegistry.Observe(PlayerActivityAccessors.Components, handler);
}
