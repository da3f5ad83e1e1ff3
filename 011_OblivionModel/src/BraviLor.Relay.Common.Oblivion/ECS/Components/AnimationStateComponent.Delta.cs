/*
 * Encodes and decodes only the changed fields of an animation-state component as a mask-prefixed
 * delta over LiteNetLib buffers. WriteDelta puts the 64-bit dirty mask first and then, for each
 * set bit from lowest to highest, that field's value: one byte per boolean, raw numbers, an
 * interned string, or a count followed by elements for lists. ReadDelta reads the mask back and
 * consumes fields by testing the same bits in the same order, so the two methods must agree on
 * every bit position and encoding or each later field is misread. On the read side, list payloads
 * are rebuilt in per-field scratch lists and handed to Set methods, and ReadElementCount bounds
 * each list count against the bytes still unread.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using LiteNetLib.Utils;
using BraviLor.Api.ECS.Components;
using BraviLor.Api.Mapping.Tags;
using BraviLor.Api.Multiplayer;
using BraviLor.Api.Multiplayer.ECS.Components;
using BraviLor.Api.Multiplayer.Generators;
using BraviLor.Native.Container;
using BraviLor.Relay.Common.Oblivion.ECS.Values;

namespace BraviLor.Relay.Common.Oblivion.ECS.Components;

public partial struct AnimationStateComponent : IOwnershipBased, INetworkedComponent
{
    /// <summary>
    /// Serializes only the fields flagged in _dirtyMask; a field whose bit is clear adds nothing to
    /// the stream. Example: a mask of 65553 (bits 1, 16 and 65536) produces the 8-byte mask and
    /// then one byte each for the combat stance, weapon-drawn and is-moving flags, 11 bytes in all.
    /// The attribute only hides the method from editor completion lists; it stays public and
    /// callable.
    /// </summary>
    [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
    public void WriteDelta(NetDataWriter writer)
    {
        // The mask is always written, and written first, because ReadDelta needs it to know which
        // fields follow. With a mask of zero the delta is just these eight bytes and the reader
        // applies nothing.
        ulong mask = this._dirtyMask;
        writer.Put(mask);
        // Fields go out lowest bit first. ReadDelta tests the same constants in the same sequence,
        // so a new field must take the same bit and the same place in both methods.
        if ((_dirtyMask & 1UL) != 0)
        {
            // NetDataWriter writes a bool as a single byte. This is why the reader fetches a byte
            // and treats any nonzero value as true.
            writer.Put(this._inCombatStance);
        }
        if ((_dirtyMask & 2UL) != 0)
        {
            // ReadDelta reads this field back as one byte, so the width emitted here has to stay
            // one byte for the rest of the stream to line up.
            writer.Put(this._currentAnimAction);
        }
        if ((_dirtyMask & 4UL) != 0)
        {
            // An uncreated native list is sent as a count of zero. The reader still gets a
            // well-formed entry and ends up passing an empty list to the setter rather than
            // skipping the field.
            int count = this._animActionSamples.IsCreated ? this._animActionSamples.Count : 0;
            // The count goes out as a 4-byte int before any element. On the other side,
            // ReadElementCount rejects a count that is negative or larger than the bytes
            // remaining.
            writer.Put(count);
            if (count > 0)
            {
                foreach (global::BraviLor.Relay.Common.Oblivion.ECS.Values.SequencedSample sample in this._animActionSamples)
                {
                    // Each sample writes its own encoding with no separator between samples. The
                    // matching Deserialize in ReadDelta must consume exactly the bytes written
                    // here, or the next sample starts at the wrong offset.
                    sample.Serialize(writer);
                }
            }
        }
        if ((_dirtyMask & 8UL) != 0)
        {
            // ReadDelta reads this field back as a 4-byte int.
            writer.Put(this._comboHitIndex);
        }
        if ((_dirtyMask & 16UL) != 0)
        {
            writer.Put(this._weaponDrawn);
        }
        if ((_dirtyMask & 32UL) != 0)
        {
            writer.Put(this._compWeaponDrawn);
        }
        if ((_dirtyMask & 64UL) != 0)
        {
            // The flags enum is narrowed to 16 bits for the wire, so only its low 16 bits reach
            // the reader, which casts the ushort straight back to CharacterStateFlags.
            writer.Put((ushort)this._characterStateFlags);
        }
        if ((_dirtyMask & 128UL) != 0)
        {
            writer.Put(this._wantsToRun);
        }
        if ((_dirtyMask & 256UL) != 0)
        {
            writer.Put(this._useControllerRotationYaw);
        }
        if ((_dirtyMask & 512UL) != 0)
        {
            writer.Put(this._useRotationSpeedCurve);
        }
        if ((_dirtyMask & 1024UL) != 0)
        {
            // Tag lists use the same count-then-elements layout as the sample lists. For example,
            // two gameplay tags produce a 4-byte count of 2 followed by two interned-string
            // encodings.
            int count = this._gameplayTags.IsCreated ? this._gameplayTags.Count : 0;
            writer.Put(count);
            if (count > 0)
            {
                foreach (NativeString256 tag in this._gameplayTags)
                {
                    {
                        // A foreach iteration variable is read-only and cannot be passed by ref,
                        // so each tag is copied into a local before the codec call.
                        NativeString256 value = tag;
                        global::BraviLor.Api.Multiplayer.Interning.InternedStringCodec.Write(writer, ref value);
                    }
                }
            }
        }
        if ((_dirtyMask & 2048UL) != 0)
        {
            int count = this._animTags.IsCreated ? this._animTags.Count : 0;
            writer.Put(count);
            if (count > 0)
            {
                foreach (NativeString256 tag in this._animTags)
                {
                    {
                        NativeString256 value = tag;
                        global::BraviLor.Api.Multiplayer.Interning.InternedStringCodec.Write(writer, ref value);
                    }
                }
            }
        }
        if ((_dirtyMask & 4096UL) != 0)
        {
            int count = this._lastAnimTags.IsCreated ? this._lastAnimTags.Count : 0;
            writer.Put(count);
            if (count > 0)
            {
                foreach (NativeString256 tag in this._lastAnimTags)
                {
                    {
                        NativeString256 value = tag;
                        global::BraviLor.Api.Multiplayer.Interning.InternedStringCodec.Write(writer, ref value);
                    }
                }
            }
        }
        if ((_dirtyMask & 8192UL) != 0)
        {
            writer.Put(this._orientRotationToMovement);
        }
        if ((_dirtyMask & 16384UL) != 0)
        {
            writer.Put(this._useControllerDesiredRotation);
        }
        if ((_dirtyMask & 32768UL) != 0)
        {
            // Single strings are passed by ref straight from the field, with no count prefix. The
            // codec alone decides their byte layout, and ReadDelta reads them back with the
            // matching InternedStringCodec.Read.
            global::BraviLor.Api.Multiplayer.Interning.InternedStringCodec.Write(writer, ref this._currentGait);
        }
        if ((_dirtyMask & 65536UL) != 0)
        {
            writer.Put(this._isMoving);
        }
        if ((_dirtyMask & 131072UL) != 0)
        {
            writer.Put(this._canUseOrientationWarping);
        }
        if ((_dirtyMask & 262144UL) != 0)
        {
            writer.Put(this._isStartCompleted);
        }
        if ((_dirtyMask & 524288UL) != 0)
        {
            writer.Put(this._canFootLock);
        }
        if ((_dirtyMask & 1048576UL) != 0)
        {
            // The attacking, blocking and equip/unequip tag lists sit on consecutive bits 20 to
            // 22. When all three are dirty they follow one another in the stream, each with its
            // own count.
            int count = this._attackingTags.IsCreated ? this._attackingTags.Count : 0;
            writer.Put(count);
            if (count > 0)
            {
                foreach (NativeString256 tag in this._attackingTags)
                {
                    {
                        NativeString256 value = tag;
                        global::BraviLor.Api.Multiplayer.Interning.InternedStringCodec.Write(writer, ref value);
                    }
                }
            }
        }
        if ((_dirtyMask & 2097152UL) != 0)
        {
            int count = this._blockingTags.IsCreated ? this._blockingTags.Count : 0;
            writer.Put(count);
            if (count > 0)
            {
                foreach (NativeString256 tag in this._blockingTags)
                {
                    {
                        NativeString256 value = tag;
                        global::BraviLor.Api.Multiplayer.Interning.InternedStringCodec.Write(writer, ref value);
                    }
                }
            }
        }
        if ((_dirtyMask & 4194304UL) != 0)
        {
            int count = this._equipUnequipTags.IsCreated ? this._equipUnequipTags.Count : 0;
            writer.Put(count);
            if (count > 0)
            {
                foreach (NativeString256 tag in this._equipUnequipTags)
                {
                    {
                        NativeString256 value = tag;
                        global::BraviLor.Api.Multiplayer.Interning.InternedStringCodec.Write(writer, ref value);
                    }
                }
            }
        }
        if ((_dirtyMask & 8388608UL) != 0)
        {
            writer.Put(this._attackingRequest);
        }
        if ((_dirtyMask & 16777216UL) != 0)
        {
            writer.Put(this._castingRequest);
        }
        if ((_dirtyMask & 33554432UL) != 0)
        {
            // Casting samples sit on bit 25, between the casting and recoiling request flags. When
            // those bits are also set, this count and its elements appear right after the
            // CastingRequest byte.
            int count = this._castingRequestSamples.IsCreated ? this._castingRequestSamples.Count : 0;
            writer.Put(count);
            if (count > 0)
            {
                foreach (global::BraviLor.Relay.Common.Oblivion.ECS.Values.SequencedSample sample in this._castingRequestSamples)
                {
                    sample.Serialize(writer);
                }
            }
        }
        if ((_dirtyMask & 67108864UL) != 0)
        {
            writer.Put(this._recoilingRequest);
        }
        if ((_dirtyMask & 134217728UL) != 0)
        {
            writer.Put(this._dodgingRequest);
        }
        if ((_dirtyMask & 268435456UL) != 0)
        {
            writer.Put(this._animIsStaggered);
        }
        if ((_dirtyMask & 536870912UL) != 0)
        {
            writer.Put(this._canExitBlock);
        }
        if ((_dirtyMask & 1073741824UL) != 0)
        {
            writer.Put(this._canExitAttack);
        }
        if ((_dirtyMask & 2147483648UL) != 0)
        {
            writer.Put(this._isUsingFullBody);
        }
        // From this bit upward the mask values exceed 32 bits. This is why every mask constant is
        // a ulong literal and the mask travels as a full 8-byte value.
        if ((_dirtyMask & 4294967296UL) != 0)
        {
            writer.Put(this._forceExitEquip);
        }
        if ((_dirtyMask & 8589934592UL) != 0)
        {
            // The nine anim-layer class names occupy consecutive bits 33 to 41 and are emitted in
            // that order as interned strings.
            global::BraviLor.Api.Multiplayer.Interning.InternedStringCodec.Write(writer, ref this._spellCastAnimLayerClassName);
        }
        if ((_dirtyMask & 17179869184UL) != 0)
        {
            global::BraviLor.Api.Multiplayer.Interning.InternedStringCodec.Write(writer, ref this._blockAnimLayerClassName);
        }
        if ((_dirtyMask & 34359738368UL) != 0)
        {
            global::BraviLor.Api.Multiplayer.Interning.InternedStringCodec.Write(writer, ref this._recoilAnimLayerClassName);
        }
        if ((_dirtyMask & 68719476736UL) != 0)
        {
            global::BraviLor.Api.Multiplayer.Interning.InternedStringCodec.Write(writer, ref this._staggerAnimLayerClassName);
        }
        if ((_dirtyMask & 137438953472UL) != 0)
        {
            global::BraviLor.Api.Multiplayer.Interning.InternedStringCodec.Write(writer, ref this._dodgeAnimLayerClassName);
        }
        if ((_dirtyMask & 274877906944UL) != 0)
        {
            global::BraviLor.Api.Multiplayer.Interning.InternedStringCodec.Write(writer, ref this._getUpAnimLayerClassName);
        }
        if ((_dirtyMask & 549755813888UL) != 0)
        {
            global::BraviLor.Api.Multiplayer.Interning.InternedStringCodec.Write(writer, ref this._inAirAnimLayerClassName);
        }
        if ((_dirtyMask & 1099511627776UL) != 0)
        {
            global::BraviLor.Api.Multiplayer.Interning.InternedStringCodec.Write(writer, ref this._torchAnimLayerClassName);
        }
        if ((_dirtyMask & 2199023255552UL) != 0)
        {
            global::BraviLor.Api.Multiplayer.Interning.InternedStringCodec.Write(writer, ref this._shieldHandPoseAnimLayerClassName);
        }
        if ((_dirtyMask & 4398046511104UL) != 0)
        {
            writer.Put(this._hasMeleeWeapon);
        }
        if ((_dirtyMask & 8796093022208UL) != 0)
        {
            global::BraviLor.Api.Multiplayer.Interning.InternedStringCodec.Write(writer, ref this._meleeSequenceName);
        }
        if ((_dirtyMask & 17592186044416UL) != 0)
        {
            // ReadDelta reads this field back with GetFloat, so it must stay a 4-byte float on the
            // wire.
            writer.Put(this._meleePlayRate);
        }
        if ((_dirtyMask & 35184372088832UL) != 0)
        {
            // Bits 45 and 48 both carry SequencedSample lists, and each list is length-prefixed on
            // its own. An empty or uncreated montage list therefore costs only its 4-byte count.
            int count = this._meleeMontageSamples.IsCreated ? this._meleeMontageSamples.Count : 0;
            writer.Put(count);
            if (count > 0)
            {
                foreach (global::BraviLor.Relay.Common.Oblivion.ECS.Values.SequencedSample sample in this._meleeMontageSamples)
                {
                    sample.Serialize(writer);
                }
            }
        }
        if ((_dirtyMask & 70368744177664UL) != 0)
        {
            global::BraviLor.Api.Multiplayer.Interning.InternedStringCodec.Write(writer, ref this._montageName);
        }
        if ((_dirtyMask & 140737488355328UL) != 0)
        {
            writer.Put(this._montagePosition);
        }
        if ((_dirtyMask & 281474976710656UL) != 0)
        {
            // Bit 48 is the highest bit either method handles. Mask bits 49 to 63 produce no
            // payload here and are not tested by ReadDelta.
            int count = this._montageSamples.IsCreated ? this._montageSamples.Count : 0;
            writer.Put(count);
            if (count > 0)
            {
                foreach (global::BraviLor.Relay.Common.Oblivion.ECS.Values.SequencedSample sample in this._montageSamples)
                {
                    sample.Serialize(writer);
                }
            }
        }
    }

    /// <summary>
    /// Reads a list length and bounds it by the unread byte count before any element is decoded, a
    /// limit that holds for any element encoding of at least one byte. With 10 bytes left, a count
    /// of 10 passes while 11 throws InvalidDataException, and a negative count also throws, so a
    /// corrupt count cannot drive the read loops far past the payload.
    /// </summary>
    private static int ReadElementCount(NetDataReader reader)
    {
        int count = reader.GetInt();
        if (count < 0 || count > reader.AvailableBytes)
        {
            throw new global::System.IO.InvalidDataException("Element count " + count + " exceeds remaining payload.");
        }
        return count;
    }

    /// <summary>
    /// Applies a delta produced by WriteDelta; the reader must be positioned at the start of the
    /// delta's 8-byte flag mask. Values are assigned through the capitalized members and the Set
    /// methods, not through the underscore fields that WriteDelta reads. If a read throws partway,
    /// fields decoded before that point have already been applied.
    /// </summary>
    [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
    public void ReadDelta(NetDataReader reader)
    {
        ulong flags = reader.GetULong();
        if ((flags & 1UL) != 0)
        {
            // Booleans arrive as one byte, and any nonzero byte counts as true, matching the
            // one-byte bool that NetDataWriter writes.
            byte v = 0;
            v = reader.GetByte();
            this.InCombatStance = v != 0;
        }
        if ((flags & 2UL) != 0)
        {
            byte v = 0;
            v = reader.GetByte();
            this.CurrentAnimAction = v;
        }
        if ((flags & 4UL) != 0)
        {
            // TryCreate runs before every use of this scratch list. The list is kept in a field
            // and reused across ReadDelta calls rather than being built anew for each read.
            this._threadLocal30.TryCreate(BraviLor.Native.LowLevel.AllocatorKind.ThreadLocal, BraviLor.Native.Logging.NativeLogLevel.None);
            // The count is validated before the scratch list is cleared. A bad count therefore
            // throws while both the scratch list and the component's current samples are still
            // unchanged for this field.
            int wireLen = ReadElementCount(reader);
            // Clearing is required because the reused list still holds the items from the previous
            // delta; without it, new samples would be appended after old ones.
            this._threadLocal30.Clear();
            for (int di = 0; di < wireLen; di++)
            {
                global::BraviLor.Relay.Common.Oblivion.ECS.Values.SequencedSample item;
                // Each item starts from default and Deserialize fills it from the stream,
                // consuming the bytes that SequencedSample.Serialize wrote.
                item = default(global::BraviLor.Relay.Common.Oblivion.ECS.Values.SequencedSample);
                item.Deserialize(reader);
                this._threadLocal30.Add(item);
            }
            // The filled list is passed by readonly reference (in). What the component keeps from
            // it is decided by SetAnimActionSamples.
            this.SetAnimActionSamples(in this._threadLocal30);
        }
        if ((flags & 8UL) != 0)
        {
            int v = 0;
            v = reader.GetInt();
            this.ComboHitIndex = v;
        }
        if ((flags & 16UL) != 0)
        {
            byte v = 0;
            v = reader.GetByte();
            this.WeaponDrawn = v != 0;
        }
        if ((flags & 32UL) != 0)
        {
            byte v = 0;
            v = reader.GetByte();
            this.CompWeaponDrawn = v != 0;
        }
        if ((flags & 64UL) != 0)
        {
            // The ushort from the wire is cast back to the enum with no range check, so any flag
            // bits the sender set are kept as they are.
            CharacterStateFlags v = CharacterStateFlags.None;
            v = (CharacterStateFlags)reader.GetUShort();
            this.CharacterStateFlags = v;
        }
        if ((flags & 128UL) != 0)
        {
            byte v = 0;
            v = reader.GetByte();
            this.WantsToRun = v != 0;
        }
        if ((flags & 256UL) != 0)
        {
            byte v = 0;
            v = reader.GetByte();
            this.UseControllerRotationYaw = v != 0;
        }
        if ((flags & 512UL) != 0)
        {
            byte v = 0;
            v = reader.GetByte();
            this.UseRotationSpeedCurve = v != 0;
        }
        if ((flags & 1024UL) != 0)
        {
            // Each list field has its own scratch list: 30 for anim-action samples, 31 to 36 for
            // the six tag lists, and 37 to 39 for the remaining sample lists. Filling one list
            // therefore never disturbs another decoded earlier in the same call.
            this._threadLocal31.TryCreate(BraviLor.Native.LowLevel.AllocatorKind.ThreadLocal, BraviLor.Native.Logging.NativeLogLevel.None);
            int wireLen = ReadElementCount(reader);
            this._threadLocal31.Clear();
            for (int di = 0; di < wireLen; di++)
            {
                NativeString256 item;
                item = default(NativeString256);
                // Each item starts as a default NativeString256, which the interning codec then
                // fills with the next encoded string. The read is the mirror of the Write call in
                // WriteDelta.
                global::BraviLor.Api.Multiplayer.Interning.InternedStringCodec.Read(reader, ref item);
                this._threadLocal31.Add(item);
            }
            this.SetGameplayTags(in this._threadLocal31);
        }
        if ((flags & 2048UL) != 0)
        {
            this._threadLocal32.TryCreate(BraviLor.Native.LowLevel.AllocatorKind.ThreadLocal, BraviLor.Native.Logging.NativeLogLevel.None);
            int wireLen = ReadElementCount(reader);
            this._threadLocal32.Clear();
            for (int di = 0; di < wireLen; di++)
            {
                NativeString256 item;
                item = default(NativeString256);
                global::BraviLor.Api.Multiplayer.Interning.InternedStringCodec.Read(reader, ref item);
                this._threadLocal32.Add(item);
            }
            this.SetAnimTags(in this._threadLocal32);
        }
        if ((flags & 4096UL) != 0)
        {
            this._threadLocal33.TryCreate(BraviLor.Native.LowLevel.AllocatorKind.ThreadLocal, BraviLor.Native.Logging.NativeLogLevel.None);
            int wireLen = ReadElementCount(reader);
            this._threadLocal33.Clear();
            for (int di = 0; di < wireLen; di++)
            {
                NativeString256 item;
                item = default(NativeString256);
                global::BraviLor.Api.Multiplayer.Interning.InternedStringCodec.Read(reader, ref item);
                this._threadLocal33.Add(item);
            }
            this.SetLastAnimTags(in this._threadLocal33);
        }
        if ((flags & 8192UL) != 0)
        {
            byte v = 0;
            v = reader.GetByte();
            this.OrientRotationToMovement = v != 0;
        }
        if ((flags & 16384UL) != 0)
        {
            byte v = 0;
            v = reader.GetByte();
            this.UseControllerDesiredRotation = v != 0;
        }
        if ((flags & 32768UL) != 0)
        {
            // Single strings have no count prefix. This one codec read consumes exactly what
            // InternedStringCodec.Write produced for the field.
            NativeString256 v;
            v = default(NativeString256);
            global::BraviLor.Api.Multiplayer.Interning.InternedStringCodec.Read(reader, ref v);
            this.CurrentGait = v;
        }
        if ((flags & 65536UL) != 0)
        {
            byte v = 0;
            v = reader.GetByte();
            this.IsMoving = v != 0;
        }
        if ((flags & 131072UL) != 0)
        {
            byte v = 0;
            v = reader.GetByte();
            this.CanUseOrientationWarping = v != 0;
        }
        if ((flags & 262144UL) != 0)
        {
            byte v = 0;
            v = reader.GetByte();
            this.IsStartCompleted = v != 0;
        }
        if ((flags & 524288UL) != 0)
        {
            byte v = 0;
            v = reader.GetByte();
            this.CanFootLock = v != 0;
        }
        if ((flags & 1048576UL) != 0)
        {
            this._threadLocal34.TryCreate(BraviLor.Native.LowLevel.AllocatorKind.ThreadLocal, BraviLor.Native.Logging.NativeLogLevel.None);
            int wireLen = ReadElementCount(reader);
            this._threadLocal34.Clear();
            for (int di = 0; di < wireLen; di++)
            {
                NativeString256 item;
                item = default(NativeString256);
                global::BraviLor.Api.Multiplayer.Interning.InternedStringCodec.Read(reader, ref item);
                this._threadLocal34.Add(item);
            }
            this.SetAttackingTags(in this._threadLocal34);
        }
        if ((flags & 2097152UL) != 0)
        {
            this._threadLocal35.TryCreate(BraviLor.Native.LowLevel.AllocatorKind.ThreadLocal, BraviLor.Native.Logging.NativeLogLevel.None);
            int wireLen = ReadElementCount(reader);
            this._threadLocal35.Clear();
            for (int di = 0; di < wireLen; di++)
            {
                NativeString256 item;
                item = default(NativeString256);
                global::BraviLor.Api.Multiplayer.Interning.InternedStringCodec.Read(reader, ref item);
                this._threadLocal35.Add(item);
            }
            this.SetBlockingTags(in this._threadLocal35);
        }
        if ((flags & 4194304UL) != 0)
        {
            this._threadLocal36.TryCreate(BraviLor.Native.LowLevel.AllocatorKind.ThreadLocal, BraviLor.Native.Logging.NativeLogLevel.None);
            int wireLen = ReadElementCount(reader);
            this._threadLocal36.Clear();
            for (int di = 0; di < wireLen; di++)
            {
                NativeString256 item;
                item = default(NativeString256);
                global::BraviLor.Api.Multiplayer.Interning.InternedStringCodec.Read(reader, ref item);
                this._threadLocal36.Add(item);
            }
            this.SetEquipUnequipTags(in this._threadLocal36);
        }
        if ((flags & 8388608UL) != 0)
        {
            byte v = 0;
            v = reader.GetByte();
            this.AttackingRequest = v != 0;
        }
        if ((flags & 16777216UL) != 0)
        {
            byte v = 0;
            v = reader.GetByte();
            this.CastingRequest = v != 0;
        }
        if ((flags & 33554432UL) != 0)
        {
            // Same pattern as the tag lists but with SequencedSample items: validate the count,
            // clear scratch list 37, then deserialize each sample in wire order.
            this._threadLocal37.TryCreate(BraviLor.Native.LowLevel.AllocatorKind.ThreadLocal, BraviLor.Native.Logging.NativeLogLevel.None);
            int wireLen = ReadElementCount(reader);
            this._threadLocal37.Clear();
            for (int di = 0; di < wireLen; di++)
            {
                global::BraviLor.Relay.Common.Oblivion.ECS.Values.SequencedSample item;
                item = default(global::BraviLor.Relay.Common.Oblivion.ECS.Values.SequencedSample);
                item.Deserialize(reader);
                this._threadLocal37.Add(item);
            }
            this.SetCastingRequestSamples(in this._threadLocal37);
        }
        if ((flags & 67108864UL) != 0)
        {
            byte v = 0;
            v = reader.GetByte();
            this.RecoilingRequest = v != 0;
        }
        if ((flags & 134217728UL) != 0)
        {
            byte v = 0;
            v = reader.GetByte();
            this.DodgingRequest = v != 0;
        }
        if ((flags & 268435456UL) != 0)
        {
            byte v = 0;
            v = reader.GetByte();
            this.AnimIsStaggered = v != 0;
        }
        if ((flags & 536870912UL) != 0)
        {
            byte v = 0;
            v = reader.GetByte();
            this.CanExitBlock = v != 0;
        }
        if ((flags & 1073741824UL) != 0)
        {
            byte v = 0;
            v = reader.GetByte();
            this.CanExitAttack = v != 0;
        }
        if ((flags & 2147483648UL) != 0)
        {
            byte v = 0;
            v = reader.GetByte();
            this.IsUsingFullBody = v != 0;
        }
        if ((flags & 4294967296UL) != 0)
        {
            byte v = 0;
            v = reader.GetByte();
            this.ForceExitEquip = v != 0;
        }
        // The nine layer class names are decoded in the same bit order, 33 to 41, that WriteDelta
        // emitted them.
        if ((flags & 8589934592UL) != 0)
        {
            NativeString256 v;
            v = default(NativeString256);
            global::BraviLor.Api.Multiplayer.Interning.InternedStringCodec.Read(reader, ref v);
            this.SpellCastAnimLayerClassName = v;
        }
        if ((flags & 17179869184UL) != 0)
        {
            NativeString256 v;
            v = default(NativeString256);
            global::BraviLor.Api.Multiplayer.Interning.InternedStringCodec.Read(reader, ref v);
            this.BlockAnimLayerClassName = v;
        }
        if ((flags & 34359738368UL) != 0)
        {
            NativeString256 v;
            v = default(NativeString256);
            global::BraviLor.Api.Multiplayer.Interning.InternedStringCodec.Read(reader, ref v);
            this.RecoilAnimLayerClassName = v;
        }
        if ((flags & 68719476736UL) != 0)
        {
            NativeString256 v;
            v = default(NativeString256);
            global::BraviLor.Api.Multiplayer.Interning.InternedStringCodec.Read(reader, ref v);
            this.StaggerAnimLayerClassName = v;
        }
        if ((flags & 137438953472UL) != 0)
        {
            NativeString256 v;
            v = default(NativeString256);
            global::BraviLor.Api.Multiplayer.Interning.InternedStringCodec.Read(reader, ref v);
            this.DodgeAnimLayerClassName = v;
        }
        if ((flags & 274877906944UL) != 0)
        {
            NativeString256 v;
            v = default(NativeString256);
            global::BraviLor.Api.Multiplayer.Interning.InternedStringCodec.Read(reader, ref v);
            this.GetUpAnimLayerClassName = v;
        }
        if ((flags & 549755813888UL) != 0)
        {
            NativeString256 v;
            v = default(NativeString256);
            global::BraviLor.Api.Multiplayer.Interning.InternedStringCodec.Read(reader, ref v);
            this.InAirAnimLayerClassName = v;
        }
        if ((flags & 1099511627776UL) != 0)
        {
            NativeString256 v;
            v = default(NativeString256);
            global::BraviLor.Api.Multiplayer.Interning.InternedStringCodec.Read(reader, ref v);
            this.TorchAnimLayerClassName = v;
        }
        if ((flags & 2199023255552UL) != 0)
        {
            NativeString256 v;
            v = default(NativeString256);
            global::BraviLor.Api.Multiplayer.Interning.InternedStringCodec.Read(reader, ref v);
            this.ShieldHandPoseAnimLayerClassName = v;
        }
        if ((flags & 4398046511104UL) != 0)
        {
            byte v = 0;
            v = reader.GetByte();
            this.HasMeleeWeapon = v != 0;
        }
        if ((flags & 8796093022208UL) != 0)
        {
            NativeString256 v;
            v = default(NativeString256);
            global::BraviLor.Api.Multiplayer.Interning.InternedStringCodec.Read(reader, ref v);
            this.MeleeSequenceName = v;
        }
        if ((flags & 17592186044416UL) != 0)
        {
            // Read as a 4-byte float, matching the writer's Put of the play rate.
            float v = 0f;
            v = reader.GetFloat();
            this.MeleePlayRate = v;
        }
        if ((flags & 35184372088832UL) != 0)
        {
            this._threadLocal38.TryCreate(BraviLor.Native.LowLevel.AllocatorKind.ThreadLocal, BraviLor.Native.Logging.NativeLogLevel.None);
            int wireLen = ReadElementCount(reader);
            this._threadLocal38.Clear();
            for (int di = 0; di < wireLen; di++)
            {
                global::BraviLor.Relay.Common.Oblivion.ECS.Values.SequencedSample item;
                item = default(global::BraviLor.Relay.Common.Oblivion.ECS.Values.SequencedSample);
                item.Deserialize(reader);
                this._threadLocal38.Add(item);
            }
            this.SetMeleeMontageSamples(in this._threadLocal38);
        }
        if ((flags & 70368744177664UL) != 0)
        {
            NativeString256 v;
            v = default(NativeString256);
            global::BraviLor.Api.Multiplayer.Interning.InternedStringCodec.Read(reader, ref v);
            this.MontageName = v;
        }
        if ((flags & 140737488355328UL) != 0)
        {
            float v = 0f;
            v = reader.GetFloat();
            this.MontagePosition = v;
        }
        if ((flags & 281474976710656UL) != 0)
        {
            // Montage samples on bit 48 are the last field. After this block the whole delta has
            // been consumed, so the reader ends exactly where WriteDelta stopped writing when both
            // methods agree on every bit and encoding.
            this._threadLocal39.TryCreate(BraviLor.Native.LowLevel.AllocatorKind.ThreadLocal, BraviLor.Native.Logging.NativeLogLevel.None);
            int wireLen = ReadElementCount(reader);
            this._threadLocal39.Clear();
            for (int di = 0; di < wireLen; di++)
            {
                global::BraviLor.Relay.Common.Oblivion.ECS.Values.SequencedSample item;
                item = default(global::BraviLor.Relay.Common.Oblivion.ECS.Values.SequencedSample);
                item.Deserialize(reader);
                this._threadLocal39.Add(item);
            }
            this.SetMontageSamples(in this._threadLocal39);
        }
    }
}
