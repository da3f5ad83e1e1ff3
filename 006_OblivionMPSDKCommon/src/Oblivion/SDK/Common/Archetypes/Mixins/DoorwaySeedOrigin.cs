/*
 * Presents a door-seed component on an entity as a typed view. The readonly struct holds only an
 * EntityHandle. Every property getter and setter, interface handle and observer registration
 * passes that handle by reference to the static DoorwaySeedOriginAccessors class, so the struct
 * itself stores no component data. The nested Field class builds query descriptors from the
 * component's two field keys.
 */
using System.ComponentModel;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Archetypes.Access;
using BraviLor.SDK.Attributes;
using BraviLor.SDK.Entities;
using BraviLor.Relay.Common.Oblivion.ECS.Components;

namespace OblivionMP.SDK.Common.Archetypes.Mixins;
[ArchetypeMixin(Replication.OwnershipBased)]
[ExplicitComponent(typeof(DoorwaySeedOriginComponent))]
public readonly struct DoorwaySeedOrigin : IArchetypeMixin, IArchetypeQueryable, IEntityShape
{
    /// <summary>
    /// This is the only state. Copies of the struct carry the same handle, so each copy reads and
    /// writes the same entity through the accessors.
    /// </summary>
    private readonly EntityHandle _handle;

    public bool IsOpenByDefault
    {
        get => DoorwaySeedOriginAccessors.GetIsOpenByDefault(in _handle);
        set => DoorwaySeedOriginAccessors.SetIsOpenByDefault(in _handle, value);
    }

    public uint LinkedRefId
    {
        get => DoorwaySeedOriginAccessors.GetLinkedRefId(in _handle);
        set => DoorwaySeedOriginAccessors.SetLinkedRefId(in _handle, value);
    }

    /// <summary>
    /// EditorBrowsable hides this constructor from editor completion. It stores the handle as given
    /// and does no check.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public DoorwaySeedOrigin(EntityHandle handle)
    {
        _handle = handle;
    }

    EntityHandle IArchetypeQueryable.Handle
    {
        get => _handle;
        // An init accessor may assign a readonly field, so query code can set the handle in an
        // object initializer.
        init => _handle = value;
    }

    EntityHandle IEntityShape.Handle => _handle;

    ComponentSet IArchetypeQueryable.Components => DoorwaySeedOriginAccessors.Components;

    /// <summary>
    /// Because this is a value type, this returns a copy that wraps the same handle.
    /// </summary>
    public DoorwaySeedOrigin Keep() => this;

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveCreated(EntityHandler handler) =>
        CreateHandlerRegistry.Observe(DoorwaySeedOriginAccessors.Components, handler);

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveDeleted(EntityHandler handler) =>
        DeleteHandlerRegistry.Observe(DoorwaySeedOriginAccessors.Components, handler);

    public static class Field
    {
        /// <summary>
        /// These initializers run once, when the Field class is initialized, and every query that
        /// uses the descriptors shares them.
        /// </summary>
        public static Shape<DoorwaySeedOrigin> All { get; } =
            Shape.Of<DoorwaySeedOrigin, DoorwaySeedOriginComponent>();
        public static Value<DoorwaySeedOrigin, bool> IsOpenByDefault { get; } =
            Value.Of<DoorwaySeedOrigin, DoorwaySeedOriginComponent, bool>(DoorwaySeedOriginComponent.Fields.IsOpenByDefault);
        public static Value<DoorwaySeedOrigin, uint> LinkedRefId { get; } =
            Value.Of<DoorwaySeedOrigin, DoorwaySeedOriginComponent, uint>(DoorwaySeedOriginComponent.Fields.LinkedRefId);
    }
}
