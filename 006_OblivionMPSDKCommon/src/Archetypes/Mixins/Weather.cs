/*
 * Gives an area entity's weather as a FormId plus a transition ratio, through a readonly struct
 * view over an EntityHandle. Both properties forward to WeatherAccessors, so reads and writes act
 * on the entity's WeatherComponent. The Field class holds descriptors that are built once per
 * type. ObserveCreated and ObserveDeleted register handlers keyed on the weather component set.
 */
using System.ComponentModel;
using BraviLor.Relay.Common.Oblivion;
using BraviLor.Relay.Common.Oblivion.ECS.Components;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Archetypes.Access;
using BraviLor.SDK.Archetypes.Core;
using BraviLor.SDK.Attributes;
using BraviLor.SDK.Entities;

namespace OblivionMP.SDK.Common.Archetypes.Mixins;

[ArchetypeMixin(Replication.Both)]
[ExplicitComponent(typeof(WeatherComponent))]
[Extends(typeof(Area), "")]
public readonly struct Weather : IArchetypeMixin, IArchetypeQueryable, IEntityShape {

	private readonly EntityHandle _handle;

	public FormId WeatherFormId {
		get => WeatherAccessors.GetWeatherFormId(in _handle);
		set => WeatherAccessors.SetWeatherFormId(in _handle, value);
	}

	public float TransitionRatio {
		get => WeatherAccessors.GetTransitionRatio(in _handle);
		// TransitionRatio is stored exactly as given, and neither this struct nor
		// WeatherAccessors.SetTransitionRatio clamps it.
		set => WeatherAccessors.SetTransitionRatio(in _handle, value);
	}

	[EditorBrowsable(EditorBrowsableState.Never)]
	public Weather(EntityHandle handle) {
		_handle = handle;
	}

	EntityHandle IArchetypeQueryable.Handle {
		get => _handle;
		init => _handle = value;
	}

	EntityHandle IEntityShape.Handle => _handle;

	ComponentSet IArchetypeQueryable.Components => WeatherAccessors.Components;

	/// <summary>
	/// Keep returns a copy of the view that shares the handle, so writes through either copy reach
	/// the same entity.
	/// </summary>
	public Weather Keep() => this;

	[EditorBrowsable(EditorBrowsableState.Never)]
	public static void ObserveCreated(EntityHandler handler) => CreateHandlerRegistry.Observe(WeatherAccessors.Components, handler);

	[EditorBrowsable(EditorBrowsableState.Never)]
	public static void ObserveDeleted(EntityHandler handler) => DeleteHandlerRegistry.Observe(WeatherAccessors.Components, handler);

	public static class Field {

		public static Shape<Weather> All { get; } = Shape.Of<Weather, WeatherComponent>();

		public static Value<Weather, FormId> WeatherFormId { get; } =
			Value.Of<Weather, WeatherComponent, FormId>(WeatherComponent.Fields.WeatherFormId);

		public static Value<Weather, float> TransitionRatio { get; } =
			Value.Of<Weather, WeatherComponent, float>(WeatherComponent.Fields.TransitionRatio);

	}

}
