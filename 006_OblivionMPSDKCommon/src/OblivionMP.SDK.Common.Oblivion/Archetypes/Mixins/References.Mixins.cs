// Hand-written part of the generated mixins declared in References.cs (the generator's output for RefIdMixin, ScriptPolicy, ParentCell, RiddenBy and Quiver is not in the repo).
using System.ComponentModel;
using BraviLor.Api.Idents;
using BraviLor.Relay.Common.Oblivion.ECS.Values;
using BraviLor.Relay.Common.Oblivion.ECS.Values.Scripting;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Entities;

namespace OblivionMP.SDK.Common.Archetypes.Mixins;

public readonly partial struct RefIdMixin
{
    /// <summary>
    /// The entity this view reads and writes. The struct holds no component data itself, so every
    /// copy of it acts on the same entity.
    /// </summary>
    private readonly EntityHandle _handle;

    /// <summary>
    /// Each get and set passes the handle straight to RefIdMixinAccessors, so a read always sees
    /// the entity's current value. The setter is allowed on this readonly struct because it changes
    /// the entity's component, not the struct.
    /// </summary>
    public uint RefId
    {
        get => RefIdMixinAccessors.GetRefId(in _handle);
        set => RefIdMixinAccessors.SetRefId(in _handle, value);
    }

    /// <summary>
    /// Hidden from editor completion. It only stores the handle it is given and checks neither that
    /// the entity is alive nor that it carries the components.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public RefIdMixin(EntityHandle handle)
    {
        _handle = handle;
    }

    /// <summary>
    /// The init accessor lets generic code, such as ScopedQuery's enumerator and
    /// ServerEntities.Create, build the view with new T { Handle = handle }.
    /// </summary>
    EntityHandle IArchetypeQueryable.Handle
    {
        get => _handle;
        init => _handle = value;
    }

    /// <summary>
    /// The get-only handle used where code accepts any shape, as ServerEntities.TryGetScope does.
    /// </summary>
    EntityHandle IEntityShape.Handle => _handle;

    /// <summary>
    /// The component set that queries match on and that the observers below register under. It
    /// comes from the accessors, not from this instance.
    /// </summary>
    ComponentSet IArchetypeQueryable.Components => RefIdMixinAccessors.Components;

    /// <summary>
    /// Returns a copy of the struct. Only the handle is copied, so the copy still acts on the same
    /// entity.
    /// </summary>
    public RefIdMixin Keep() => this;

    /// <summary>
    /// Adds the handler to CreateHandlerRegistry under this mixin's component set.
    /// ServerEntities.Create calls that registry's Run right after it makes an entity.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveCreated(EntityHandler handler) => CreateHandlerRegistry.Observe(RefIdMixinAccessors.Components, handler);

    /// <summary>
    /// The deletion counterpart: ServerEntities.Delete calls DeleteHandlerRegistry.Run while the
    /// entity is still alive, before the api removes it.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveDeleted(EntityHandler handler) => DeleteHandlerRegistry.Observe(RefIdMixinAccessors.Components, handler);
}

public readonly partial struct ScriptPolicy
{
    /// <summary>
    /// Same handle-only layout as RefIdMixin. Run and Target each take one accessor call, so
    /// changing both takes two writes.
    /// </summary>
    private readonly EntityHandle _handle;

    public ScriptRunPolicy Run
    {
        get => ScriptPolicyAccessors.GetRun(in _handle);
        set => ScriptPolicyAccessors.SetRun(in _handle, value);
    }

    public ScriptTargetPolicy Target
    {
        get => ScriptPolicyAccessors.GetTarget(in _handle);
        set => ScriptPolicyAccessors.SetTarget(in _handle, value);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public ScriptPolicy(EntityHandle handle)
    {
        _handle = handle;
    }

    EntityHandle IArchetypeQueryable.Handle
    {
        get => _handle;
        init => _handle = value;
    }

    EntityHandle IEntityShape.Handle => _handle;

    ComponentSet IArchetypeQueryable.Components => ScriptPolicyAccessors.Components;

    public ScriptPolicy Keep() => this;

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveCreated(EntityHandler handler) => CreateHandlerRegistry.Observe(ScriptPolicyAccessors.Components, handler);

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveDeleted(EntityHandler handler) => DeleteHandlerRegistry.Observe(ScriptPolicyAccessors.Components, handler);
}

public readonly partial struct ParentCell
{
    private readonly EntityHandle _handle;

    public ParentCellKind Kind
    {
        get => ParentCellAccessors.GetKind(in _handle);
        set => ParentCellAccessors.SetKind(in _handle, value);
    }

    /// <summary>
    /// X and Y are separate accessor calls, so moving to another cell means setting Kind, X and Y
    /// one call at a time.
    /// </summary>
    public int X
    {
        get => ParentCellAccessors.GetX(in _handle);
        set => ParentCellAccessors.SetX(in _handle, value);
    }

    public int Y
    {
        get => ParentCellAccessors.GetY(in _handle);
        set => ParentCellAccessors.SetY(in _handle, value);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public ParentCell(EntityHandle handle)
    {
        _handle = handle;
    }

    EntityHandle IArchetypeQueryable.Handle
    {
        get => _handle;
        init => _handle = value;
    }

    EntityHandle IEntityShape.Handle => _handle;

    ComponentSet IArchetypeQueryable.Components => ParentCellAccessors.Components;

    public ParentCell Keep() => this;

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveCreated(EntityHandler handler) => CreateHandlerRegistry.Observe(ParentCellAccessors.Components, handler);

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveDeleted(EntityHandler handler) => DeleteHandlerRegistry.Observe(ParentCellAccessors.Components, handler);
}

public readonly partial struct RiddenBy
{
    private readonly EntityHandle _handle;

    /// <summary>
    /// Rider and RiderRefId go through separate accessor calls, one per property.
    /// </summary>
    public PlayerId Rider
    {
        get => RiddenByAccessors.GetRider(in _handle);
        set => RiddenByAccessors.SetRider(in _handle, value);
    }

    public uint RiderRefId
    {
        get => RiddenByAccessors.GetRiderRefId(in _handle);
        set => RiddenByAccessors.SetRiderRefId(in _handle, value);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public RiddenBy(EntityHandle handle)
    {
        _handle = handle;
    }

    EntityHandle IArchetypeQueryable.Handle
    {
        get => _handle;
        init => _handle = value;
    }

    EntityHandle IEntityShape.Handle => _handle;

    ComponentSet IArchetypeQueryable.Components => RiddenByAccessors.Components;

    public RiddenBy Keep() => this;

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveCreated(EntityHandler handler) => CreateHandlerRegistry.Observe(RiddenByAccessors.Components, handler);

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveDeleted(EntityHandler handler) => DeleteHandlerRegistry.Observe(RiddenByAccessors.Components, handler);
}

public readonly partial struct Quiver
{
    private readonly EntityHandle _handle;

    /// <summary>
    /// HasQuiver and ArrowCount are written by separate calls. Nothing in this struct ties
    /// ArrowCount to HasQuiver.
    /// </summary>
    public bool HasQuiver
    {
        get => QuiverAccessors.GetHasQuiver(in _handle);
        set => QuiverAccessors.SetHasQuiver(in _handle, value);
    }

    public int ArrowCount
    {
        get => QuiverAccessors.GetArrowCount(in _handle);
        set => QuiverAccessors.SetArrowCount(in _handle, value);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public Quiver(EntityHandle handle)
    {
        _handle = handle;
    }

    EntityHandle IArchetypeQueryable.Handle
    {
        get => _handle;
        init => _handle = value;
    }

    EntityHandle IEntityShape.Handle => _handle;

    ComponentSet IArchetypeQueryable.Components => QuiverAccessors.Components;

    public Quiver Keep() => this;

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveCreated(EntityHandler handler) => CreateHandlerRegistry.Observe(QuiverAccessors.Components, handler);

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveDeleted(EntityHandler handler) => DeleteHandlerRegistry.Observe(QuiverAccessors.Components, handler);
}
