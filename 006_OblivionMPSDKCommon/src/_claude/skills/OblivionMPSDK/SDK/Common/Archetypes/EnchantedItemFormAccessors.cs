/*
 * Gives code that holds an entity handle field-by-field get, set and try-get access to the single
 * EnchantedItemFormComponent, plus list operations on its Effects list. Each scalar getter fetches
 * the component from the handle and returns one field. Each scalar setter instead hands the handle
 * a field descriptor from EnchantedItemFormComponent.Fields and the new value, so writes go
 * through the handle rather than through a component copy. List mutators first pass a Mirrors
 * check on the Effects field descriptor and do nothing when it fails; list reads have no such
 * gate. The class keeps no state of its own apart from the Components set built once at type
 * initialization.
 */
using BraviLor.Relay.Common.Oblivion.ECS.Components;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Entities;

namespace OblivionMP.SDK.Common.Archetypes;

/// <summary>
/// The attribute hides this class from editor completion lists. That only affects tooling; the
/// members stay public and callable from any code that names them.
/// </summary>
[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
public static class EnchantedItemFormAccessors
{
    /// <summary>
    /// Reports whether the entity carries the component. The plain Get methods below have no check
    /// of their own, so callers who are not sure of the entity's shape should test here first or
    /// use the TryGet forms.
    /// </summary>
    public static bool Has(in EntityHandle handle)
    {
        return handle.HasComponent<EnchantedItemFormComponent>();
    }

    /// <summary>
    /// The getters all follow one shape: fetch the whole component from the handle, then return one
    /// field. Each call repeats the component lookup, so reading several fields costs one lookup
    /// per field.
    /// </summary>
    public static byte GetItemFormType(in EntityHandle handle)
    {
        return handle.GetComponent<EnchantedItemFormComponent>().ItemFormType;
    }

    /// <summary>
    /// The setters all write through the handle using a field descriptor from
    /// EnchantedItemFormComponent.Fields. None of them reads the component first, so no setter here
    /// compares the value with the old one or clamps its range.
    /// </summary>
    public static void SetItemFormType(in EntityHandle handle, byte value)
    {
        handle.Write(EnchantedItemFormComponent.Fields.ItemFormType, value);
    }

    /// <summary>
    /// The TryGet methods fetch the component once and copy out one field. If TryGetComponent
    /// fails, they return false and put a fixed fallback into the out parameter.
    /// </summary>
    public static bool TryGetItemFormType(in EntityHandle handle, out byte value)
    {
        if (handle.TryGetComponent<EnchantedItemFormComponent>(out var component))
        {
            value = component.ItemFormType;
            return true;
        }
        // Zero is also a valid stored value, so callers must test the returned bool and not the
        // value. For example, an entity without the component yields (false, 0), and an entity
        // whose ItemFormType is stored as 0 yields (true, 0).
        value = 0;
        return false;
    }

    /// <summary>
    /// Returns the fixed-size NativeString256 held in the component. To change the name, call
    /// SetName with a whole new value, which goes through handle.Write and its field descriptor.
    /// </summary>
    public static global::BraviLor.Native.Container.NativeString256 GetName(in EntityHandle handle)
    {
        return handle.GetComponent<EnchantedItemFormComponent>().Name;
    }

    public static void SetName(in EntityHandle handle, global::BraviLor.Native.Container.NativeString256 value)
    {
        handle.Write(EnchantedItemFormComponent.Fields.Name, value);
    }

    public static bool TryGetName(in EntityHandle handle, out global::BraviLor.Native.Container.NativeString256 value)
    {
        if (handle.TryGetComponent<EnchantedItemFormComponent>(out var component))
        {
            value = component.Name;
            return true;
        }
        // The out value is set with default(NativeString256) and not a zero literal, because this
        // struct type has no numeric zero. The same holds for every other string and enum TryGet
        // below.
        value = default;
        return false;
    }

    /// <summary>
    /// MaxCharge is a ushort, so it ranges from 0 to 65535. The setter's ushort parameter means
    /// callers must narrow larger numbers themselves before calling.
    /// </summary>
    public static ushort GetMaxCharge(in EntityHandle handle)
    {
        return handle.GetComponent<EnchantedItemFormComponent>().MaxCharge;
    }

    public static void SetMaxCharge(in EntityHandle handle, ushort value)
    {
        handle.Write(EnchantedItemFormComponent.Fields.MaxCharge, value);
    }

    public static bool TryGetMaxCharge(in EntityHandle handle, out ushort value)
    {
        if (handle.TryGetComponent<EnchantedItemFormComponent>(out var component))
        {
            value = component.MaxCharge;
            return true;
        }
        value = 0;
        return false;
    }

    /// <summary>
    /// Value is a signed int, and nothing here rejects negative numbers on either the get side or
    /// the set side.
    /// </summary>
    public static int GetValue(in EntityHandle handle)
    {
        return handle.GetComponent<EnchantedItemFormComponent>().Value;
    }

    public static void SetValue(in EntityHandle handle, int value)
    {
        handle.Write(EnchantedItemFormComponent.Fields.Value, value);
    }

    /// <summary>
    /// The name pairs the field Value with the TryGet pattern. It reads component.Value and returns
    /// 0 with false when the component is missing.
    /// </summary>
    public static bool TryGetValue(in EntityHandle handle, out int value)
    {
        if (handle.TryGetComponent<EnchantedItemFormComponent>(out var component))
        {
            value = component.Value;
            return true;
        }
        value = 0;
        return false;
    }

    /// <summary>
    /// Weight is a float that is passed through as is. A missing component in TryGetWeight yields 0
    /// with false, and an entity whose Weight is stored as 0 yields 0 with true.
    /// </summary>
    public static float GetWeight(in EntityHandle handle)
    {
        return handle.GetComponent<EnchantedItemFormComponent>().Weight;
    }

    public static void SetWeight(in EntityHandle handle, float value)
    {
        handle.Write(EnchantedItemFormComponent.Fields.Weight, value);
    }

    public static bool TryGetWeight(in EntityHandle handle, out float value)
    {
        if (handle.TryGetComponent<EnchantedItemFormComponent>(out var component))
        {
            value = component.Weight;
            return true;
        }
        value = 0;
        return false;
    }

    /// <summary>
    /// Returns the stored ScriptFormId as a raw uint. This code does not resolve or check that id
    /// against anything.
    /// </summary>
    public static uint GetScriptFormId(in EntityHandle handle)
    {
        return handle.GetComponent<EnchantedItemFormComponent>().ScriptFormId;
    }

    public static void SetScriptFormId(in EntityHandle handle, uint value)
    {
        handle.Write(EnchantedItemFormComponent.Fields.ScriptFormId, value);
    }

    public static bool TryGetScriptFormId(in EntityHandle handle, out uint value)
    {
        if (handle.TryGetComponent<EnchantedItemFormComponent>(out var component))
        {
            value = component.ScriptFormId;
            return true;
        }
        value = 0;
        return false;
    }

    /// <summary>
    /// Health is an unsigned int, so it can never hold a negative number. Nothing here ties it to
    /// any other field of the component.
    /// </summary>
    public static uint GetHealth(in EntityHandle handle)
    {
        return handle.GetComponent<EnchantedItemFormComponent>().Health;
    }

    public static void SetHealth(in EntityHandle handle, uint value)
    {
        handle.Write(EnchantedItemFormComponent.Fields.Health, value);
    }

    public static bool TryGetHealth(in EntityHandle handle, out uint value)
    {
        if (handle.TryGetComponent<EnchantedItemFormComponent>(out var component))
        {
            value = component.Health;
            return true;
        }
        value = 0;
        return false;
    }

    /// <summary>
    /// AttackDamage is a ushort field that is read and written by itself. No other member of this
    /// class reads it or derives a value from it.
    /// </summary>
    public static ushort GetAttackDamage(in EntityHandle handle)
    {
        return handle.GetComponent<EnchantedItemFormComponent>().AttackDamage;
    }

    public static void SetAttackDamage(in EntityHandle handle, ushort value)
    {
        handle.Write(EnchantedItemFormComponent.Fields.AttackDamage, value);
    }

    public static bool TryGetAttackDamage(in EntityHandle handle, out ushort value)
    {
        if (handle.TryGetComponent<EnchantedItemFormComponent>(out var component))
        {
            value = component.AttackDamage;
            return true;
        }
        value = 0;
        return false;
    }

    /// <summary>
    /// ArmorRating is a ushort. It sits in the same component as the weapon fields, so one entity
    /// holds both sets whether or not both are used.
    /// </summary>
    public static ushort GetArmorRating(in EntityHandle handle)
    {
        return handle.GetComponent<EnchantedItemFormComponent>().ArmorRating;
    }

    public static void SetArmorRating(in EntityHandle handle, ushort value)
    {
        handle.Write(EnchantedItemFormComponent.Fields.ArmorRating, value);
    }

    public static bool TryGetArmorRating(in EntityHandle handle, out ushort value)
    {
        if (handle.TryGetComponent<EnchantedItemFormComponent>(out var component))
        {
            value = component.ArmorRating;
            return true;
        }
        value = 0;
        return false;
    }

    /// <summary>
    /// WeaponType is stored as a plain uint with no validation on read or write. SetWeaponType
    /// accepts any uint value the caller passes in.
    /// </summary>
    public static uint GetWeaponType(in EntityHandle handle)
    {
        return handle.GetComponent<EnchantedItemFormComponent>().WeaponType;
    }

    public static void SetWeaponType(in EntityHandle handle, uint value)
    {
        handle.Write(EnchantedItemFormComponent.Fields.WeaponType, value);
    }

    public static bool TryGetWeaponType(in EntityHandle handle, out uint value)
    {
        if (handle.TryGetComponent<EnchantedItemFormComponent>(out var component))
        {
            value = component.WeaponType;
            return true;
        }
        value = 0;
        return false;
    }

    /// <summary>
    /// WeaponSpeed is a float, and this method returns it exactly as the component stores it.
    /// </summary>
    public static float GetWeaponSpeed(in EntityHandle handle)
    {
        return handle.GetComponent<EnchantedItemFormComponent>().WeaponSpeed;
    }

    public static void SetWeaponSpeed(in EntityHandle handle, float value)
    {
        handle.Write(EnchantedItemFormComponent.Fields.WeaponSpeed, value);
    }

    public static bool TryGetWeaponSpeed(in EntityHandle handle, out float value)
    {
        if (handle.TryGetComponent<EnchantedItemFormComponent>(out var component))
        {
            value = component.WeaponSpeed;
            return true;
        }
        value = 0;
        return false;
    }

    /// <summary>
    /// WeaponReach is a float, and the get, set and TryGet forms behave like those for WeaponSpeed.
    /// </summary>
    public static float GetWeaponReach(in EntityHandle handle)
    {
        return handle.GetComponent<EnchantedItemFormComponent>().WeaponReach;
    }

    public static void SetWeaponReach(in EntityHandle handle, float value)
    {
        handle.Write(EnchantedItemFormComponent.Fields.WeaponReach, value);
    }

    public static bool TryGetWeaponReach(in EntityHandle handle, out float value)
    {
        if (handle.TryGetComponent<EnchantedItemFormComponent>(out var component))
        {
            value = component.WeaponReach;
            return true;
        }
        value = 0;
        return false;
    }

    /// <summary>
    /// WeaponFlags is read and written as one whole uint. To change one bit, read the value, modify
    /// it, and write it back. For example, Get returns 0x5, OR-ing in 0x2 gives 0x7, and
    /// SetWeaponFlags then stores 0x7.
    /// </summary>
    public static uint GetWeaponFlags(in EntityHandle handle)
    {
        return handle.GetComponent<EnchantedItemFormComponent>().WeaponFlags;
    }

    public static void SetWeaponFlags(in EntityHandle handle, uint value)
    {
        handle.Write(EnchantedItemFormComponent.Fields.WeaponFlags, value);
    }

    public static bool TryGetWeaponFlags(in EntityHandle handle, out uint value)
    {
        if (handle.TryGetComponent<EnchantedItemFormComponent>(out var component))
        {
            value = component.WeaponFlags;
            return true;
        }
        value = 0;
        return false;
    }

    /// <summary>
    /// ModelPath is stored in its own NativeString256 field. It is separate from the biped and
    /// ground model paths further down, and setting one never changes another.
    /// </summary>
    public static global::BraviLor.Native.Container.NativeString256 GetModelPath(in EntityHandle handle)
    {
        return handle.GetComponent<EnchantedItemFormComponent>().ModelPath;
    }

    public static void SetModelPath(in EntityHandle handle, global::BraviLor.Native.Container.NativeString256 value)
    {
        handle.Write(EnchantedItemFormComponent.Fields.ModelPath, value);
    }

    public static bool TryGetModelPath(in EntityHandle handle, out global::BraviLor.Native.Container.NativeString256 value)
    {
        if (handle.TryGetComponent<EnchantedItemFormComponent>(out var component))
        {
            value = component.ModelPath;
            return true;
        }
        value = default;
        return false;
    }

    /// <summary>
    /// ModelBound is a float stored apart from ModelPath. Changing the path through SetModelPath
    /// leaves this bound untouched.
    /// </summary>
    public static float GetModelBound(in EntityHandle handle)
    {
        return handle.GetComponent<EnchantedItemFormComponent>().ModelBound;
    }

    public static void SetModelBound(in EntityHandle handle, float value)
    {
        handle.Write(EnchantedItemFormComponent.Fields.ModelBound, value);
    }

    public static bool TryGetModelBound(in EntityHandle handle, out float value)
    {
        if (handle.TryGetComponent<EnchantedItemFormComponent>(out var component))
        {
            value = component.ModelBound;
            return true;
        }
        value = 0;
        return false;
    }

    public static global::BraviLor.Native.Container.NativeString256 GetIconPath(in EntityHandle handle)
    {
        return handle.GetComponent<EnchantedItemFormComponent>().IconPath;
    }

    public static void SetIconPath(in EntityHandle handle, global::BraviLor.Native.Container.NativeString256 value)
    {
        handle.Write(EnchantedItemFormComponent.Fields.IconPath, value);
    }

    public static bool TryGetIconPath(in EntityHandle handle, out global::BraviLor.Native.Container.NativeString256 value)
    {
        if (handle.TryGetComponent<EnchantedItemFormComponent>(out var component))
        {
            value = component.IconPath;
            return true;
        }
        value = default;
        return false;
    }

    /// <summary>
    /// BipedSlots is a ushort written as a whole value. To change a single slot, read the value,
    /// modify it and write it back, the same way as for WeaponFlags.
    /// </summary>
    public static ushort GetBipedSlots(in EntityHandle handle)
    {
        return handle.GetComponent<EnchantedItemFormComponent>().BipedSlots;
    }

    public static void SetBipedSlots(in EntityHandle handle, ushort value)
    {
        handle.Write(EnchantedItemFormComponent.Fields.BipedSlots, value);
    }

    public static bool TryGetBipedSlots(in EntityHandle handle, out ushort value)
    {
        if (handle.TryGetComponent<EnchantedItemFormComponent>(out var component))
        {
            value = component.BipedSlots;
            return true;
        }
        value = 0;
        return false;
    }

    /// <summary>
    /// BipedFlags is a byte, ranging from 0 to 255. Its setter takes a byte, so the parameter type
    /// rules out wider values.
    /// </summary>
    public static byte GetBipedFlags(in EntityHandle handle)
    {
        return handle.GetComponent<EnchantedItemFormComponent>().BipedFlags;
    }

    public static void SetBipedFlags(in EntityHandle handle, byte value)
    {
        handle.Write(EnchantedItemFormComponent.Fields.BipedFlags, value);
    }

    public static bool TryGetBipedFlags(in EntityHandle handle, out byte value)
    {
        if (handle.TryGetComponent<EnchantedItemFormComponent>(out var component))
        {
            value = component.BipedFlags;
            return true;
        }
        value = 0;
        return false;
    }

    /// <summary>
    /// The male and female variants are separate fields. Setting MaleBipedModelPath leaves
    /// FemaleBipedModelPath unchanged, so both must be written when both should change.
    /// </summary>
    public static global::BraviLor.Native.Container.NativeString256 GetMaleBipedModelPath(in EntityHandle handle)
    {
        return handle.GetComponent<EnchantedItemFormComponent>().MaleBipedModelPath;
    }

    public static void SetMaleBipedModelPath(in EntityHandle handle, global::BraviLor.Native.Container.NativeString256 value)
    {
        handle.Write(EnchantedItemFormComponent.Fields.MaleBipedModelPath, value);
    }

    public static bool TryGetMaleBipedModelPath(in EntityHandle handle, out global::BraviLor.Native.Container.NativeString256 value)
    {
        if (handle.TryGetComponent<EnchantedItemFormComponent>(out var component))
        {
            value = component.MaleBipedModelPath;
            return true;
        }
        value = default;
        return false;
    }

    /// <summary>
    /// The male bound is stored apart from the male path, so updating one does not update the
    /// other.
    /// </summary>
    public static float GetMaleBipedModelBound(in EntityHandle handle)
    {
        return handle.GetComponent<EnchantedItemFormComponent>().MaleBipedModelBound;
    }

    public static void SetMaleBipedModelBound(in EntityHandle handle, float value)
    {
        handle.Write(EnchantedItemFormComponent.Fields.MaleBipedModelBound, value);
    }

    public static bool TryGetMaleBipedModelBound(in EntityHandle handle, out float value)
    {
        if (handle.TryGetComponent<EnchantedItemFormComponent>(out var component))
        {
            value = component.MaleBipedModelBound;
            return true;
        }
        value = 0;
        return false;
    }

    public static global::BraviLor.Native.Container.NativeString256 GetFemaleBipedModelPath(in EntityHandle handle)
    {
        return handle.GetComponent<EnchantedItemFormComponent>().FemaleBipedModelPath;
    }

    public static void SetFemaleBipedModelPath(in EntityHandle handle, global::BraviLor.Native.Container.NativeString256 value)
    {
        handle.Write(EnchantedItemFormComponent.Fields.FemaleBipedModelPath, value);
    }

    public static bool TryGetFemaleBipedModelPath(in EntityHandle handle, out global::BraviLor.Native.Container.NativeString256 value)
    {
        if (handle.TryGetComponent<EnchantedItemFormComponent>(out var component))
        {
            value = component.FemaleBipedModelPath;
            return true;
        }
        value = default;
        return false;
    }

    public static float GetFemaleBipedModelBound(in EntityHandle handle)
    {
        return handle.GetComponent<EnchantedItemFormComponent>().FemaleBipedModelBound;
    }

    public static void SetFemaleBipedModelBound(in EntityHandle handle, float value)
    {
        handle.Write(EnchantedItemFormComponent.Fields.FemaleBipedModelBound, value);
    }

    public static bool TryGetFemaleBipedModelBound(in EntityHandle handle, out float value)
    {
        if (handle.TryGetComponent<EnchantedItemFormComponent>(out var component))
        {
            value = component.FemaleBipedModelBound;
            return true;
        }
        value = 0;
        return false;
    }

    /// <summary>
    /// The ground model path is stored separately from the biped model paths and also from the
    /// plain ModelPath.
    /// </summary>
    public static global::BraviLor.Native.Container.NativeString256 GetMaleGroundModelPath(in EntityHandle handle)
    {
        return handle.GetComponent<EnchantedItemFormComponent>().MaleGroundModelPath;
    }

    public static void SetMaleGroundModelPath(in EntityHandle handle, global::BraviLor.Native.Container.NativeString256 value)
    {
        handle.Write(EnchantedItemFormComponent.Fields.MaleGroundModelPath, value);
    }

    public static bool TryGetMaleGroundModelPath(in EntityHandle handle, out global::BraviLor.Native.Container.NativeString256 value)
    {
        if (handle.TryGetComponent<EnchantedItemFormComponent>(out var component))
        {
            value = component.MaleGroundModelPath;
            return true;
        }
        value = default;
        return false;
    }

    public static float GetMaleGroundModelBound(in EntityHandle handle)
    {
        return handle.GetComponent<EnchantedItemFormComponent>().MaleGroundModelBound;
    }

    public static void SetMaleGroundModelBound(in EntityHandle handle, float value)
    {
        handle.Write(EnchantedItemFormComponent.Fields.MaleGroundModelBound, value);
    }

    public static bool TryGetMaleGroundModelBound(in EntityHandle handle, out float value)
    {
        if (handle.TryGetComponent<EnchantedItemFormComponent>(out var component))
        {
            value = component.MaleGroundModelBound;
            return true;
        }
        value = 0;
        return false;
    }

    public static global::BraviLor.Native.Container.NativeString256 GetFemaleGroundModelPath(in EntityHandle handle)
    {
        return handle.GetComponent<EnchantedItemFormComponent>().FemaleGroundModelPath;
    }

    public static void SetFemaleGroundModelPath(in EntityHandle handle, global::BraviLor.Native.Container.NativeString256 value)
    {
        handle.Write(EnchantedItemFormComponent.Fields.FemaleGroundModelPath, value);
    }

    public static bool TryGetFemaleGroundModelPath(in EntityHandle handle, out global::BraviLor.Native.Container.NativeString256 value)
    {
        if (handle.TryGetComponent<EnchantedItemFormComponent>(out var component))
        {
            value = component.FemaleGroundModelPath;
            return true;
        }
        value = default;
        return false;
    }

    public static float GetFemaleGroundModelBound(in EntityHandle handle)
    {
        return handle.GetComponent<EnchantedItemFormComponent>().FemaleGroundModelBound;
    }

    public static void SetFemaleGroundModelBound(in EntityHandle handle, float value)
    {
        handle.Write(EnchantedItemFormComponent.Fields.FemaleGroundModelBound, value);
    }

    public static bool TryGetFemaleGroundModelBound(in EntityHandle handle, out float value)
    {
        if (handle.TryGetComponent<EnchantedItemFormComponent>(out var component))
        {
            value = component.FemaleGroundModelBound;
            return true;
        }
        value = 0;
        return false;
    }

    /// <summary>
    /// MaleIconPath and FemaleIconPath are fields of their own, independent of IconPath. This class
    /// never copies one of them into another.
    /// </summary>
    public static global::BraviLor.Native.Container.NativeString256 GetMaleIconPath(in EntityHandle handle)
    {
        return handle.GetComponent<EnchantedItemFormComponent>().MaleIconPath;
    }

    public static void SetMaleIconPath(in EntityHandle handle, global::BraviLor.Native.Container.NativeString256 value)
    {
        handle.Write(EnchantedItemFormComponent.Fields.MaleIconPath, value);
    }

    public static bool TryGetMaleIconPath(in EntityHandle handle, out global::BraviLor.Native.Container.NativeString256 value)
    {
        if (handle.TryGetComponent<EnchantedItemFormComponent>(out var component))
        {
            value = component.MaleIconPath;
            return true;
        }
        value = default;
        return false;
    }

    public static global::BraviLor.Native.Container.NativeString256 GetFemaleIconPath(in EntityHandle handle)
    {
        return handle.GetComponent<EnchantedItemFormComponent>().FemaleIconPath;
    }

    public static void SetFemaleIconPath(in EntityHandle handle, global::BraviLor.Native.Container.NativeString256 value)
    {
        handle.Write(EnchantedItemFormComponent.Fields.FemaleIconPath, value);
    }

    public static bool TryGetFemaleIconPath(in EntityHandle handle, out global::BraviLor.Native.Container.NativeString256 value)
    {
        if (handle.TryGetComponent<EnchantedItemFormComponent>(out var component))
        {
            value = component.FemaleIconPath;
            return true;
        }
        value = default;
        return false;
    }

    /// <summary>
    /// BlueprintClassPath is a NativeString256 that is read and written through the same pattern as
    /// the other path fields.
    /// </summary>
    public static global::BraviLor.Native.Container.NativeString256 GetBlueprintClassPath(in EntityHandle handle)
    {
        return handle.GetComponent<EnchantedItemFormComponent>().BlueprintClassPath;
    }

    public static void SetBlueprintClassPath(in EntityHandle handle, global::BraviLor.Native.Container.NativeString256 value)
    {
        handle.Write(EnchantedItemFormComponent.Fields.BlueprintClassPath, value);
    }

    public static bool TryGetBlueprintClassPath(in EntityHandle handle, out global::BraviLor.Native.Container.NativeString256 value)
    {
        if (handle.TryGetComponent<EnchantedItemFormComponent>(out var component))
        {
            value = component.BlueprintClassPath;
            return true;
        }
        value = default;
        return false;
    }

    /// <summary>
    /// BodyPartActorClassPath is another NativeString256 field. It has no link in this code to
    /// BlueprintClassPath.
    /// </summary>
    public static global::BraviLor.Native.Container.NativeString256 GetBodyPartActorClassPath(in EntityHandle handle)
    {
        return handle.GetComponent<EnchantedItemFormComponent>().BodyPartActorClassPath;
    }

    public static void SetBodyPartActorClassPath(in EntityHandle handle, global::BraviLor.Native.Container.NativeString256 value)
    {
        handle.Write(EnchantedItemFormComponent.Fields.BodyPartActorClassPath, value);
    }

    public static bool TryGetBodyPartActorClassPath(in EntityHandle handle, out global::BraviLor.Native.Container.NativeString256 value)
    {
        if (handle.TryGetComponent<EnchantedItemFormComponent>(out var component))
        {
            value = component.BodyPartActorClassPath;
            return true;
        }
        value = default;
        return false;
    }

    /// <summary>
    /// EnchantmentType is an enum-like value type from the ECS Values namespace. When the component
    /// is missing, TryGet yields the type's default value.
    /// </summary>
    public static global::BraviLor.Relay.Common.Oblivion.ECS.Values.EnchantmentType GetEnchantmentType(in EntityHandle handle)
    {
        return handle.GetComponent<EnchantedItemFormComponent>().EnchantmentType;
    }

    public static void SetEnchantmentType(in EntityHandle handle, global::BraviLor.Relay.Common.Oblivion.ECS.Values.EnchantmentType value)
    {
        handle.Write(EnchantedItemFormComponent.Fields.EnchantmentType, value);
    }

    public static bool TryGetEnchantmentType(in EntityHandle handle, out global::BraviLor.Relay.Common.Oblivion.ECS.Values.EnchantmentType value)
    {
        if (handle.TryGetComponent<EnchantedItemFormComponent>(out var component))
        {
            value = component.EnchantmentType;
            return true;
        }
        value = default;
        return false;
    }

    /// <summary>
    /// EnchantmentCharge is an int, while MaxCharge is a ushort. This class does not clamp one
    /// against the other; for example, it will store a charge of 100000 even though MaxCharge
    /// cannot exceed 65535.
    /// </summary>
    public static int GetEnchantmentCharge(in EntityHandle handle)
    {
        return handle.GetComponent<EnchantedItemFormComponent>().EnchantmentCharge;
    }

    public static void SetEnchantmentCharge(in EntityHandle handle, int value)
    {
        handle.Write(EnchantedItemFormComponent.Fields.EnchantmentCharge, value);
    }

    public static bool TryGetEnchantmentCharge(in EntityHandle handle, out int value)
    {
        if (handle.TryGetComponent<EnchantedItemFormComponent>(out var component))
        {
            value = component.EnchantmentCharge;
            return true;
        }
        value = 0;
        return false;
    }

    /// <summary>
    /// EnchantmentCost is a signed int that the caller gets and sets directly.
    /// </summary>
    public static int GetEnchantmentCost(in EntityHandle handle)
    {
        return handle.GetComponent<EnchantedItemFormComponent>().EnchantmentCost;
    }

    public static void SetEnchantmentCost(in EntityHandle handle, int value)
    {
        handle.Write(EnchantedItemFormComponent.Fields.EnchantmentCost, value);
    }

    public static bool TryGetEnchantmentCost(in EntityHandle handle, out int value)
    {
        if (handle.TryGetComponent<EnchantedItemFormComponent>(out var component))
        {
            value = component.EnchantmentCost;
            return true;
        }
        value = 0;
        return false;
    }

    /// <summary>
    /// EnchantmentFlags is a byte stored as a whole. Setting it replaces all of its bits at once.
    /// </summary>
    public static byte GetEnchantmentFlags(in EntityHandle handle)
    {
        return handle.GetComponent<EnchantedItemFormComponent>().EnchantmentFlags;
    }

    public static void SetEnchantmentFlags(in EntityHandle handle, byte value)
    {
        handle.Write(EnchantedItemFormComponent.Fields.EnchantmentFlags, value);
    }

    public static bool TryGetEnchantmentFlags(in EntityHandle handle, out byte value)
    {
        if (handle.TryGetComponent<EnchantedItemFormComponent>(out var component))
        {
            value = component.EnchantmentFlags;
            return true;
        }
        value = 0;
        return false;
    }

    /// <summary>
    /// Returns a ReadOnly view of the Effects list. `scoped` limits the in-reference to this call,
    /// so the returned view cannot be holding a reference to the caller's handle variable. This
    /// read has no Mirrors gate.
    /// </summary>
    public static global::BraviLor.Native.Container.NativeList<global::BraviLor.Relay.Common.Oblivion.ECS.Values.MagicEffectEntry>.ReadOnly GetEffects(scoped in EntityHandle handle)
    {
        return handle.GetComponent<EnchantedItemFormComponent>().GetEffects();
    }

    /// <summary>
    /// Replaces the whole Effects list, but only when the Mirrors check on the Effects field
    /// descriptor passes. Otherwise it returns without any change and without any signal to the
    /// caller.
    /// </summary>
    public static void SetEffects(scoped in EntityHandle handle, in global::BraviLor.Native.Container.NativeList<global::BraviLor.Relay.Common.Oblivion.ECS.Values.MagicEffectEntry> value)
    {
        // Every list mutator below uses this same gate, typed on the component and on the
        // NativeList element type. Changing the element type means changing it in all of these
        // checks.
        if (!handle.Mirrors<
                EnchantedItemFormComponent,
                global::BraviLor.Native.Container.NativeList<global::BraviLor.Relay.Common.Oblivion.ECS.Values.MagicEffectEntry>
            >(EnchantedItemFormComponent.Fields.Effects)) return;
        // Unlike the scalar setters, list changes go through the component's own method and not
        // through handle.Write.
        handle.GetComponent<EnchantedItemFormComponent>().SetEffects(in value);
    }

    /// <summary>
    /// Returns one entry by index. How an out-of-range index is handled is up to the component's
    /// GetEffects(int).
    /// </summary>
    public static global::BraviLor.Relay.Common.Oblivion.ECS.Values.MagicEffectEntry GetEffects(scoped in EntityHandle handle, int index)
    {
        return handle.GetComponent<EnchantedItemFormComponent>().GetEffects(index);
    }

    /// <summary>
    /// Overwrites a single entry at the given index. It is gated by Mirrors like the whole-list
    /// setter, and a failed check leaves the entry unchanged.
    /// </summary>
    public static void SetEffects(scoped in EntityHandle handle, int index, in global::BraviLor.Relay.Common.Oblivion.ECS.Values.MagicEffectEntry value)
    {
        if (!handle.Mirrors<
                EnchantedItemFormComponent,
                global::BraviLor.Native.Container.NativeList<global::BraviLor.Relay.Common.Oblivion.ECS.Values.MagicEffectEntry>
            >(EnchantedItemFormComponent.Fields.Effects)) return;
        handle.GetComponent<EnchantedItemFormComponent>().SetEffects(index, in value);
    }

    /// <summary>
    /// This membership test is a read and has no Mirrors gate. It runs the component's
    /// ContainsEffects on the given entry.
    /// </summary>
    public static bool ContainsEffects(scoped in EntityHandle handle, in global::BraviLor.Relay.Common.Oblivion.ECS.Values.MagicEffectEntry value)
    {
        return handle.GetComponent<EnchantedItemFormComponent>().ContainsEffects(in value);
    }

    /// <summary>
    /// Appends one entry to the end of the list when Mirrors passes. This code does not check for
    /// duplicates, and ContainsEffects can be called first when duplicates matter.
    /// </summary>
    public static void AddEffects(scoped in EntityHandle handle, in global::BraviLor.Relay.Common.Oblivion.ECS.Values.MagicEffectEntry value)
    {
        if (!handle.Mirrors<
                EnchantedItemFormComponent,
                global::BraviLor.Native.Container.NativeList<global::BraviLor.Relay.Common.Oblivion.ECS.Values.MagicEffectEntry>
            >(EnchantedItemFormComponent.Fields.Effects)) return;
        handle.GetComponent<EnchantedItemFormComponent>().AddEffects(in value);
    }

    /// <summary>
    /// Inserts an entry at the given index when Mirrors passes. Entries from that index onward keep
    /// their relative order after the insert.
    /// </summary>
    public static void InsertEffects(scoped in EntityHandle handle, int index, in global::BraviLor.Relay.Common.Oblivion.ECS.Values.MagicEffectEntry value)
    {
        if (!handle.Mirrors<
                EnchantedItemFormComponent,
                global::BraviLor.Native.Container.NativeList<global::BraviLor.Relay.Common.Oblivion.ECS.Values.MagicEffectEntry>
            >(EnchantedItemFormComponent.Fields.Effects)) return;
        handle.GetComponent<EnchantedItemFormComponent>().InsertEffects(index, in value);
    }

    public static global::BraviLor.Relay.Common.Oblivion.ECS.Values.MagicEffectEntry RemoveAtEffects(scoped in EntityHandle handle, int index)
    {
        // A failed Mirrors check returns default(MagicEffectEntry). Callers therefore cannot tell
        // a skipped removal apart from a real removal of an entry equal to default just by looking
        // at the result.
        if (!handle.Mirrors<
                EnchantedItemFormComponent,
                global::BraviLor.Native.Container.NativeList<global::BraviLor.Relay.Common.Oblivion.ECS.Values.MagicEffectEntry>
            >(EnchantedItemFormComponent.Fields.Effects)) return default;
        return handle.GetComponent<EnchantedItemFormComponent>().RemoveAtEffects(index);
    }

    /// <summary>
    /// Empties the list when Mirrors passes; otherwise it leaves the list as it was and returns
    /// without a signal.
    /// </summary>
    public static void ClearEffects(scoped in EntityHandle handle)
    {
        if (!handle.Mirrors<
                EnchantedItemFormComponent,
                global::BraviLor.Native.Container.NativeList<global::BraviLor.Relay.Common.Oblivion.ECS.Values.MagicEffectEntry>
            >(EnchantedItemFormComponent.Fields.Effects)) return;
        handle.GetComponent<EnchantedItemFormComponent>().ClearEffects();
    }

    /// <summary>
    /// Gives the current length of the list, with no Mirrors gate. For a list of 3 entries, indices
    /// 0 to 2 are what the index getter is given in a loop bounded by this count.
    /// </summary>
    public static int EffectsCount(scoped in EntityHandle handle)
    {
        return handle.GetComponent<EnchantedItemFormComponent>().EffectsCount;
    }

    /// <summary>
    /// Built once when the class is initialized and returned on every read. The set holds exactly
    /// one component type, EnchantedItemFormComponent, passed to ComponentSet.Archetype together
    /// with the flag true.
    /// </summary>
    public static ComponentSet Components { get; } = ComponentSet.Archetype(
        true,
        ComponentSet.Of<EnchantedItemFormComponent>());
}
