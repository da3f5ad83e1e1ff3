/*
 * Applies serialized tracking data to an enchanted item component, reading its fields from a
 * LiteNetLib NetDataReader in one fixed order. For each field, the data's time from the current
 * ComponentWriteContext is compared with that field's last-change stamp. The stamp is kept in a
 * ChangeComponent that the context's ConflictResolver returns for the entity id. A field is
 * overwritten, and its stamp moved to the data's time, only when the data is not older. Otherwise
 * its bytes are still read and dropped, so the next field starts at the right place. Effect
 * entries are gathered in a reusable list for SetEffects, and ReadEffectsCount bounds their count.
 */
using System.ComponentModel;
using System.IO;
using Friflo.Engine.ECS;
using LiteNetLib.Utils;
using BraviLor.Api.Mapping.Tags;
using BraviLor.Api.Multiplayer;
using BraviLor.Native.Container;
using BraviLor.Native.Logging;
using BraviLor.Native.LowLevel;
using BraviLor.Native.Serialization;
using BraviLor.Relay.Common.Oblivion.ECS.Values;

namespace BraviLor.Relay.Common.Oblivion.ECS.Components;

public partial struct EnchantedItemFormComponent : IOwnershipBased, IMappingContext<Entity>
{
    /// <summary>
    /// Fields are read in the same order on every call, so the layout of the data must match this
    /// sequence exactly; id selects which entity's ChangeComponent holds the per-field stamps.
    /// EditorBrowsable(Never) hides the method from IntelliSense completion lists but does not
    /// restrict who can call it. Nothing is rolled back: if a read throws partway through, fields
    /// already applied keep their new values and updated stamps.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void DeserializeTracking(NetDataReader reader, int id)
    {
        // Example: with the ItemFormType stamp at 120, data observed at 100 is skipped, while data
        // observed at 120 or 150 is applied and moves the stamp to that time.
        uint lastObservedTime = ComponentWriteContext.Current.LastObservedTime;
        // With no ConflictResolver the stamp falls back to 0, which every uint observed time
        // meets, so each field is applied and no stamp is recorded.
        var itemFormTypeLastChanged = ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).ItemFormTypeLastChanged ?? 0;
        // The comparison is greater-or-equal, so data carrying the same time as the last recorded
        // change wins the tie and is applied again.
        if (lastObservedTime >= itemFormTypeLastChanged)
        {
            // ItemFormType takes one byte on the wire.
            byte itemFormType = reader.GetByte();
            ItemFormType = itemFormType;
            // Recording the data's time here is what later makes older data lose for this field.
            if (ComponentWriteContext.Current.ConflictResolver != null)
                ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).ItemFormTypeLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
        else
        {
            // The byte is still consumed on the skip path. Leaving it unread would shift every
            // following read by one byte, so Name would start from the wrong position.
            reader.GetByte();
        }
        // Each field repeats this check against its own stamp, so one call can apply some fields
        // and skip others. For example, data observed at 100, with ItemFormType stamped 90 and
        // Name stamped 120, sets ItemFormType and skips Name.
        uint nameObservedTime = ComponentWriteContext.Current.LastObservedTime;
        var nameLastChanged = ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).NameLastChanged ?? 0;
        if (nameObservedTime >= nameLastChanged)
        {
            NativeString256 name = default;
            // The string's wire size is decided inside NativeString256.Deserialize, so this method
            // never computes it.
            name.Deserialize(reader);
            Name = name;
            if (ComponentWriteContext.Current.ConflictResolver != null)
                ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).NameLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
        else
        {
            // A string can only be skipped by deserializing it into a throwaway value, which
            // advances the reader past exactly the bytes the applying branch would read.
            NativeString256 skippedName = default;
            skippedName.Deserialize(reader);
        }
        uint maxChargeObservedTime = ComponentWriteContext.Current.LastObservedTime;
        var maxChargeLastChanged = ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).MaxChargeLastChanged ?? 0;
        if (maxChargeObservedTime >= maxChargeLastChanged)
        {
            // From MaxCharge through WeaponFlags every field has a fixed width. The run totals
            // 2+4+4+4+4+2+2+4+4+4+4 = 38 bytes, and all of it is read whether fields are applied
            // or skipped.
            ushort maxCharge = reader.GetUShort();
            MaxCharge = maxCharge;
            if (ComponentWriteContext.Current.ConflictResolver != null)
                ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).MaxChargeLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
        else
        {
            // Each skip read must use the same getter as its applying branch, here GetUShort for 2
            // bytes, so both paths advance the reader by the same width.
            reader.GetUShort();
        }
        uint valueObservedTime = ComponentWriteContext.Current.LastObservedTime;
        var valueLastChanged = ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).ValueLastChanged ?? 0;
        if (valueObservedTime >= valueLastChanged)
        {
            // Value is a signed 32-bit int, 4 bytes.
            int value = reader.GetInt();
            Value = value;
            if (ComponentWriteContext.Current.ConflictResolver != null)
                ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).ValueLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
        else
        {
            reader.GetInt();
        }
        uint weightObservedTime = ComponentWriteContext.Current.LastObservedTime;
        var weightLastChanged = ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).WeightLastChanged ?? 0;
        if (weightObservedTime >= weightLastChanged)
        {
            // Weight is read as a 4-byte float and stored as received; no range is checked.
            float weight = reader.GetFloat();
            Weight = weight;
            if (ComponentWriteContext.Current.ConflictResolver != null)
                ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).WeightLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
        else
        {
            reader.GetFloat();
        }
        uint scriptFormIdObservedTime = ComponentWriteContext.Current.LastObservedTime;
        var scriptFormIdLastChanged = ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).ScriptFormIdLastChanged ?? 0;
        if (scriptFormIdObservedTime >= scriptFormIdLastChanged)
        {
            // ScriptFormId is stored as the raw uint; nothing here resolves or validates it.
            uint scriptFormId = reader.GetUInt();
            ScriptFormId = scriptFormId;
            if (ComponentWriteContext.Current.ConflictResolver != null)
                ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).ScriptFormIdLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
        else
        {
            // The skipped ScriptFormId still consumes its 4 bytes, which keeps Health aligned.
            reader.GetUInt();
        }
        uint healthObservedTime = ComponentWriteContext.Current.LastObservedTime;
        var healthLastChanged = ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).HealthLastChanged ?? 0;
        if (healthObservedTime >= healthLastChanged)
        {
            // Health arrives as an unsigned 4-byte value, so it cannot be negative here.
            uint health = reader.GetUInt();
            Health = health;
            if (ComponentWriteContext.Current.ConflictResolver != null)
                ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).HealthLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
        else
        {
            reader.GetUInt();
        }
        uint attackDamageObservedTime = ComponentWriteContext.Current.LastObservedTime;
        var attackDamageLastChanged = ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).AttackDamageLastChanged ?? 0;
        if (attackDamageObservedTime >= attackDamageLastChanged)
        {
            // AttackDamage and the following ArmorRating are both 2-byte ushorts, range 0 to
            // 65535.
            ushort attackDamage = reader.GetUShort();
            AttackDamage = attackDamage;
            if (ComponentWriteContext.Current.ConflictResolver != null)
                ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).AttackDamageLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
        else
        {
            reader.GetUShort();
        }
        uint armorRatingObservedTime = ComponentWriteContext.Current.LastObservedTime;
        var armorRatingLastChanged = ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).ArmorRatingLastChanged ?? 0;
        if (armorRatingObservedTime >= armorRatingLastChanged)
        {
            ushort armorRating = reader.GetUShort();
            ArmorRating = armorRating;
            if (ComponentWriteContext.Current.ConflictResolver != null)
                ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).ArmorRatingLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
        else
        {
            reader.GetUShort();
        }
        uint weaponTypeObservedTime = ComponentWriteContext.Current.LastObservedTime;
        var weaponTypeLastChanged = ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).WeaponTypeLastChanged ?? 0;
        if (weaponTypeObservedTime >= weaponTypeLastChanged)
        {
            // WeaponType is carried as a plain uint rather than an enum, with no check on its
            // value.
            uint weaponType = reader.GetUInt();
            WeaponType = weaponType;
            if (ComponentWriteContext.Current.ConflictResolver != null)
                ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).WeaponTypeLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
        else
        {
            reader.GetUInt();
        }
        uint weaponSpeedObservedTime = ComponentWriteContext.Current.LastObservedTime;
        var weaponSpeedLastChanged = ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).WeaponSpeedLastChanged ?? 0;
        if (weaponSpeedObservedTime >= weaponSpeedLastChanged)
        {
            // WeaponSpeed and WeaponReach are consecutive 4-byte floats. Swapping their order
            // would exchange the two values without any read failing, since both have the same
            // width.
            float weaponSpeed = reader.GetFloat();
            WeaponSpeed = weaponSpeed;
            if (ComponentWriteContext.Current.ConflictResolver != null)
                ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).WeaponSpeedLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
        else
        {
            reader.GetFloat();
        }
        uint weaponReachObservedTime = ComponentWriteContext.Current.LastObservedTime;
        var weaponReachLastChanged = ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).WeaponReachLastChanged ?? 0;
        if (weaponReachObservedTime >= weaponReachLastChanged)
        {
            float weaponReach = reader.GetFloat();
            WeaponReach = weaponReach;
            if (ComponentWriteContext.Current.ConflictResolver != null)
                ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).WeaponReachLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
        else
        {
            reader.GetFloat();
        }
        uint weaponFlagsObservedTime = ComponentWriteContext.Current.LastObservedTime;
        var weaponFlagsLastChanged = ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).WeaponFlagsLastChanged ?? 0;
        if (weaponFlagsObservedTime >= weaponFlagsLastChanged)
        {
            // WeaponFlags closes the 38-byte fixed-width run; ModelPath after it is a
            // NativeString256 again.
            uint weaponFlags = reader.GetUInt();
            WeaponFlags = weaponFlags;
            if (ComponentWriteContext.Current.ConflictResolver != null)
                ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).WeaponFlagsLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
        else
        {
            reader.GetUInt();
        }
        uint modelPathObservedTime = ComponentWriteContext.Current.LastObservedTime;
        var modelPathLastChanged = ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).ModelPathLastChanged ?? 0;
        if (modelPathObservedTime >= modelPathLastChanged)
        {
            // ModelPath, like every path field below, uses the same apply-or-throwaway string
            // pattern as Name.
            NativeString256 modelPath = default;
            modelPath.Deserialize(reader);
            ModelPath = modelPath;
            if (ComponentWriteContext.Current.ConflictResolver != null)
                ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).ModelPathLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
        else
        {
            NativeString256 skippedModelPath = default;
            skippedModelPath.Deserialize(reader);
        }
        uint modelBoundObservedTime = ComponentWriteContext.Current.LastObservedTime;
        var modelBoundLastChanged = ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).ModelBoundLastChanged ?? 0;
        if (modelBoundObservedTime >= modelBoundLastChanged)
        {
            // ModelBound is a 4-byte float stored right after its path.
            float modelBound = reader.GetFloat();
            ModelBound = modelBound;
            if (ComponentWriteContext.Current.ConflictResolver != null)
                ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).ModelBoundLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
        else
        {
            reader.GetFloat();
        }
        // IconPath sits between ModelBound and BipedSlots, and its skip reads a throwaway
        // NativeString256 just as ModelPath does.
        uint iconPathObservedTime = ComponentWriteContext.Current.LastObservedTime;
        var iconPathLastChanged = ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).IconPathLastChanged ?? 0;
        if (iconPathObservedTime >= iconPathLastChanged)
        {
            NativeString256 iconPath = default;
            iconPath.Deserialize(reader);
            IconPath = iconPath;
            if (ComponentWriteContext.Current.ConflictResolver != null)
                ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).IconPathLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
        else
        {
            NativeString256 skippedIconPath = default;
            skippedIconPath.Deserialize(reader);
        }
        uint bipedSlotsObservedTime = ComponentWriteContext.Current.LastObservedTime;
        var bipedSlotsLastChanged = ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).BipedSlotsLastChanged ?? 0;
        if (bipedSlotsObservedTime >= bipedSlotsLastChanged)
        {
            // BipedSlots is a 2-byte ushort and BipedFlags after it is a single byte, so together
            // they take 3 bytes.
            ushort bipedSlots = reader.GetUShort();
            BipedSlots = bipedSlots;
            if (ComponentWriteContext.Current.ConflictResolver != null)
                ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).BipedSlotsLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
        else
        {
            reader.GetUShort();
        }
        uint bipedFlagsObservedTime = ComponentWriteContext.Current.LastObservedTime;
        var bipedFlagsLastChanged = ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).BipedFlagsLastChanged ?? 0;
        if (bipedFlagsObservedTime >= bipedFlagsLastChanged)
        {
            byte bipedFlags = reader.GetByte();
            BipedFlags = bipedFlags;
            if (ComponentWriteContext.Current.ConflictResolver != null)
                ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).BipedFlagsLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
        else
        {
            reader.GetByte();
        }
        // The biped and ground models each come as a male and a female pair. Each is a path string
        // followed by a 4-byte float, in the order male biped, female biped, male ground, female
        // ground.
        uint maleBipedModelPathObservedTime = ComponentWriteContext.Current.LastObservedTime;
        var maleBipedModelPathLastChanged = ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).MaleBipedModelPathLastChanged ?? 0;
        if (maleBipedModelPathObservedTime >= maleBipedModelPathLastChanged)
        {
            NativeString256 maleBipedModelPath = default;
            maleBipedModelPath.Deserialize(reader);
            MaleBipedModelPath = maleBipedModelPath;
            if (ComponentWriteContext.Current.ConflictResolver != null)
                ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).MaleBipedModelPathLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
        else
        {
            NativeString256 skippedMaleBipedModelPath = default;
            skippedMaleBipedModelPath.Deserialize(reader);
        }
        uint maleBipedModelBoundObservedTime = ComponentWriteContext.Current.LastObservedTime;
        var maleBipedModelBoundLastChanged = ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).MaleBipedModelBoundLastChanged ?? 0;
        if (maleBipedModelBoundObservedTime >= maleBipedModelBoundLastChanged)
        {
            float maleBipedModelBound = reader.GetFloat();
            MaleBipedModelBound = maleBipedModelBound;
            if (ComponentWriteContext.Current.ConflictResolver != null)
                ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).MaleBipedModelBoundLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
        else
        {
            reader.GetFloat();
        }
        uint femaleBipedModelPathObservedTime = ComponentWriteContext.Current.LastObservedTime;
        var femaleBipedModelPathLastChanged = ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).FemaleBipedModelPathLastChanged ?? 0;
        if (femaleBipedModelPathObservedTime >= femaleBipedModelPathLastChanged)
        {
            NativeString256 femaleBipedModelPath = default;
            femaleBipedModelPath.Deserialize(reader);
            FemaleBipedModelPath = femaleBipedModelPath;
            if (ComponentWriteContext.Current.ConflictResolver != null)
                ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).FemaleBipedModelPathLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
        else
        {
            NativeString256 skippedFemaleBipedModelPath = default;
            skippedFemaleBipedModelPath.Deserialize(reader);
        }
        uint femaleBipedModelBoundObservedTime = ComponentWriteContext.Current.LastObservedTime;
        var femaleBipedModelBoundLastChanged = ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).FemaleBipedModelBoundLastChanged ?? 0;
        if (femaleBipedModelBoundObservedTime >= femaleBipedModelBoundLastChanged)
        {
            float femaleBipedModelBound = reader.GetFloat();
            FemaleBipedModelBound = femaleBipedModelBound;
            if (ComponentWriteContext.Current.ConflictResolver != null)
                ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).FemaleBipedModelBoundLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
        else
        {
            reader.GetFloat();
        }
        // The path and the float of each pair have separate stamps, so a path can be updated while
        // its bound is kept, or the reverse.
        uint maleGroundModelPathObservedTime = ComponentWriteContext.Current.LastObservedTime;
        var maleGroundModelPathLastChanged = ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).MaleGroundModelPathLastChanged ?? 0;
        if (maleGroundModelPathObservedTime >= maleGroundModelPathLastChanged)
        {
            NativeString256 maleGroundModelPath = default;
            maleGroundModelPath.Deserialize(reader);
            MaleGroundModelPath = maleGroundModelPath;
            if (ComponentWriteContext.Current.ConflictResolver != null)
                ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).MaleGroundModelPathLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
        else
        {
            NativeString256 skippedMaleGroundModelPath = default;
            skippedMaleGroundModelPath.Deserialize(reader);
        }
        uint maleGroundModelBoundObservedTime = ComponentWriteContext.Current.LastObservedTime;
        var maleGroundModelBoundLastChanged = ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).MaleGroundModelBoundLastChanged ?? 0;
        if (maleGroundModelBoundObservedTime >= maleGroundModelBoundLastChanged)
        {
            float maleGroundModelBound = reader.GetFloat();
            MaleGroundModelBound = maleGroundModelBound;
            if (ComponentWriteContext.Current.ConflictResolver != null)
                ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).MaleGroundModelBoundLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
        else
        {
            reader.GetFloat();
        }
        uint femaleGroundModelPathObservedTime = ComponentWriteContext.Current.LastObservedTime;
        var femaleGroundModelPathLastChanged = ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).FemaleGroundModelPathLastChanged ?? 0;
        if (femaleGroundModelPathObservedTime >= femaleGroundModelPathLastChanged)
        {
            NativeString256 femaleGroundModelPath = default;
            femaleGroundModelPath.Deserialize(reader);
            FemaleGroundModelPath = femaleGroundModelPath;
            if (ComponentWriteContext.Current.ConflictResolver != null)
                ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).FemaleGroundModelPathLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
        else
        {
            NativeString256 skippedFemaleGroundModelPath = default;
            skippedFemaleGroundModelPath.Deserialize(reader);
        }
        uint femaleGroundModelBoundObservedTime = ComponentWriteContext.Current.LastObservedTime;
        var femaleGroundModelBoundLastChanged = ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).FemaleGroundModelBoundLastChanged ?? 0;
        if (femaleGroundModelBoundObservedTime >= femaleGroundModelBoundLastChanged)
        {
            float femaleGroundModelBound = reader.GetFloat();
            FemaleGroundModelBound = femaleGroundModelBound;
            if (ComponentWriteContext.Current.ConflictResolver != null)
                ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).FemaleGroundModelBoundLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
        else
        {
            reader.GetFloat();
        }
        // The two icon paths come as bare strings, without a float after them, unlike the model
        // pairs.
        uint maleIconPathObservedTime = ComponentWriteContext.Current.LastObservedTime;
        var maleIconPathLastChanged = ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).MaleIconPathLastChanged ?? 0;
        if (maleIconPathObservedTime >= maleIconPathLastChanged)
        {
            NativeString256 maleIconPath = default;
            maleIconPath.Deserialize(reader);
            MaleIconPath = maleIconPath;
            if (ComponentWriteContext.Current.ConflictResolver != null)
                ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).MaleIconPathLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
        else
        {
            NativeString256 skippedMaleIconPath = default;
            skippedMaleIconPath.Deserialize(reader);
        }
        uint femaleIconPathObservedTime = ComponentWriteContext.Current.LastObservedTime;
        var femaleIconPathLastChanged = ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).FemaleIconPathLastChanged ?? 0;
        if (femaleIconPathObservedTime >= femaleIconPathLastChanged)
        {
            NativeString256 femaleIconPath = default;
            femaleIconPath.Deserialize(reader);
            FemaleIconPath = femaleIconPath;
            if (ComponentWriteContext.Current.ConflictResolver != null)
                ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).FemaleIconPathLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
        else
        {
            NativeString256 skippedFemaleIconPath = default;
            skippedFemaleIconPath.Deserialize(reader);
        }
        uint blueprintClassPathObservedTime = ComponentWriteContext.Current.LastObservedTime;
        var blueprintClassPathLastChanged = ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).BlueprintClassPathLastChanged ?? 0;
        if (blueprintClassPathObservedTime >= blueprintClassPathLastChanged)
        {
            // BlueprintClassPath and BodyPartActorClassPath are the last strings before the
            // enchantment fields.
            NativeString256 blueprintClassPath = default;
            blueprintClassPath.Deserialize(reader);
            BlueprintClassPath = blueprintClassPath;
            if (ComponentWriteContext.Current.ConflictResolver != null)
                ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).BlueprintClassPathLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
        else
        {
            NativeString256 skippedBlueprintClassPath = default;
            skippedBlueprintClassPath.Deserialize(reader);
        }
        uint bodyPartActorClassPathObservedTime = ComponentWriteContext.Current.LastObservedTime;
        var bodyPartActorClassPathLastChanged = ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).BodyPartActorClassPathLastChanged ?? 0;
        if (bodyPartActorClassPathObservedTime >= bodyPartActorClassPathLastChanged)
        {
            NativeString256 bodyPartActorClassPath = default;
            bodyPartActorClassPath.Deserialize(reader);
            BodyPartActorClassPath = bodyPartActorClassPath;
            if (ComponentWriteContext.Current.ConflictResolver != null)
                ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).BodyPartActorClassPathLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
        else
        {
            NativeString256 skippedBodyPartActorClassPath = default;
            skippedBodyPartActorClassPath.Deserialize(reader);
        }
        uint enchantmentTypeObservedTime = ComponentWriteContext.Current.LastObservedTime;
        var enchantmentTypeLastChanged = ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).EnchantmentTypeLastChanged ?? 0;
        if (enchantmentTypeObservedTime >= enchantmentTypeLastChanged)
        {
            // EnchantmentType travels as a 4-byte int and is cast to the enum; the skip path reads
            // the same 4 bytes with GetInt.
            var enchantmentType = (BraviLor.Relay.Common.Oblivion.ECS.Values.EnchantmentType)reader.GetInt();
            EnchantmentType = enchantmentType;
            if (ComponentWriteContext.Current.ConflictResolver != null)
                ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).EnchantmentTypeLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
        else
        {
            reader.GetInt();
        }
        uint enchantmentChargeObservedTime = ComponentWriteContext.Current.LastObservedTime;
        var enchantmentChargeLastChanged = ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).EnchantmentChargeLastChanged ?? 0;
        if (enchantmentChargeObservedTime >= enchantmentChargeLastChanged)
        {
            // EnchantmentCharge and EnchantmentCost are signed ints, so negative values pass
            // through unchanged.
            int enchantmentCharge = reader.GetInt();
            EnchantmentCharge = enchantmentCharge;
            if (ComponentWriteContext.Current.ConflictResolver != null)
                ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).EnchantmentChargeLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
        else
        {
            reader.GetInt();
        }
        uint enchantmentCostObservedTime = ComponentWriteContext.Current.LastObservedTime;
        var enchantmentCostLastChanged = ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).EnchantmentCostLastChanged ?? 0;
        if (enchantmentCostObservedTime >= enchantmentCostLastChanged)
        {
            int enchantmentCost = reader.GetInt();
            EnchantmentCost = enchantmentCost;
            if (ComponentWriteContext.Current.ConflictResolver != null)
                ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).EnchantmentCostLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
        else
        {
            reader.GetInt();
        }
        uint enchantmentFlagsObservedTime = ComponentWriteContext.Current.LastObservedTime;
        var enchantmentFlagsLastChanged = ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).EnchantmentFlagsLastChanged ?? 0;
        if (enchantmentFlagsObservedTime >= enchantmentFlagsLastChanged)
        {
            // EnchantmentFlags is the last fixed-width field, one byte.
            byte enchantmentFlags = reader.GetByte();
            EnchantmentFlags = enchantmentFlags;
            if (ComponentWriteContext.Current.ConflictResolver != null)
                ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).EnchantmentFlagsLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
        else
        {
            reader.GetByte();
        }
        // Effects is the final field; anything left in the reader after the list is not read by
        // this method.
        uint effectsObservedTime = ComponentWriteContext.Current.LastObservedTime;
        var effectsLastChanged = ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).EffectsLastChanged ?? 0;
        if (effectsObservedTime >= effectsLastChanged)
        {
            // TryCreate with a Persistent allocator readies the scratch list held in _threadLocal1
            // before it is filled.
            _threadLocal1.TryCreate(AllocatorKind.Persistent, NativeLogLevel.None);
            // The count is read before Clear. If ReadEffectsCount throws, neither SetEffects nor
            // the effects stamp update is reached, though fields set above keep their new values.
            int count = ReadEffectsCount(reader);
            // Clear drops entries left in the reused list from an earlier call, so only this
            // call's entries reach SetEffects.
            _threadLocal1.Clear();
            // A negative count passes ReadEffectsCount and runs no iterations, so SetEffects
            // receives an empty list; a count of zero does the same.
            for (int i = 0; i < count; i++)
            {
                // Each entry starts from default before MagicEffectEntry.Deserialize fills it from
                // the reader.
                MagicEffectEntry entry = default;
                entry.Deserialize(reader);
                _threadLocal1.Add(entry);
            }
            // The list variable is passed with in, as a read-only reference.
            SetEffects(in _threadLocal1);
            if (ComponentWriteContext.Current.ConflictResolver != null)
                ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).EffectsLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
        else
        {
            // The skip path fills a separate list, _threadLocal2, only to move the reader past the
            // entries. The same count check runs here, so bad data throws on this path as well.
            _threadLocal2.TryCreate(AllocatorKind.Persistent, NativeLogLevel.None);
            int count = ReadEffectsCount(reader);
            _threadLocal2.Clear();
            for (int i = 0; i < count; i++)
            {
                MagicEffectEntry entry = default;
                entry.Deserialize(reader);
                _threadLocal2.Add(entry);
            }
        }
    }

    /// <summary>
    /// Reads the effect count as a 4-byte int and rejects it when it exceeds the bytes still
    /// unread. The bound compares entries with bytes, so it allows at most one entry per remaining
    /// byte: with 6 bytes left, a count of 10 throws InvalidDataException while 6 is accepted. A
    /// negative count is below any byte total and is returned as is.
    /// </summary>
    private static int ReadEffectsCount(NetDataReader reader)
    {
        // AvailableBytes is checked after this read, so the 4 count bytes themselves are already
        // excluded from the remaining total.
        int count = reader.GetInt();
        if (count > reader.AvailableBytes)
            throw new InvalidDataException("Effect count exceeds the remaining data.");
        return count;
    }
}
