/*
 * Presents a character entity's identity data, held in CharacterIdentityComponent, as five
 * properties. Name is stored in a fixed-size NativeString256, Race, Class and Birthsign are FormId
 * values, and IsFemale is a flag. Each property forwards to its own CharacterIdentityAccessors get
 * or set call with the stored handle, so the struct keeps no copy of the data. Field mirrors the
 * five properties with static Value descriptors and adds All for the whole component. The static
 * Observe methods register create and delete handlers under the component set that the struct
 * reports through IArchetypeQueryable.Components.
 */
using System.ComponentModel;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Archetypes.Access;
using BraviLor.SDK.Attributes;
using BraviLor.SDK.Entities;

namespace OblivionMP.SDK.Common.Archetypes.Mixins;

[ArchetypeMixin(Replication.Both)]
[ExplicitComponent(typeof(BraviLor.Relay.Common.Oblivion.ECS.Components.CharacterIdentityComponent))]
public readonly struct CharacterIdentity : IArchetypeMixin
{

    /// <summary>
    /// The descriptor types match the property types below: Name is NativeString256, Race, Class
    /// and Birthsign are FormId, and IsFemale is bool. Each descriptor is bound by the component's
    /// Fields key of the same name.
    /// </summary>
    public static class Field
    {

        public static Shape<CharacterIdentity> All { get; }

            = Shape.Of<CharacterIdentity, BraviLor.Relay.Common.Oblivion.ECS.Components.CharacterIdentityComponent>();

        public static Value<CharacterIdentity, BraviLor.Native.Container.NativeString256> Name { get; }

            = Value.Of<CharacterIdentity, BraviLor.Relay.Common.Oblivion.ECS.Components.CharacterIdentityComponent, BraviLor.Native.Container.NativeString256>(BraviLor.Relay.Common.Oblivion.ECS.Components.CharacterIdentityComponent.Fields.Name);

        public static Value<CharacterIdentity, BraviLor.Relay.Common.Oblivion.FormId> Race { get; }

            = Value.Of<CharacterIdentity, BraviLor.Relay.Common.Oblivion.ECS.Components.CharacterIdentityComponent, BraviLor.Relay.Common.Oblivion.FormId>(BraviLor.Relay.Common.Oblivion.ECS.Components.CharacterIdentityComponent.Fields.Race);

        public static Value<CharacterIdentity, bool> IsFemale { get; }

            = Value.Of<CharacterIdentity, BraviLor.Relay.Common.Oblivion.ECS.Components.CharacterIdentityComponent, bool>(BraviLor.Relay.Common.Oblivion.ECS.Components.CharacterIdentityComponent.Fields.IsFemale);

        public static Value<CharacterIdentity, BraviLor.Relay.Common.Oblivion.FormId> Class { get; }

            = Value.Of<CharacterIdentity, BraviLor.Relay.Common.Oblivion.ECS.Components.CharacterIdentityComponent, BraviLor.Relay.Common.Oblivion.FormId>(BraviLor.Relay.Common.Oblivion.ECS.Components.CharacterIdentityComponent.Fields.Class);

        public static Value<CharacterIdentity, BraviLor.Relay.Common.Oblivion.FormId> Birthsign { get; }

            = Value.Of<CharacterIdentity, BraviLor.Relay.Common.Oblivion.ECS.Components.CharacterIdentityComponent, BraviLor.Relay.Common.Oblivion.FormId>(BraviLor.Relay.Common.Oblivion.ECS.Components.CharacterIdentityComponent.Fields.Birthsign);
    }

    private readonly EntityHandle _handle;

    /// <summary>
    /// Name is a NativeString256 value, not a managed string. Read it as a whole value, and assign
    /// a new one to change it.
    /// </summary>
    public BraviLor.Native.Container.NativeString256 Name
    {
        get => CharacterIdentityAccessors.GetName(_handle);
        set => CharacterIdentityAccessors.SetName(_handle, value);
    }

    /// <summary>
    /// Race, Class and Birthsign all share the FormId type, so passing one where another is meant
    /// still compiles. Each must be set through its own property.
    /// </summary>
    public BraviLor.Relay.Common.Oblivion.FormId Race
    {
        get => CharacterIdentityAccessors.GetRace(_handle);
        set => CharacterIdentityAccessors.SetRace(_handle, value);
    }

    public bool IsFemale
    {
        get => CharacterIdentityAccessors.GetIsFemale(_handle);
        set => CharacterIdentityAccessors.SetIsFemale(_handle, value);
    }

    public BraviLor.Relay.Common.Oblivion.FormId Class
    {
        get => CharacterIdentityAccessors.GetClass(_handle);
        set => CharacterIdentityAccessors.SetClass(_handle, value);
    }

    public BraviLor.Relay.Common.Oblivion.FormId Birthsign
    {
        get => CharacterIdentityAccessors.GetBirthsign(_handle);
        set => CharacterIdentityAccessors.SetBirthsign(_handle, value);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public CharacterIdentity(EntityHandle handle)
    {
        _handle = handle;
    }

    /// <summary>
    /// Both handle members return the same field. The init accessor can set it only during object
    /// initialization, as the readonly struct requires.
    /// </summary>
    EntityHandle IArchetypeQueryable.Handle
    {
        get => _handle;
        init => _handle = value;
    }

    EntityHandle IEntityShape.Handle => _handle;

    ComponentSet IArchetypeQueryable.Components => CharacterIdentityAccessors.Components;

    public CharacterIdentity Keep() => this;

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveCreated(EntityHandler handler) => CreateHandlerRegistry.Observe(
        CharacterIdentityAccessors.Components,
        handler
    );

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveDeleted(EntityHandler handler) => DeleteHandlerRegistry.Observe(
        CharacterIdentityAccessors.Components,
        handler
    );
}
