/*
 * Presents an entity's health, magicka and fatigue, each with a current and a base value, as a
 * readonly struct over an EntityHandle. Every property reads and writes through VitalsAccessors.
 * Hp is marked predictable, and PredictHp sends a value through the prediction path instead of the
 * normal write. IsDead is derived from two stored values. The Field class supplies a descriptor
 * for each value, and ObserveCreated and ObserveDeleted hook handlers to the vitals component set.
 */
using System.ComponentModel;
using BraviLor.Relay.Common.Oblivion.ECS.Components;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Archetypes.Access;
using BraviLor.SDK.Archetypes.Core;
using BraviLor.SDK.Attributes;
using BraviLor.SDK.Entities;

namespace OblivionMP.SDK.Common.Archetypes.Mixins;

[ArchetypeMixin(Replication.Both)]
[ExplicitComponent(typeof(VitalsComponent))]
public readonly struct Vitals : IArchetypeMixin, IArchetypeQueryable, IEntityShape {

	private readonly EntityHandle _handle;

	[Predictable]
	public float Hp {
		get => VitalsAccessors.GetHp(in _handle);
		set => VitalsAccessors.SetHp(in _handle, value);
	}

	public float Magicka {
		get => VitalsAccessors.GetMagicka(in _handle);
		set => VitalsAccessors.SetMagicka(in _handle, value);
	}

	public float Fatigue {
		get => VitalsAccessors.GetFatigue(in _handle);
		set => VitalsAccessors.SetFatigue(in _handle, value);
	}

	public float HpBase {
		get => VitalsAccessors.GetHpBase(in _handle);
		set => VitalsAccessors.SetHpBase(in _handle, value);
	}

	public float MagickaBase {
		get => VitalsAccessors.GetMagickaBase(in _handle);
		set => VitalsAccessors.SetMagickaBase(in _handle, value);
	}

	public float FatigueBase {
		get => VitalsAccessors.GetFatigueBase(in _handle);
		set => VitalsAccessors.SetFatigueBase(in _handle, value);
	}

	/// <summary>
	/// Dead means a positive base with current Hp at or below zero. With HpBase 100, an Hp of 0 or
	/// -5 gives true, while HpBase 0 and Hp 0 gives false, so an entity with no base health never
	/// counts as dead. A NaN in either value also yields false, because the comparisons fail.
	/// </summary>
	public bool IsDead => HpBase > 0 && Hp <= 0;

	[EditorBrowsable(EditorBrowsableState.Never)]
	public Vitals(EntityHandle handle) {
		_handle = handle;
	}

	EntityHandle IArchetypeQueryable.Handle {
		get => _handle;
		init => _handle = value;
	}

	EntityHandle IEntityShape.Handle => _handle;

	ComponentSet IArchetypeQueryable.Components => VitalsAccessors.Components;

	public Vitals Keep() => this;

	/// <summary>
	/// Assigning Hp goes through VitalsAccessors.SetHp and so handle.Write, while this method goes
	/// through handle.Predict on the same Hp field.
	/// </summary>
	public void PredictHp(float value) => VitalsAccessors.PredictHp(in _handle, value);

	[EditorBrowsable(EditorBrowsableState.Never)]
	public static void ObserveCreated(EntityHandler handler) => CreateHandlerRegistry.Observe(VitalsAccessors.Components, handler);

	[EditorBrowsable(EditorBrowsableState.Never)]
	public static void ObserveDeleted(EntityHandler handler) => DeleteHandlerRegistry.Observe(VitalsAccessors.Components, handler);

	public static class Field {

		public static Shape<Vitals> All { get; } = Shape.Of<Vitals, VitalsComponent>();

		public static Value<Vitals, float> Hp { get; } =
			Value.Of<Vitals, VitalsComponent, float>(VitalsComponent.Fields.Hp);

		public static Value<Vitals, float> Magicka { get; } =
			Value.Of<Vitals, VitalsComponent, float>(VitalsComponent.Fields.Magicka);

		public static Value<Vitals, float> Fatigue { get; } =
			Value.Of<Vitals, VitalsComponent, float>(VitalsComponent.Fields.Fatigue);

		public static Value<Vitals, float> HpBase { get; } =
			Value.Of<Vitals, VitalsComponent, float>(VitalsComponent.Fields.HpBase);

		public static Value<Vitals, float> MagickaBase { get; } =
			Value.Of<Vitals, VitalsComponent, float>(VitalsComponent.Fields.MagickaBase);

		public static Value<Vitals, float> FatigueBase { get; } =
			Value.Of<Vitals, VitalsComponent, float>(VitalsComponent.Fields.FatigueBase);

	}

}
