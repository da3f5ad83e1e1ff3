/*
 * Sends and applies partial updates of an enchanted item's form data over LiteNetLib. WriteDelta
 * puts a 64-bit dirty mask first, then only the fields whose bits are set, in ascending bit order.
 * ReadDelta reads that mask and consumes fields in the same order, assigning each through its
 * property. No field tags or lengths go on the wire, so both methods must keep the same
 * bit-to-field order and the same wire type per field. The effect list is sent as a count followed
 * by entries; on read it is staged in a per-instance buffer and handed to SetEffects.
 */
using System.ComponentModel;
using BraviLor.Api.Mapping.Tags;
using BraviLor.Native.Container;
using BraviLor.Native.LowLevel;
using BraviLor.Native.Serialization;
using BraviLor.Relay.Common.Oblivion.ECS.Values;
using static BraviLor.Relay.Common.Oblivion.ECS.Values.EnchantmentType;

namespace BraviLor.Relay.Common.Oblivion.ECS.Components;

public partial struct EnchantedItemFormComponent : IOwnershipBased
{
    /// <summary>
    /// Hidden from editor completion, so callers are steered away from using this directly. It
    /// writes only fields flagged in the dirty mask, so a caller sending to a peer that lacks a
    /// full copy needs every bit set.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void WriteDelta(LiteNetLib.Utils.NetDataWriter writer)
    {
        var dirtyMask = _dirtyMask;
        // The mask goes first so the reader knows which fields follow. For example, a mask of 5
        // (bits 1 and 4) makes the payload the item form type byte followed by the max charge.
        writer.Put(dirtyMask);
        if ((_dirtyMask & 1) != 0)
        {
            writer.Put(_itemFormType);
        }

        if ((_dirtyMask & 2) != 0)
        {
            // Strings serialize themselves, and ReadDelta reads them back with the matching
            // Deserialize call.
            _name.Serialize(writer);
        }

        if ((_dirtyMask & 4) != 0)
        {
            writer.Put(_maxCharge);
        }

        if ((_dirtyMask & 8) != 0)
        {
            writer.Put(_value);
        }

        if ((_dirtyMask & 16) != 0)
        {
            writer.Put(_weight);
        }

        if ((_dirtyMask & 32) != 0)
        {
            writer.Put(_scriptFormId);
        }

        if ((_dirtyMask & 64) != 0)
        {
            writer.Put(_health);
        }

        if ((_dirtyMask & 128) != 0)
        {
            writer.Put(_attackDamage);
        }

        if ((_dirtyMask & 256) != 0)
        {
            writer.Put(_armorRating);
        }

        if ((_dirtyMask & 512) != 0)
        {
            writer.Put(_weaponType);
        }

        if ((_dirtyMask & 1024) != 0)
        {
            writer.Put(_weaponSpeed);
        }

        if ((_dirtyMask & 2048) != 0)
        {
            writer.Put(_weaponReach);
        }

        if ((_dirtyMask & 4096) != 0)
        {
            writer.Put(_weaponFlags);
        }

        if ((_dirtyMask & 8192) != 0)
        {
            // Each model or icon path sits at its own bit, interleaved with its bound float. The
            // reader relies on exactly this path-then-bound sequence.
            _modelPath.Serialize(writer);
        }

        if ((_dirtyMask & 16384) != 0)
        {
            writer.Put(_modelBound);
        }

        if ((_dirtyMask & 32768) != 0)
        {
            _iconPath.Serialize(writer);
        }

        if ((_dirtyMask & 65536) != 0)
        {
            writer.Put(_bipedSlots);
        }

        if ((_dirtyMask & 131072) != 0)
        {
            writer.Put(_bipedFlags);
        }

        if ((_dirtyMask & 262144) != 0)
        {
            _maleBipedModelPath.Serialize(writer);
        }

        if ((_dirtyMask & 524288) != 0)
        {
            writer.Put(_maleBipedModelBound);
        }

        if ((_dirtyMask & 1048576) != 0)
        {
            _femaleBipedModelPath.Serialize(writer);
        }

        if ((_dirtyMask & 2097152) != 0)
        {
            writer.Put(_femaleBipedModelBound);
        }

        if ((_dirtyMask & 4194304) != 0)
        {
            _maleGroundModelPath.Serialize(writer);
        }

        if ((_dirtyMask & 8388608) != 0)
        {
            writer.Put(_maleGroundModelBound);
        }

        if ((_dirtyMask & 16777216) != 0)
        {
            _femaleGroundModelPath.Serialize(writer);
        }

        if ((_dirtyMask & 33554432) != 0)
        {
            writer.Put(_femaleGroundModelBound);
        }

        if ((_dirtyMask & 67108864) != 0)
        {
            _maleIconPath.Serialize(writer);
        }

        if ((_dirtyMask & 134217728) != 0)
        {
            _femaleIconPath.Serialize(writer);
        }

        if ((_dirtyMask & 268435456) != 0)
        {
            _blueprintClassPath.Serialize(writer);
        }

        if ((_dirtyMask & 536870912) != 0)
        {
            _bodyPartActorClassPath.Serialize(writer);
        }

        if ((_dirtyMask & 1073741824) != 0)
        {
            // The enum is sent as a plain int. ReadDelta casts it back, so any int arrives as an
            // enum value whether or not it is a named member.
            writer.Put((int)_enchantmentType);
        }

        if ((_dirtyMask & 2147483648) != 0)
        {
            writer.Put(_enchantmentCharge);
        }

        // Bits from 32 upward do not fit in 32 bits. This is why the mask must be 64-bit and why
        // ReadDelta reads it with GetULong.
        if ((_dirtyMask & 4294967296) != 0)
        {
            writer.Put(_enchantmentCost);
        }

        if ((_dirtyMask & 8589934592) != 0)
        {
            writer.Put(_enchantmentFlags);
        }

        if ((_dirtyMask & 17179869184) != 0)
        {
            // If the effect collection was never created, a count of 0 is still written. The
            // reader then receives an empty list instead of the field being skipped, because the
            // bit is set.
            var length2 = _effects.IsCreated ? _effects.Count : 0;
            writer.Put(length2);
            // For zero entries, only the count is written.
            if (length2 > 0)
            {
                foreach (var value in _effects)
                {
                    // Entries are written in enumeration order, and ReadDelta re-adds them in that
                    // order.
                    value.Serialize(writer);
                }
            }
        }
    }

    /// <summary>
    /// Hidden from editor completion. The bytes must come from WriteDelta, because each branch
    /// reads its field with the same type and in the same bit order used there. A mismatch shifts
    /// every later read.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ReadDelta(LiteNetLib.Utils.NetDataReader reader)
    {
        // Read as an unsigned 64-bit value to match the mask WriteDelta puts first. Any bit that
        // is clear leaves the current value of that field untouched.
        var mask = reader.GetULong();
        if ((mask & 1) != 0)
        {
            var value = (byte)0;
            value = reader.GetByte();
            // Values are applied through the properties rather than the backing fields, so
            // whatever those setters do runs for each received field.
            ItemFormType = value;
        }

        if ((mask & 2) != 0)
        {
            var value = new NativeString256();
            // A fresh string is filled from the stream and then assigned whole.
            value.Deserialize(reader);
            Name = value;
        }

        if ((mask & 4) != 0)
        {
            var value = (ushort)0;
            value = reader.GetUShort();
            MaxCharge = value;
        }

        if ((mask & 8) != 0)
        {
            var value = 0;
            value = reader.GetInt();
            Value = value;
        }

        if ((mask & 16) != 0)
        {
            var value = 0.0f;
            value = reader.GetFloat();
            Weight = value;
        }

        if ((mask & 32) != 0)
        {
            var value = 0u;
            value = reader.GetUInt();
            ScriptFormId = value;
        }

        if ((mask & 64) != 0)
        {
            var value = 0u;
            value = reader.GetUInt();
            Health = value;
        }

        if ((mask & 128) != 0)
        {
            var value = (ushort)0;
            value = reader.GetUShort();
            AttackDamage = value;
        }

        if ((mask & 256) != 0)
        {
            var value = (ushort)0;
            value = reader.GetUShort();
            ArmorRating = value;
        }

        if ((mask & 512) != 0)
        {
            var value = 0u;
            value = reader.GetUInt();
            WeaponType = value;
        }

        if ((mask & 1024) != 0)
        {
            var value = 0.0f;
            value = reader.GetFloat();
            WeaponSpeed = value;
        }

        if ((mask & 2048) != 0)
        {
            var value = 0.0f;
            value = reader.GetFloat();
            WeaponReach = value;
        }

        if ((mask & 4096) != 0)
        {
            var value = 0u;
            value = reader.GetUInt();
            WeaponFlags = value;
        }

        if ((mask & 8192) != 0)
        {
            var value = new NativeString256();
            value.Deserialize(reader);
            ModelPath = value;
        }

        if ((mask & 16384) != 0)
        {
            var value = 0.0f;
            value = reader.GetFloat();
            ModelBound = value;
        }

        if ((mask & 32768) != 0)
        {
            var value = new NativeString256();
            value.Deserialize(reader);
            IconPath = value;
        }

        if ((mask & 65536) != 0)
        {
            var value = (ushort)0;
            value = reader.GetUShort();
            BipedSlots = value;
        }

        if ((mask & 131072) != 0)
        {
            var value = (byte)0;
            value = reader.GetByte();
            BipedFlags = value;
        }

        if ((mask & 262144) != 0)
        {
            var value = new NativeString256();
            value.Deserialize(reader);
            MaleBipedModelPath = value;
        }

        if ((mask & 524288) != 0)
        {
            var value = 0.0f;
            value = reader.GetFloat();
            MaleBipedModelBound = value;
        }

        if ((mask & 1048576) != 0)
        {
            var value = new NativeString256();
            value.Deserialize(reader);
            FemaleBipedModelPath = value;
        }

        if ((mask & 2097152) != 0)
        {
            var value = 0.0f;
            value = reader.GetFloat();
            FemaleBipedModelBound = value;
        }

        if ((mask & 4194304) != 0)
        {
            var value = new NativeString256();
            value.Deserialize(reader);
            MaleGroundModelPath = value;
        }

        if ((mask & 8388608) != 0)
        {
            var value = 0.0f;
            value = reader.GetFloat();
            MaleGroundModelBound = value;
        }

        if ((mask & 16777216) != 0)
        {
            var value = new NativeString256();
            value.Deserialize(reader);
            FemaleGroundModelPath = value;
        }

        if ((mask & 33554432) != 0)
        {
            var value = 0.0f;
            value = reader.GetFloat();
            FemaleGroundModelBound = value;
        }

        if ((mask & 67108864) != 0)
        {
            var value = new NativeString256();
            value.Deserialize(reader);
            MaleIconPath = value;
        }

        if ((mask & 134217728) != 0)
        {
            var value = new NativeString256();
            value.Deserialize(reader);
            FemaleIconPath = value;
        }

        if ((mask & 268435456) != 0)
        {
            var value = new NativeString256();
            value.Deserialize(reader);
            BlueprintClassPath = value;
        }

        if ((mask & 536870912) != 0)
        {
            var value = new NativeString256();
            value.Deserialize(reader);
            BodyPartActorClassPath = value;
        }

        if ((mask & 1073741824) != 0)
        {
            var value = Scroll;
            // The int is cast straight to the enum with no range check, so an unknown number is
            // stored as is.
            value = (BraviLor.Relay.Common.Oblivion.ECS.Values.EnchantmentType)reader.GetInt();
            EnchantmentType = value;
        }

        // Bit 31 has this literal as a positive 64-bit constant. It lines up with the same literal
        // used in WriteDelta.
        if ((mask & 2147483648) != 0)
        {
            var value = 0;
            value = reader.GetInt();
            EnchantmentCharge = value;
        }

        if ((mask & 4294967296) != 0)
        {
            var value = 0;
            value = reader.GetInt();
            EnchantmentCost = value;
        }

        if ((mask & 8589934592) != 0)
        {
            var value = (byte)0;
            value = reader.GetByte();
            EnchantmentFlags = value;
        }

        if ((mask & 17179869184) != 0)
        {
            // Makes sure the staging buffer exists before it is cleared and filled below.
            _threadLocal3.TryCreate();
            var length2 = reader.GetInt();
            // The count must be validated because it drives the loop. A negative count, or one
            // larger than the bytes left, throws before anything is read into the buffer. For
            // example, a count of 1000 with 40 bytes remaining is rejected. A count that passes
            // this check can still run past the data if each entry takes more than one byte.
            if (length2 < 0 || length2 > reader.AvailableBytes)
            {
                throw new System.IO.InvalidDataException("Effect count exceeds the remaining packet data.");
            }

            // Cleared after validation, so a rejected packet leaves the buffer's previous contents
            // as they were. A valid packet does not mix with them.
            _threadLocal3.Clear();
            for (var j = 0; j < length2; j++)
            {
                var value = new MagicEffectEntry();
                // Each entry reads itself in the layout that its Serialize call wrote in
                // WriteDelta.
                value.Deserialize(reader);
                _threadLocal3.Add(value);
            }

            // The whole staged list is passed in one call, so a count of 0 hands over an empty
            // buffer.
            SetEffects(_threadLocal3);
        }
    }
}
