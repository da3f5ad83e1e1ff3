/*
 * Wraps a single EntityHandle in a read-only struct and exposes the lockpick claim's RefId and
 * Picker as properties. Their getters and setters pass that handle by reference to
 * LockpickClaimAccessors, so the struct holds no component data itself and any copy reads and
 * writes the same entity. The interface members return that same handle and the cached component
 * set. The two static Observe methods register create and delete handlers keyed by that set.
 */
namespace OblivionMP.SDK.Serverside.Archetypes;
using global::System;
using global::System.Collections.Generic;
using global::System.ComponentModel;
using global::System.Numerics;
using global::System.Runtime.CompilerServices;
using global::BraviLor.Api;
using global::BraviLor.Api.Idents;
using global::BraviLor.Api.Multiplayer;
using global::BraviLor.Native;
using global::BraviLor.Native.Container;
using global::BraviLor.Relay.Common.Oblivion;
using global::BraviLor.Relay.Common.Oblivion.ECS;
using global::BraviLor.Relay.Common.Oblivion.ECS.Components;
using global::BraviLor.Relay.Common.Oblivion.ECS.Values;
using global::BraviLor.Relay.Server.Sdk;
using global::BraviLor.SDK;
using global::BraviLor.SDK.Archetypes;
using global::BraviLor.SDK.Entities;
using global::BraviLor.SDK.Server;
using global::OblivionMP.SDK.Common;
using global::OblivionMP.SDK.Common.Archetypes.Mixins;

/// <summary>
/// Serverside view over a handle known to match the 'LockpickAttempt' archetype,
/// created via its generated <c>Create</c>.
/// </summary>
[global::BraviLor.SDK.Attributes.ArchetypeAttribute(Networked = false)]
[global::BraviLor.SDK.Attributes.IncludeAttribute(typeof(global::OblivionMP.SDK.Common.Archetypes.Mixins.LockpickClaim), "")]
public readonly struct LockpickAttempt : IArchetype, IArchetypeQueryable
{
    /// <summary>
    /// This is the only instance field. Because the struct is readonly, the setters below cannot
    /// change it, and every write lands on the entity the handle reaches.
    /// </summary>
    private readonly EntityHandle _handle;

    [EditorBrowsable(EditorBrowsableState.Never)]
    public LockpickAttempt(EntityHandle handle) => _handle = handle;
    /// <summary>
    /// The init accessor lets an object initializer set the handle; both interface Handle
    /// properties return this same field.
    /// </summary>
    EntityHandle IArchetypeQueryable.Handle { get => _handle; init => _handle = value; }
    EntityHandle IEntityShape.Handle => _handle;
    ComponentSet IArchetypeQueryable.Components => LockpickAttemptAccessors.Components;

    /// <summary>
    /// Returns a copy of this struct, which carries the same handle.
    /// </summary>
    public LockpickAttempt Keep() => this;

    public uint RefId
    {
        get => global::OblivionMP.SDK.Common.Archetypes.Mixins.LockpickClaimAccessors.GetRefId(in _handle);
        set => global::OblivionMP.SDK.Common.Archetypes.Mixins.LockpickClaimAccessors.SetRefId(in _handle, value);
    }

    public PlayerId Picker
    {
        get => global::OblivionMP.SDK.Common.Archetypes.Mixins.LockpickClaimAccessors.GetPicker(in _handle);
        set => global::OblivionMP.SDK.Common.Archetypes.Mixins.LockpickClaimAccessors.SetPicker(in _handle, value);
    }

    #region
    /// <summary>
    /// Handlers are registered against LockpickAttemptAccessors.Components, the same cached set
    /// that this struct reports as its Components.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveCreated(EntityHandler handler)
        => CreateHandlerRegistry.Observe(LockpickAttemptAccessors.Components, handler);

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveDeleted(EntityHandler handler)
        => DeleteHandlerRegistry.Observe(LockpickAttemptAccessors.Components, handler);
    #endregion
}
