/*
 * Exposes an entity's position and rotation as a readonly struct view over an EntityHandle. Both
 * properties read and write through TransformAccessors, so the struct holds nothing but the
 * handle, and a setter changes the entity rather than the copy. The nested Field class offers
 * descriptors for the whole shape and for each value. ObserveCreated and ObserveDeleted register
 * handlers against the same component set that IArchetypeQueryable.Components reports.
 */
using System.ComponentModel;
using System.Numerics;
using BraviLor.Relay.Common.Oblivion.ECS.Components;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Archetypes.Access;
using BraviLor.SDK.Archetypes.Core;
using BraviLor.SDK.Attributes;
using BraviLor.SDK.Entities;

namespace OblivionMP.SDK.Common.Archetypes.Mixins;

[ArchetypeMixin(Replication.Both)]
[ExplicitComponent(typeof(TransformComponent))]
public readonly struct Transform : IArchetypeMixin, IArchetypeQueryable, IEntityShape {

	private readonly EntityHandle _handle;

	public Vector3 Position {
		get => TransformAccessors.GetPosition(in _handle);
		// A setter is allowed on a readonly struct here because it writes through the handle and
		// never reassigns _handle.
		set => TransformAccessors.SetPosition(in _handle, value);
	}

	public float Rotation {
		get => TransformAccessors.GetRotation(in _handle);
		set => TransformAccessors.SetRotation(in _handle, value);
	}

	[EditorBrowsable(EditorBrowsableState.Never)]
	public Transform(EntityHandle handle) {
		_handle = handle;
	}

	EntityHandle IArchetypeQueryable.Handle {
		get => _handle;
		init => _handle = value;
	}

	EntityHandle IEntityShape.Handle => _handle;

	ComponentSet IArchetypeQueryable.Components => TransformAccessors.Components;

	/// <summary>
	/// Keep returns a copy of this view, and the copy carries the same handle, so writes through
	/// either copy reach the same entity.
	/// </summary>
	public Transform Keep() => this;

	[EditorBrowsable(EditorBrowsableState.Never)]
	public static void ObserveCreated(EntityHandler handler) => CreateHandlerRegistry.Observe(TransformAccessors.Components, handler);

	[EditorBrowsable(EditorBrowsableState.Never)]
	public static void ObserveDeleted(EntityHandler handler) => DeleteHandlerRegistry.Observe(TransformAccessors.Components, handler);

	public static class Field {

		public static Shape<Transform> All { get; } = Shape.Of<Transform, TransformComponent>();

		public static Value<Transform, Vector3> Position { get; } =
			Value.Of<Transform, TransformComponent, Vector3>(TransformComponent.Fields.Position);

		public static Value<Transform, float> Rotation { get; } =
			Value.Of<Transform, TransformComponent, float>(TransformComponent.Fields.Rotation);

	}

}
