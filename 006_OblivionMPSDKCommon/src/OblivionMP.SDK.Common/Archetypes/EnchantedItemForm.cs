/*
 * Gives typed access to one entity's EnchantedItemFormComponent data. The struct stores only an
 * EntityHandle, and each property, Effects helper and observer hook hands that handle (or the
 * component set) to EnchantedItemFormAccessors or a handler registry, which do the real work.
 * Since no field values live in the struct, every copy with the same handle reads and writes the
 * same entity. The nested Field class holds static descriptors that pair this archetype with each
 * component field and with the Effects list.
 */
#nullable enable
using global::BraviLor.SDK.Archetypes;
using global::BraviLor.SDK.Attributes;
using global::BraviLor.SDK.Entities;
using BraviLor.Relay.Common.Oblivion.ECS.Components;
using BraviLor.Relay.Common.Oblivion.ECS.Values;
using BraviLor.SDK.Archetypes.Access;
using BraviLor.SDK.Attributes.Generated;
using System.ComponentModel;
using BraviLor.Native.Container;

namespace OblivionMP.SDK.Common.Archetypes;

[ExplicitComponent(typeof(global::BraviLor.Relay.Common.Oblivion.ECS.Components.EnchantedItemFormComponent))]
[ExplicitCollection("Effects")]
[Archetype(Replication = Replication.Both)]
public readonly partial struct EnchantedItemForm : IArchetype, IArchetypeQueryable, IEntityShape
{
    /// <summary>
    /// The only state in the struct; it is the key for every accessor call, so a
    /// default-constructed instance carries a default handle.
    /// </summary>
    private readonly EntityHandle _handle;

    /// <summary>
    /// Hidden from editor completion, so instances are normally made by SDK code rather than by
    /// hand; it just wraps the given handle without checking it.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public EnchantedItemForm(EntityHandle handle)
    {
        _handle = handle;
    }

    /// <summary>
    /// Explicit interface implementation, so the handle can be read or set only through an
    /// IArchetypeQueryable reference and is not part of the struct's public surface.
    /// </summary>
    EntityHandle IArchetypeQueryable.Handle 
    { 
        // Returns the same handle that all the public members pass to the accessors.
        get => _handle;
        // An init accessor may assign the readonly field, so object-initializer syntax on the
        // interface path can set the handle while the struct still cannot change afterwards.
        init => _handle = value; 
    }

    /// <summary>
    /// IEntityShape exposes the same handle as IArchetypeQueryable; both read the single field, so
    /// they always agree.
    /// </summary>
    EntityHandle IEntityShape.Handle => _handle;

    /// <summary>
    /// The component set a query matches on comes from the accessor class, the same set
    /// ObserveCreated and ObserveDeleted register under.
    /// </summary>
    ComponentSet IArchetypeQueryable.Components => EnchantedItemFormAccessors.Components;

    /// <summary>
    /// Returns a copy of this struct; because only the handle is copied, the copy addresses the
    /// same entity.
    /// </summary>
    public EnchantedItemForm Keep() => this;

    #region Effects collection helpers

    #region Getter

    /// <summary>
    /// Gives a read-only view of the whole Effects list; to change the list, use SetEffects or the
    /// add, insert and remove helpers below.
    /// </summary>
    public NativeList<MagicEffectEntry>.ReadOnly GetEffects() => EnchantedItemFormAccessors.GetEffects(in _handle);

    #endregion

    #region Setter

    /// <summary>
    /// The string in this attribute matches the path of the Field.Effects descriptor declared at
    /// the end of the struct; the same string marks every Effects mutator here.
    /// </summary>
    [Changes("EnchantedItemForm.Field.Effects")]
    public void SetEffects(
        in NativeList<MagicEffectEntry> value) => EnchantedItemFormAccessors.SetEffects(in _handle, in value);

    #endregion

    #region Indexed Getter

    /// <summary>
    /// Overload of GetEffects that takes an index and returns one entry rather than the read-only
    /// list view.
    /// </summary>
    public MagicEffectEntry GetEffects(int index) => EnchantedItemFormAccessors.GetEffects(in _handle, index);

    #endregion

    #region Indexed Setter

    /// <summary>
    /// Replaces the single entry at index; the list length stays the same, unlike InsertEffects.
    /// </summary>
    [Changes("EnchantedItemForm.Field.Effects")]
    public void SetEffects(
        int index,
        in MagicEffectEntry value) => EnchantedItemFormAccessors.SetEffects(in _handle, index, in value);

    #endregion

    #region Query Contains

    /// <summary>
    /// Checks whether the entity's Effects list holds the given entry; the argument is passed by
    /// reference with in, so the entry is not copied for the call.
    /// </summary>
    public bool ContainsEffects(
        in MagicEffectEntry value) => EnchantedItemFormAccessors.ContainsEffects(in _handle, in value);

    #endregion

    #region Additive

    /// <summary>
    /// Adds an entry through the accessor, which also handles any growth of the list.
    /// </summary>
    [Changes("EnchantedItemForm.Field.Effects")]
    public void AddEffects(
        in MagicEffectEntry value) => EnchantedItemFormAccessors.AddEffects(in _handle, in value);

    /// <summary>
    /// Inserts at a chosen position instead of adding, so later entries keep their relative order
    /// after the new one.
    /// </summary>
    [Changes("EnchantedItemForm.Field.Effects")]
    public void InsertEffects(
        int index,
        in MagicEffectEntry value) => EnchantedItemFormAccessors.InsertEffects(in _handle, index, in value);

    #endregion

    #region Subtractive

    /// <summary>
    /// Returns a MagicEffectEntry produced by the accessor, so a caller can keep the value that was
    /// at the index.
    /// </summary>
    [Changes("EnchantedItemForm.Field.Effects")]
    public MagicEffectEntry RemoveAtEffects(
        int index) => EnchantedItemFormAccessors.RemoveAtEffects(in _handle, index);

    /// <summary>
    /// Empties the Effects list through the accessor; EffectsCount reads the length from the same
    /// place, so it reflects the change.
    /// </summary>
    [Changes("EnchantedItemForm.Field.Effects")]
    public void ClearEffects() => EnchantedItemFormAccessors.ClearEffects(in _handle);

    #endregion

    #region Count

    /// <summary>
    /// Read through the accessor on every access, so the value always matches the current list
    /// length rather than a value cached in the struct.
    /// </summary>
    public int EffectsCount => EnchantedItemFormAccessors.EffectsCount(in _handle);

    #endregion

    #endregion

    /// <summary>
    /// Registers a handler in CreateHandlerRegistry under this archetype's component set; static
    /// because it concerns the archetype as a whole rather than one entity.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveCreated(
        EntityHandler handler) => CreateHandlerRegistry.Observe(EnchantedItemFormAccessors.Components, handler);

    /// <summary>
    /// Same as ObserveCreated but registers with DeleteHandlerRegistry, using the same component
    /// set as the key.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveDeleted(
        EntityHandler handler) => DeleteHandlerRegistry.Observe(EnchantedItemFormAccessors.Components, handler);

    /// <summary>
    /// Every property from here on follows one pattern: the getter and setter each pass the handle
    /// to a matching EnchantedItemFormAccessors method. Setters compile on this readonly struct
    /// because they change the entity's component storage, not the struct.
    /// </summary>
    public byte ItemFormType
    {
        get => EnchantedItemFormAccessors.GetItemFormType(in _handle);
        set => EnchantedItemFormAccessors.SetItemFormType(in _handle, value);
    }

    /// <summary>
    /// A NativeString256 value rather than a string, which keeps this field the same type as the
    /// matching component field named in Field.Name.
    /// </summary>
    public NativeString256 Name
    {
        get => EnchantedItemFormAccessors.GetName(in _handle);
        set => EnchantedItemFormAccessors.SetName(in _handle, value);
    }

    public ushort MaxCharge
    {
        get => EnchantedItemFormAccessors.GetMaxCharge(in _handle);
        set => EnchantedItemFormAccessors.SetMaxCharge(in _handle, value);
    }

    /// <summary>
    /// Named Value like the Access.Value type; this is why the Field class below has to spell that
    /// type out with its full namespace.
    /// </summary>
    public int Value
    {
        get => EnchantedItemFormAccessors.GetValue(in _handle);
        set => EnchantedItemFormAccessors.SetValue(in _handle, value);
    }

    public float Weight
    {
        get => EnchantedItemFormAccessors.GetWeight(in _handle);
        set => EnchantedItemFormAccessors.SetWeight(in _handle, value);
    }

    public uint ScriptFormId
    {
        get => EnchantedItemFormAccessors.GetScriptFormId(in _handle);
        set => EnchantedItemFormAccessors.SetScriptFormId(in _handle, value);
    }

    /// <summary>
    /// Health is a uint here. The matching Field.Health descriptor uses the same type argument, and
    /// the two must stay in step if either changes.
    /// </summary>
    public uint Health
    {
        get => EnchantedItemFormAccessors.GetHealth(in _handle);
        set => EnchantedItemFormAccessors.SetHealth(in _handle, value);
    }

    public ushort AttackDamage
    {
        get => EnchantedItemFormAccessors.GetAttackDamage(in _handle);
        set => EnchantedItemFormAccessors.SetAttackDamage(in _handle, value);
    }

    public ushort ArmorRating
    {
        get => EnchantedItemFormAccessors.GetArmorRating(in _handle);
        set => EnchantedItemFormAccessors.SetArmorRating(in _handle, value);
    }

    public uint WeaponType
    {
        get => EnchantedItemFormAccessors.GetWeaponType(in _handle);
        set => EnchantedItemFormAccessors.SetWeaponType(in _handle, value);
    }

    public float WeaponSpeed
    {
        get => EnchantedItemFormAccessors.GetWeaponSpeed(in _handle);
        set => EnchantedItemFormAccessors.SetWeaponSpeed(in _handle, value);
    }

    public float WeaponReach
    {
        get => EnchantedItemFormAccessors.GetWeaponReach(in _handle);
        set => EnchantedItemFormAccessors.SetWeaponReach(in _handle, value);
    }

    public uint WeaponFlags
    {
        get => EnchantedItemFormAccessors.GetWeaponFlags(in _handle);
        set => EnchantedItemFormAccessors.SetWeaponFlags(in _handle, value);
    }

    public NativeString256 ModelPath
    {
        get => EnchantedItemFormAccessors.GetModelPath(in _handle);
        set => EnchantedItemFormAccessors.SetModelPath(in _handle, value);
    }

    public float ModelBound
    {
        get => EnchantedItemFormAccessors.GetModelBound(in _handle);
        set => EnchantedItemFormAccessors.SetModelBound(in _handle, value);
    }

    public NativeString256 IconPath
    {
        get => EnchantedItemFormAccessors.GetIconPath(in _handle);
        set => EnchantedItemFormAccessors.SetIconPath(in _handle, value);
    }

    /// <summary>
    /// BipedSlots is a ushort and BipedFlags a byte. The Field descriptors for both use the same
    /// types.
    /// </summary>
    public ushort BipedSlots
    {
        get => EnchantedItemFormAccessors.GetBipedSlots(in _handle);
        set => EnchantedItemFormAccessors.SetBipedSlots(in _handle, value);
    }

    public byte BipedFlags
    {
        get => EnchantedItemFormAccessors.GetBipedFlags(in _handle);
        set => EnchantedItemFormAccessors.SetBipedFlags(in _handle, value);
    }

    public NativeString256 MaleBipedModelPath
    {
        get => EnchantedItemFormAccessors.GetMaleBipedModelPath(in _handle);
        set => EnchantedItemFormAccessors.SetMaleBipedModelPath(in _handle, value);
    }

    public float MaleBipedModelBound
    {
        get => EnchantedItemFormAccessors.GetMaleBipedModelBound(in _handle);
        set => EnchantedItemFormAccessors.SetMaleBipedModelBound(in _handle, value);
    }

    public NativeString256 FemaleBipedModelPath
    {
        get => EnchantedItemFormAccessors.GetFemaleBipedModelPath(in _handle);
        set => EnchantedItemFormAccessors.SetFemaleBipedModelPath(in _handle, value);
    }

    public float FemaleBipedModelBound
    {
        get => EnchantedItemFormAccessors.GetFemaleBipedModelBound(in _handle);
        set => EnchantedItemFormAccessors.SetFemaleBipedModelBound(in _handle, value);
    }

    public NativeString256 MaleGroundModelPath
    {
        get => EnchantedItemFormAccessors.GetMaleGroundModelPath(in _handle);
        set => EnchantedItemFormAccessors.SetMaleGroundModelPath(in _handle, value);
    }

    public float MaleGroundModelBound
    {
        get => EnchantedItemFormAccessors.GetMaleGroundModelBound(in _handle);
        set => EnchantedItemFormAccessors.SetMaleGroundModelBound(in _handle, value);
    }

    public NativeString256 FemaleGroundModelPath
    {
        get => EnchantedItemFormAccessors.GetFemaleGroundModelPath(in _handle);
        set => EnchantedItemFormAccessors.SetFemaleGroundModelPath(in _handle, value);
    }

    public float FemaleGroundModelBound
    {
        get => EnchantedItemFormAccessors.GetFemaleGroundModelBound(in _handle);
        set => EnchantedItemFormAccessors.SetFemaleGroundModelBound(in _handle, value);
    }

    public NativeString256 MaleIconPath
    {
        get => EnchantedItemFormAccessors.GetMaleIconPath(in _handle);
        set => EnchantedItemFormAccessors.SetMaleIconPath(in _handle, value);
    }

    public NativeString256 FemaleIconPath
    {
        get => EnchantedItemFormAccessors.GetFemaleIconPath(in _handle);
        set => EnchantedItemFormAccessors.SetFemaleIconPath(in _handle, value);
    }

    public NativeString256 BlueprintClassPath
    {
        get => EnchantedItemFormAccessors.GetBlueprintClassPath(in _handle);
        set => EnchantedItemFormAccessors.SetBlueprintClassPath(in _handle, value);
    }

    public NativeString256 BodyPartActorClassPath
    {
        get => EnchantedItemFormAccessors.GetBodyPartActorClassPath(in _handle);
        set => EnchantedItemFormAccessors.SetBodyPartActorClassPath(in _handle, value);
    }

    /// <summary>
    /// The property has the same name as its enum type. C# still resolves member access on
    /// EnchantmentType to the type where needed.
    /// </summary>
    public EnchantmentType EnchantmentType
    {
        get => EnchantedItemFormAccessors.GetEnchantmentType(in _handle);
        set => EnchantedItemFormAccessors.SetEnchantmentType(in _handle, value);
    }

    /// <summary>
    /// EnchantmentCharge is an int, while MaxCharge above is a ushort. Each keeps its own type,
    /// both here and in its Field descriptor.
    /// </summary>
    public int EnchantmentCharge
    {
        get => EnchantedItemFormAccessors.GetEnchantmentCharge(in _handle);
        set => EnchantedItemFormAccessors.SetEnchantmentCharge(in _handle, value);
    }

    public int EnchantmentCost
    {
        get => EnchantedItemFormAccessors.GetEnchantmentCost(in _handle);
        set => EnchantedItemFormAccessors.SetEnchantmentCost(in _handle, value);
    }

    public byte EnchantmentFlags
    {
        get => EnchantedItemFormAccessors.GetEnchantmentFlags(in _handle);
        set => EnchantedItemFormAccessors.SetEnchantmentFlags(in _handle, value);
    }

    /// <summary>
    /// Static descriptors built once when the class is first used. Each one binds this archetype to
    /// EnchantedItemFormComponent and one of its fields, so code can refer to a field as a value
    /// instead of through a property.
    /// </summary>
    public static class Field
    {
        /// <summary>
        /// Describes the archetype's shape as a whole, tied to its single component type, rather
        /// than any one field.
        /// </summary>
        public static Shape<EnchantedItemForm> All { get; } = 
            Shape.Of<EnchantedItemForm, EnchantedItemFormComponent>();

        /// <summary>
        /// Every Value.Of call names the archetype, the component and the field's value type. It
        /// also passes the component's key for that field, and the type argument must match the
        /// property's type above, here byte.
        /// </summary>
        public static Value<EnchantedItemForm, byte> ItemFormType { get; } = 
            BraviLor.SDK.Archetypes.Access.Value.Of<EnchantedItemForm, EnchantedItemFormComponent, byte>(EnchantedItemFormComponent.Fields.ItemFormType);

        public static Value<EnchantedItemForm, NativeString256> Name { get; } = 
            BraviLor.SDK.Archetypes.Access.Value.Of<EnchantedItemForm, EnchantedItemFormComponent, NativeString256>(EnchantedItemFormComponent.Fields.Name);

        public static Value<EnchantedItemForm, ushort> MaxCharge { get; } = 
            BraviLor.SDK.Archetypes.Access.Value.Of<EnchantedItemForm, EnchantedItemFormComponent, ushort>(EnchantedItemFormComponent.Fields.MaxCharge);

        /// <summary>
        /// This property is named Value. Inside Field, a bare Value.Of would therefore resolve to
        /// this property, which is why every descriptor calls the fully qualified
        /// BraviLor.SDK.Archetypes.Access.Value.Of.
        /// </summary>
        public static Value<EnchantedItemForm, int> Value { get; } = 
            BraviLor.SDK.Archetypes.Access.Value.Of<EnchantedItemForm, EnchantedItemFormComponent, int>(EnchantedItemFormComponent.Fields.Value);

        public static Value<EnchantedItemForm, float> Weight { get; } = 
            BraviLor.SDK.Archetypes.Access.Value.Of<EnchantedItemForm, EnchantedItemFormComponent, float>(EnchantedItemFormComponent.Fields.Weight);

        public static Value<EnchantedItemForm, uint> ScriptFormId { get; } = 
            BraviLor.SDK.Archetypes.Access.Value.Of<EnchantedItemForm, EnchantedItemFormComponent, uint>(EnchantedItemFormComponent.Fields.ScriptFormId);

        public static Value<EnchantedItemForm, uint> Health { get; } = 
            BraviLor.SDK.Archetypes.Access.Value.Of<EnchantedItemForm, EnchantedItemFormComponent, uint>(EnchantedItemFormComponent.Fields.Health);

        public static Value<EnchantedItemForm, ushort> AttackDamage { get; } = 
            BraviLor.SDK.Archetypes.Access.Value.Of<EnchantedItemForm, EnchantedItemFormComponent, ushort>(EnchantedItemFormComponent.Fields.AttackDamage);

        public static Value<EnchantedItemForm, ushort> ArmorRating { get; } = 
            BraviLor.SDK.Archetypes.Access.Value.Of<EnchantedItemForm, EnchantedItemFormComponent, ushort>(EnchantedItemFormComponent.Fields.ArmorRating);

        public static Value<EnchantedItemForm, uint> WeaponType { get; } = 
            BraviLor.SDK.Archetypes.Access.Value.Of<EnchantedItemForm, EnchantedItemFormComponent, uint>(EnchantedItemFormComponent.Fields.WeaponType);

        public static Value<EnchantedItemForm, float> WeaponSpeed { get; } = 
            BraviLor.SDK.Archetypes.Access.Value.Of<EnchantedItemForm, EnchantedItemFormComponent, float>(EnchantedItemFormComponent.Fields.WeaponSpeed);

        public static Value<EnchantedItemForm, float> WeaponReach { get; } = 
            BraviLor.SDK.Archetypes.Access.Value.Of<EnchantedItemForm, EnchantedItemFormComponent, float>(EnchantedItemFormComponent.Fields.WeaponReach);

        public static Value<EnchantedItemForm, uint> WeaponFlags { get; } = 
            BraviLor.SDK.Archetypes.Access.Value.Of<EnchantedItemForm, EnchantedItemFormComponent, uint>(EnchantedItemFormComponent.Fields.WeaponFlags);

        public static Value<EnchantedItemForm, NativeString256> ModelPath { get; } = 
            BraviLor.SDK.Archetypes.Access.Value.Of<EnchantedItemForm, EnchantedItemFormComponent, NativeString256>(EnchantedItemFormComponent.Fields.ModelPath);

        public static Value<EnchantedItemForm, float> ModelBound { get; } = 
            BraviLor.SDK.Archetypes.Access.Value.Of<EnchantedItemForm, EnchantedItemFormComponent, float>(EnchantedItemFormComponent.Fields.ModelBound);

        public static Value<EnchantedItemForm, NativeString256> IconPath { get; } = 
            BraviLor.SDK.Archetypes.Access.Value.Of<EnchantedItemForm, EnchantedItemFormComponent, NativeString256>(EnchantedItemFormComponent.Fields.IconPath);

        public static Value<EnchantedItemForm, ushort> BipedSlots { get; } = 
            BraviLor.SDK.Archetypes.Access.Value.Of<EnchantedItemForm, EnchantedItemFormComponent, ushort>(EnchantedItemFormComponent.Fields.BipedSlots);

        public static Value<EnchantedItemForm, byte> BipedFlags { get; } = 
            BraviLor.SDK.Archetypes.Access.Value.Of<EnchantedItemForm, EnchantedItemFormComponent, byte>(EnchantedItemFormComponent.Fields.BipedFlags);

        public static Value<EnchantedItemForm, NativeString256> MaleBipedModelPath { get; } = 
            BraviLor.SDK.Archetypes.Access.Value.Of<EnchantedItemForm, EnchantedItemFormComponent, NativeString256>(EnchantedItemFormComponent.Fields.MaleBipedModelPath);

        public static Value<EnchantedItemForm, float> MaleBipedModelBound { get; } = 
            BraviLor.SDK.Archetypes.Access.Value.Of<EnchantedItemForm, EnchantedItemFormComponent, float>(EnchantedItemFormComponent.Fields.MaleBipedModelBound);

        public static Value<EnchantedItemForm, NativeString256> FemaleBipedModelPath { get; } = 
            BraviLor.SDK.Archetypes.Access.Value.Of<EnchantedItemForm, EnchantedItemFormComponent, NativeString256>(EnchantedItemFormComponent.Fields.FemaleBipedModelPath);

        public static Value<EnchantedItemForm, float> FemaleBipedModelBound { get; } = 
            BraviLor.SDK.Archetypes.Access.Value.Of<EnchantedItemForm, EnchantedItemFormComponent, float>(EnchantedItemFormComponent.Fields.FemaleBipedModelBound);

        public static Value<EnchantedItemForm, NativeString256> MaleGroundModelPath { get; } = 
            BraviLor.SDK.Archetypes.Access.Value.Of<EnchantedItemForm, EnchantedItemFormComponent, NativeString256>(EnchantedItemFormComponent.Fields.MaleGroundModelPath);

        public static Value<EnchantedItemForm, float> MaleGroundModelBound { get; } = 
            BraviLor.SDK.Archetypes.Access.Value.Of<EnchantedItemForm, EnchantedItemFormComponent, float>(EnchantedItemFormComponent.Fields.MaleGroundModelBound);

        public static Value<EnchantedItemForm, NativeString256> FemaleGroundModelPath { get; } = 
            BraviLor.SDK.Archetypes.Access.Value.Of<EnchantedItemForm, EnchantedItemFormComponent, NativeString256>(EnchantedItemFormComponent.Fields.FemaleGroundModelPath);

        public static Value<EnchantedItemForm, float> FemaleGroundModelBound { get; } = 
            BraviLor.SDK.Archetypes.Access.Value.Of<EnchantedItemForm, EnchantedItemFormComponent, float>(EnchantedItemFormComponent.Fields.FemaleGroundModelBound);

        public static Value<EnchantedItemForm, NativeString256> MaleIconPath { get; } = 
            BraviLor.SDK.Archetypes.Access.Value.Of<EnchantedItemForm, EnchantedItemFormComponent, NativeString256>(EnchantedItemFormComponent.Fields.MaleIconPath);

        public static Value<EnchantedItemForm, NativeString256> FemaleIconPath { get; } = 
            BraviLor.SDK.Archetypes.Access.Value.Of<EnchantedItemForm, EnchantedItemFormComponent, NativeString256>(EnchantedItemFormComponent.Fields.FemaleIconPath);

        public static Value<EnchantedItemForm, NativeString256> BlueprintClassPath { get; } = 
            BraviLor.SDK.Archetypes.Access.Value.Of<EnchantedItemForm, EnchantedItemFormComponent, NativeString256>(EnchantedItemFormComponent.Fields.BlueprintClassPath);

        public static Value<EnchantedItemForm, NativeString256> BodyPartActorClassPath { get; } = 
            BraviLor.SDK.Archetypes.Access.Value.Of<EnchantedItemForm, EnchantedItemFormComponent, NativeString256>(EnchantedItemFormComponent.Fields.BodyPartActorClassPath);

        /// <summary>
        /// The descriptor uses the EnchantmentType enum as its value type, the same type as the
        /// EnchantmentType property on the struct.
        /// </summary>
        public static Value<EnchantedItemForm, EnchantmentType> EnchantmentType { get; } = 
            BraviLor.SDK.Archetypes.Access.Value.Of<EnchantedItemForm, EnchantedItemFormComponent, EnchantmentType>(EnchantedItemFormComponent.Fields.EnchantmentType);

        public static Value<EnchantedItemForm, int> EnchantmentCharge { get; } = 
            BraviLor.SDK.Archetypes.Access.Value.Of<EnchantedItemForm, EnchantedItemFormComponent, int>(EnchantedItemFormComponent.Fields.EnchantmentCharge);

        public static Value<EnchantedItemForm, int> EnchantmentCost { get; } = 
            BraviLor.SDK.Archetypes.Access.Value.Of<EnchantedItemForm, EnchantedItemFormComponent, int>(EnchantedItemFormComponent.Fields.EnchantmentCost);

        public static Value<EnchantedItemForm, byte> EnchantmentFlags { get; } = 
            BraviLor.SDK.Archetypes.Access.Value.Of<EnchantedItemForm, EnchantedItemFormComponent, byte>(EnchantedItemFormComponent.Fields.EnchantmentFlags);

        /// <summary>
        /// Unlike the value descriptors, this one needs a factory. The lambda takes a handle by in
        /// and wraps it in EnchantedItemFormEffects, so each use of the descriptor can build a
        /// per-entity view of the NativeList&lt;MagicEffectEntry&gt; field.
        /// </summary>
        public static Collection<EnchantedItemForm, EnchantedItemFormEffects> Effects { get; } = 
            Collection.Of<EnchantedItemForm, EnchantedItemFormComponent, NativeList<MagicEffectEntry>, EnchantedItemFormEffects>(EnchantedItemFormComponent.Fields.Effects, new CollectionAccess<EnchantedItemFormEffects>((in EntityHandle h) => new EnchantedItemFormEffects(in h)));
    }
}
