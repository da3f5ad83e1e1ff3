/*
 * Applies one delta update of a character's networked animation state, read from a LiteNetLib
 * NetDataReader. An 8-byte presence mask comes first, and each of 49 fields (mask bits 0 to 48) is
 * read only when its bit is set, always in ascending bit order. For each present field, the time
 * in ComponentWriteContext.Current.LastObservedTime is compared with that field's change stamp,
 * which the context's conflict resolver keeps for entity id. When the observed time is not older,
 * the decoded value is stored and the stamp moves to the observed time; otherwise the value is
 * decoded and dropped. Booleans, numbers and flags are assigned directly, strings go through
 * InternedStringCodec, and lists are rebuilt in scratch list members before being passed to Set
 * methods.
 */
using System.ComponentModel;
using System.Numerics;
using LiteNetLib.Utils;
using BraviLor.Api.ECS.Components;
using BraviLor.Api.Mapping.Tags;
using BraviLor.Api.Multiplayer;
using BraviLor.Api.Multiplayer.Generators;
using BraviLor.Api.Multiplayer.Interning;
using BraviLor.Api.Serialization;
using BraviLor.Native.Container;
using BraviLor.Native.Logging;
using BraviLor.Native.LowLevel;
using BraviLor.Relay.Common.Oblivion.ECS.Values;

namespace BraviLor.Relay.Common.Oblivion.ECS.Components;

/// <summary>
/// Networked animation state for character visual synchronization.
/// Gameplay system calculates full body state (montages, gaits, weapon states).
/// Animation system reads state + network updates, performs animation updates.
/// </summary>
public partial struct AnimationStateComponent
{
    #region Serialization and Network

    /// <summary>
    /// Hidden from editor completion by EditorBrowsable. Reads one delta record from reader and
    /// applies it to this component; id is used only to look up the per-field change stamps in the
    /// conflict resolver. The reader must sit at the start of the mask. On return it sits just past
    /// the last present field, because every present field is consumed whether or not it wins the
    /// time comparison. Fields whose bits are clear are neither read nor touched, so they keep
    /// whatever values the component already had.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ReadDeltaTracking(NetDataReader reader, int id)
    {
        // The mask is 8 bytes, and bit n set means field n follows. Example: mask 0x5 sets bits 0
        // and 2, so only the InCombatStance byte and then the AnimActionSamples list are read, in
        // that order. Bits 49 to 63 are never tested, so setting them reads nothing. The stream
        // carries no tags or lengths between fields, so the sender must write present fields in
        // exactly this order and with these encodings, or every later field is decoded from the
        // wrong bytes.
        var mask = reader.GetULong();

        // Bit 0 is InCombatStance, sent as one byte.
        if ((mask & 0x1UL) != 0)
        {
            // The observed time is read once per block from ComponentWriteContext.Current and is
            // the value every comparison in this method is made against.
            var __org_oblivion_Values_InCombatStance__observed = ComponentWriteContext.Current.LastObservedTime;
            // When ConflictResolver is null, the ?? yields a local stamp of 0, so the incoming
            // value is applied whenever the observed time is 0 or more. The null-conditional stamp
            // write at the end of the block then does nothing. When a resolver exists,
            // GetChangeComponent returns this entity's record, and its InCombatStanceLastChanged
            // is the time of the last accepted or local change.
            var __org_oblivion_Values_InCombatStance__localLastChanged = ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).InCombatStanceLastChanged ?? 0;
            // The byte is read before the comparison, so it is consumed even when the value is
            // later discarded. Any nonzero byte counts as true: 1 and 2 both give true, and only 0
            // gives false. Despite its name, this variable holds the decoded value, not a time.
            var __org_oblivion_Values_InCombatStance__remoteLastChanged = reader.GetByte() != 0;
            // Ties go to the incoming data. With observed 150 and a local stamp of 150 the value
            // is applied, but with observed 120 against a local stamp of 150 it is dropped,
            // because the field was changed at a later time than the incoming observation.
            if (__org_oblivion_Values_InCombatStance__observed >= __org_oblivion_Values_InCombatStance__localLastChanged)
            {
                // Written straight through the property; nothing else on the component changes for
                // this bit.
                InCombatStance = __org_oblivion_Values_InCombatStance__remoteLastChanged;
                // Moving the stamp to the observed time makes any later delta for this entity
                // whose observed time is earlier lose for this field. Example: after accepting at
                // 200, a record observed at 180 is dropped.
                ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).InCombatStanceLastChanged = ComponentWriteContext.Current.LastObservedTime;
            }
        }

        // Bit 1 is CurrentAnimAction, one raw byte stored as read, so only values 0 to 255 can
        // arrive on the wire.
        if ((mask & 0x2UL) != 0)
        {
            var __org_oblivion_Values_CurrentAnimAction__observed = ComponentWriteContext.Current.LastObservedTime;
            var __org_oblivion_Values_CurrentAnimAction__localLastChanged = ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).CurrentAnimActionLastChanged ?? 0;
            // As with the booleans, the byte is taken before the check, so no else branch is
            // needed to keep the reader aligned.
            var __org_oblivion_Values_CurrentAnimAction__remoteLastChanged = reader.GetByte();
            if (__org_oblivion_Values_CurrentAnimAction__observed >= __org_oblivion_Values_CurrentAnimAction__localLastChanged)
            {
                // No range or enum check is made on the byte before it is stored.
                CurrentAnimAction = __org_oblivion_Values_CurrentAnimAction__remoteLastChanged;
                ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).CurrentAnimActionLastChanged = ComponentWriteContext.Current.LastObservedTime;
            }
        }

        // Bit 2 is AnimActionSamples, a list encoded as a 4-byte int count followed by that many
        // SequencedSample records, each decoded by its own Deserialize.
        if ((mask & 0x4UL) != 0)
        {
            var __org_oblivion_Values_AnimActionSamples__observed = ComponentWriteContext.Current.LastObservedTime;
            var __org_oblivion_Values_AnimActionSamples__localLastChanged = ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).AnimActionSamplesLastChanged ?? 0;
            // For lists and strings, decoding happens inside both branches rather than before the
            // check. The else branch decodes the same layout only to move the reader past it.
            if (__org_oblivion_Values_AnimActionSamples__observed >= __org_oblivion_Values_AnimActionSamples__localLastChanged)
            {
                // The accepted path builds the list in the _threadLocal40 member. TryCreate is
                // given a persistent allocator and no log level, and Clear runs before filling, so
                // the setter sees only the entries decoded from this message.
                _threadLocal40.TryCreate(AllocatorKind.Persistent, NativeLogLevel.None);
                _threadLocal40.Clear();
                // The count is a signed 4-byte value. A count of 0 or less skips the loop, and the
                // setter is then called with an empty list.
                var __org_oblivion_Values_AnimActionSamples__remoteLastChanged_count = reader.GetInt();
                // Samples are appended in wire order, so list index i is the i-th record the
                // sender wrote. Example: a count of 3 reads three records back to back and
                // produces a three-entry list.
                for (var i = 0; i < __org_oblivion_Values_AnimActionSamples__remoteLastChanged_count; i++)
                {
                    // Each sample starts from default before Deserialize reads into it, so each
                    // record is decoded into a fresh value.
                    SequencedSample __org_oblivion_Values_AnimActionSamples__val = default;
                    __org_oblivion_Values_AnimActionSamples__val.Deserialize(reader);
                    _threadLocal40.Add(__org_oblivion_Values_AnimActionSamples__val);
                }
                // The list is passed by readonly reference. AnimActionSamplesLastChanged is
                // updated only after SetAnimActionSamples returns, so if the setter throws, the
                // stamp is left unchanged.
                SetAnimActionSamples(in _threadLocal40);
                ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).AnimActionSamplesLastChanged = ComponentWriteContext.Current.LastObservedTime;
            }
            else
            {
                // Rejected samples go into a different member, _threadLocal41, and are never
                // passed to the component. Both the stored AnimActionSamples and _threadLocal40
                // are left as they were.
                _threadLocal41.TryCreate(AllocatorKind.Persistent, NativeLogLevel.None);
                _threadLocal41.Clear();
                var __org_oblivion_Values_AnimActionSamples__remoteLastChanged_count = reader.GetInt();
                for (var i = 0; i < __org_oblivion_Values_AnimActionSamples__remoteLastChanged_count; i++)
                {
                    SequencedSample __org_oblivion_Values_AnimActionSamples__val = default;
                    __org_oblivion_Values_AnimActionSamples__val.Deserialize(reader);
                    _threadLocal41.Add(__org_oblivion_Values_AnimActionSamples__val);
                }
            }
        }

        // Bit 3 is ComboHitIndex, a signed 4-byte int read before the check. Negative or very
        // large values are stored as received.
        if ((mask & 0x8UL) != 0)
        {
            var __org_oblivion_Values_ComboHitIndex__observed = ComponentWriteContext.Current.LastObservedTime;
            var __org_oblivion_Values_ComboHitIndex__localLastChanged = ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).ComboHitIndexLastChanged ?? 0;
            var __org_oblivion_Values_ComboHitIndex__remoteLastChanged = reader.GetInt();
            if (__org_oblivion_Values_ComboHitIndex__observed >= __org_oblivion_Values_ComboHitIndex__localLastChanged)
            {
                // The int is assigned unchanged, and no bounds check is made against any combo
                // length.
                ComboHitIndex = __org_oblivion_Values_ComboHitIndex__remoteLastChanged;
                ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).ComboHitIndexLastChanged = ComponentWriteContext.Current.LastObservedTime;
            }
        }

        // Bit 4 is WeaponDrawn, a boolean byte in which any nonzero value means true.
        if ((mask & 0x10UL) != 0)
        {
            var __org_oblivion_Values_WeaponDrawn__observed = ComponentWriteContext.Current.LastObservedTime;
            var __org_oblivion_Values_WeaponDrawn__localLastChanged = ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).WeaponDrawnLastChanged ?? 0;
            var __org_oblivion_Values_WeaponDrawn__remoteLastChanged = reader.GetByte() != 0;
            if (__org_oblivion_Values_WeaponDrawn__observed >= __org_oblivion_Values_WeaponDrawn__localLastChanged)
            {
                WeaponDrawn = __org_oblivion_Values_WeaponDrawn__remoteLastChanged;
                ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).WeaponDrawnLastChanged = ComponentWriteContext.Current.LastObservedTime;
            }
        }

        // Bit 5 is CompWeaponDrawn. It is decoded like WeaponDrawn but has its own
        // CompWeaponDrawnLastChanged stamp, so in one message one of them can be applied while the
        // other is dropped.
        if ((mask & 0x20UL) != 0)
        {
            var __org_oblivion_Values_CompWeaponDrawn__observed = ComponentWriteContext.Current.LastObservedTime;
            var __org_oblivion_Values_CompWeaponDrawn__localLastChanged = ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).CompWeaponDrawnLastChanged ?? 0;
            var __org_oblivion_Values_CompWeaponDrawn__remoteLastChanged = reader.GetByte() != 0;
            if (__org_oblivion_Values_CompWeaponDrawn__observed >= __org_oblivion_Values_CompWeaponDrawn__localLastChanged)
            {
                CompWeaponDrawn = __org_oblivion_Values_CompWeaponDrawn__remoteLastChanged;
                ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).CompWeaponDrawnLastChanged = ComponentWriteContext.Current.LastObservedTime;
            }
        }

        // Bit 6 is CharacterStateFlags, sent as a 2-byte unsigned value and cast to the
        // CharacterStateFlags type.
        if ((mask & 0x40UL) != 0)
        {
            var __org_oblivion_Values_CharacterStateFlags__observed = ComponentWriteContext.Current.LastObservedTime;
            var __org_oblivion_Values_CharacterStateFlags__localLastChanged = ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).CharacterStateFlagsLastChanged ?? 0;
            // The cast does no validation: a raw value of 3 becomes CharacterStateFlags 3 whether
            // or not 3 matches any defined member.
            var __org_oblivion_Values_CharacterStateFlags__remoteLastChanged = (CharacterStateFlags) reader.GetUShort();
            if (__org_oblivion_Values_CharacterStateFlags__observed >= __org_oblivion_Values_CharacterStateFlags__localLastChanged)
            {
                CharacterStateFlags = __org_oblivion_Values_CharacterStateFlags__remoteLastChanged;
                ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).CharacterStateFlagsLastChanged = ComponentWriteContext.Current.LastObservedTime;
            }
        }

        // Bit 7 is WantsToRun, a boolean byte.
        if ((mask & 0x80UL) != 0)
        {
            var __org_oblivion_Values_WantsToRun__observed = ComponentWriteContext.Current.LastObservedTime;
            var __org_oblivion_Values_WantsToRun__localLastChanged = ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).WantsToRunLastChanged ?? 0;
            var __org_oblivion_Values_WantsToRun__remoteLastChanged = reader.GetByte() != 0;
            if (__org_oblivion_Values_WantsToRun__observed >= __org_oblivion_Values_WantsToRun__localLastChanged)
            {
                WantsToRun = __org_oblivion_Values_WantsToRun__remoteLastChanged;
                ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).WantsToRunLastChanged = ComponentWriteContext.Current.LastObservedTime;
            }
        }

        // Bit 8 is UseControllerRotationYaw, a boolean byte resolved against
        // UseControllerRotationYawLastChanged.
        if ((mask & 0x100UL) != 0)
        {
            var __org_oblivion_Values_UseControllerRotationYaw__observed = ComponentWriteContext.Current.LastObservedTime;
            var __org_oblivion_Values_UseControllerRotationYaw__localLastChanged = ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).UseControllerRotationYawLastChanged ?? 0;
            var __org_oblivion_Values_UseControllerRotationYaw__remoteLastChanged = reader.GetByte() != 0;
            if (__org_oblivion_Values_UseControllerRotationYaw__observed >= __org_oblivion_Values_UseControllerRotationYaw__localLastChanged)
            {
                UseControllerRotationYaw = __org_oblivion_Values_UseControllerRotationYaw__remoteLastChanged;
                ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).UseControllerRotationYawLastChanged = ComponentWriteContext.Current.LastObservedTime;
            }
        }

        // Bit 9 is UseRotationSpeedCurve, a boolean byte with its own stamp.
        if ((mask & 0x200UL) != 0)
        {
            var __org_oblivion_Values_UseRotationSpeedCurve__observed = ComponentWriteContext.Current.LastObservedTime;
            var __org_oblivion_Values_UseRotationSpeedCurve__localLastChanged = ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).UseRotationSpeedCurveLastChanged ?? 0;
            var __org_oblivion_Values_UseRotationSpeedCurve__remoteLastChanged = reader.GetByte() != 0;
            if (__org_oblivion_Values_UseRotationSpeedCurve__observed >= __org_oblivion_Values_UseRotationSpeedCurve__localLastChanged)
            {
                UseRotationSpeedCurve = __org_oblivion_Values_UseRotationSpeedCurve__remoteLastChanged;
                ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).UseRotationSpeedCurveLastChanged = ComponentWriteContext.Current.LastObservedTime;
            }
        }

        // Bit 10 is GameplayTags, a tag list: a 4-byte count, then each entry as an interned
        // string decoded into a NativeString256.
        if ((mask & 0x400UL) != 0)
        {
            var __org_oblivion_Values_GameplayTags__observed = ComponentWriteContext.Current.LastObservedTime;
            var __org_oblivion_Values_GameplayTags__localLastChanged = ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).GameplayTagsLastChanged ?? 0;
            // The accepted and rejected branches use separate scratch members (_threadLocal42 and
            // _threadLocal43), so decoding a stale tag list never overwrites the buffer used for
            // accepted tags.
            if (__org_oblivion_Values_GameplayTags__observed >= __org_oblivion_Values_GameplayTags__localLastChanged)
            {
                _threadLocal42.TryCreate(AllocatorKind.Persistent, NativeLogLevel.None);
                _threadLocal42.Clear();
                // The count is a number of entries, not bytes. How many bytes each entry uses is
                // decided by InternedStringCodec.Read.
                var __org_oblivion_Values_GameplayTags__remoteLastChanged_count = reader.GetInt();
                for (var i = 0; i < __org_oblivion_Values_GameplayTags__remoteLastChanged_count; i++)
                {
                    NativeString256 __org_oblivion_Values_GameplayTags__val = default;
                    // Read fills the value through its ref parameter and advances the reader past
                    // that entry.
                    InternedStringCodec.Read(reader, ref __org_oblivion_Values_GameplayTags__val);
                    _threadLocal42.Add(__org_oblivion_Values_GameplayTags__val);
                }
                // GameplayTagsLastChanged moves to the observed time only after SetGameplayTags
                // has received the rebuilt list.
                SetGameplayTags(in _threadLocal42);
                ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).GameplayTagsLastChanged = ComponentWriteContext.Current.LastObservedTime;
            }
            else
            {
                // For stale GameplayTags, the entries are decoded into _threadLocal43 and left
                // there; the component's tags and stamp are unchanged.
                _threadLocal43.TryCreate(AllocatorKind.Persistent, NativeLogLevel.None);
                _threadLocal43.Clear();
                var __org_oblivion_Values_GameplayTags__remoteLastChanged_count = reader.GetInt();
                for (var i = 0; i < __org_oblivion_Values_GameplayTags__remoteLastChanged_count; i++)
                {
                    NativeString256 __org_oblivion_Values_GameplayTags__val = default;
                    InternedStringCodec.Read(reader, ref __org_oblivion_Values_GameplayTags__val);
                    _threadLocal43.Add(__org_oblivion_Values_GameplayTags__val);
                }
            }
        }

        // Bit 11 is AnimTags. It has the same count-then-interned-strings layout as GameplayTags
        // and uses _threadLocal44 when applied and _threadLocal45 when skipped.
        if ((mask & 0x800UL) != 0)
        {
            var __org_oblivion_Values_AnimTags__observed = ComponentWriteContext.Current.LastObservedTime;
            var __org_oblivion_Values_AnimTags__localLastChanged = ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).AnimTagsLastChanged ?? 0;
            // Example: observed 300 and AnimTagsLastChanged 250. A count of 2 with two strings
            // then produces a two-entry list for SetAnimTags, and the stamp becomes 300.
            if (__org_oblivion_Values_AnimTags__observed >= __org_oblivion_Values_AnimTags__localLastChanged)
            {
                _threadLocal44.TryCreate(AllocatorKind.Persistent, NativeLogLevel.None);
                _threadLocal44.Clear();
                var __org_oblivion_Values_AnimTags__remoteLastChanged_count = reader.GetInt();
                for (var i = 0; i < __org_oblivion_Values_AnimTags__remoteLastChanged_count; i++)
                {
                    NativeString256 __org_oblivion_Values_AnimTags__val = default;
                    InternedStringCodec.Read(reader, ref __org_oblivion_Values_AnimTags__val);
                    _threadLocal44.Add(__org_oblivion_Values_AnimTags__val);
                }
                SetAnimTags(in _threadLocal44);
                ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).AnimTagsLastChanged = ComponentWriteContext.Current.LastObservedTime;
            }
            else
            {
                // Even when rejected, the loop must read every string, or the leftover bytes would
                // be read as the next present field.
                _threadLocal45.TryCreate(AllocatorKind.Persistent, NativeLogLevel.None);
                _threadLocal45.Clear();
                var __org_oblivion_Values_AnimTags__remoteLastChanged_count = reader.GetInt();
                for (var i = 0; i < __org_oblivion_Values_AnimTags__remoteLastChanged_count; i++)
                {
                    NativeString256 __org_oblivion_Values_AnimTags__val = default;
                    InternedStringCodec.Read(reader, ref __org_oblivion_Values_AnimTags__val);
                    _threadLocal45.Add(__org_oblivion_Values_AnimTags__val);
                }
            }
        }

        // Bit 12 is LastAnimTags, using _threadLocal46 when applied and _threadLocal47 when
        // skipped. It has its own stamp, so it can be accepted while AnimTags in the same message
        // is rejected.
        if ((mask & 0x1000UL) != 0)
        {
            var __org_oblivion_Values_LastAnimTags__observed = ComponentWriteContext.Current.LastObservedTime;
            var __org_oblivion_Values_LastAnimTags__localLastChanged = ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).LastAnimTagsLastChanged ?? 0;
            if (__org_oblivion_Values_LastAnimTags__observed >= __org_oblivion_Values_LastAnimTags__localLastChanged)
            {
                _threadLocal46.TryCreate(AllocatorKind.Persistent, NativeLogLevel.None);
                _threadLocal46.Clear();
                var __org_oblivion_Values_LastAnimTags__remoteLastChanged_count = reader.GetInt();
                for (var i = 0; i < __org_oblivion_Values_LastAnimTags__remoteLastChanged_count; i++)
                {
                    NativeString256 __org_oblivion_Values_LastAnimTags__val = default;
                    InternedStringCodec.Read(reader, ref __org_oblivion_Values_LastAnimTags__val);
                    _threadLocal46.Add(__org_oblivion_Values_LastAnimTags__val);
                }
                // As with the other lists, the stamp follows the setter call rather than coming
                // before it.
                SetLastAnimTags(in _threadLocal46);
                ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).LastAnimTagsLastChanged = ComponentWriteContext.Current.LastObservedTime;
            }
            else
            {
                // The rejected path for LastAnimTags decodes into _threadLocal47 only to consume
                // the bytes.
                _threadLocal47.TryCreate(AllocatorKind.Persistent, NativeLogLevel.None);
                _threadLocal47.Clear();
                var __org_oblivion_Values_LastAnimTags__remoteLastChanged_count = reader.GetInt();
                for (var i = 0; i < __org_oblivion_Values_LastAnimTags__remoteLastChanged_count; i++)
                {
                    NativeString256 __org_oblivion_Values_LastAnimTags__val = default;
                    InternedStringCodec.Read(reader, ref __org_oblivion_Values_LastAnimTags__val);
                    _threadLocal47.Add(__org_oblivion_Values_LastAnimTags__val);
                }
            }
        }

        // Bit 13 is OrientRotationToMovement, a boolean byte.
        if ((mask & 0x2000UL) != 0)
        {
            var __org_oblivion_Values_OrientRotationToMovement__observed = ComponentWriteContext.Current.LastObservedTime;
            var __org_oblivion_Values_OrientRotationToMovement__localLastChanged = ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).OrientRotationToMovementLastChanged ?? 0;
            var __org_oblivion_Values_OrientRotationToMovement__remoteLastChanged = reader.GetByte() != 0;
            if (__org_oblivion_Values_OrientRotationToMovement__observed >= __org_oblivion_Values_OrientRotationToMovement__localLastChanged)
            {
                OrientRotationToMovement = __org_oblivion_Values_OrientRotationToMovement__remoteLastChanged;
                ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).OrientRotationToMovementLastChanged = ComponentWriteContext.Current.LastObservedTime;
            }
        }

        // Bit 14 is UseControllerDesiredRotation, a boolean byte.
        if ((mask & 0x4000UL) != 0)
        {
            var __org_oblivion_Values_UseControllerDesiredRotation__observed = ComponentWriteContext.Current.LastObservedTime;
            var __org_oblivion_Values_UseControllerDesiredRotation__localLastChanged = ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).UseControllerDesiredRotationLastChanged ?? 0;
            var __org_oblivion_Values_UseControllerDesiredRotation__remoteLastChanged = reader.GetByte() != 0;
            if (__org_oblivion_Values_UseControllerDesiredRotation__observed >= __org_oblivion_Values_UseControllerDesiredRotation__localLastChanged)
            {
                UseControllerDesiredRotation = __org_oblivion_Values_UseControllerDesiredRotation__remoteLastChanged;
                ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).UseControllerDesiredRotationLastChanged = ComponentWriteContext.Current.LastObservedTime;
            }
        }

        // Bit 15 is CurrentGait, a single interned string with no count before it.
        if ((mask & 0x8000UL) != 0)
        {
            var __org_oblivion_Values_CurrentGait__observed = ComponentWriteContext.Current.LastObservedTime;
            var __org_oblivion_Values_CurrentGait__localLastChanged = ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).CurrentGaitLastChanged ?? 0;
            if (__org_oblivion_Values_CurrentGait__observed >= __org_oblivion_Values_CurrentGait__localLastChanged)
            {
                // The gait is decoded into a local that starts as default and is then assigned to
                // CurrentGait. The read happens only after the time check, which is why the else
                // branch repeats it.
                NativeString256 __org_oblivion_Values_CurrentGait__remoteLastChanged = default;
                InternedStringCodec.Read(reader, ref __org_oblivion_Values_CurrentGait__remoteLastChanged);
                CurrentGait = __org_oblivion_Values_CurrentGait__remoteLastChanged;
                ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).CurrentGaitLastChanged = ComponentWriteContext.Current.LastObservedTime;
            }
            else
            {
                // For a stale gait, the string is decoded only to advance the reader; CurrentGait
                // and CurrentGaitLastChanged stay as they were.
                NativeString256 __org_oblivion_Values_CurrentGait__remoteLastChanged = default;
                InternedStringCodec.Read(reader, ref __org_oblivion_Values_CurrentGait__remoteLastChanged);
            }
        }

        // Bit 16 is IsMoving, a boolean byte.
        if ((mask & 0x10000UL) != 0)
        {
            var __org_oblivion_Values_IsMoving__observed = ComponentWriteContext.Current.LastObservedTime;
            var __org_oblivion_Values_IsMoving__localLastChanged = ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).IsMovingLastChanged ?? 0;
            var __org_oblivion_Values_IsMoving__remoteLastChanged = reader.GetByte() != 0;
            if (__org_oblivion_Values_IsMoving__observed >= __org_oblivion_Values_IsMoving__localLastChanged)
            {
                IsMoving = __org_oblivion_Values_IsMoving__remoteLastChanged;
                ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).IsMovingLastChanged = ComponentWriteContext.Current.LastObservedTime;
            }
        }

        // Bit 17 is CanUseOrientationWarping, a boolean byte.
        if ((mask & 0x20000UL) != 0)
        {
            var __org_oblivion_Values_CanUseOrientationWarping__observed = ComponentWriteContext.Current.LastObservedTime;
            var __org_oblivion_Values_CanUseOrientationWarping__localLastChanged = ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).CanUseOrientationWarpingLastChanged ?? 0;
            var __org_oblivion_Values_CanUseOrientationWarping__remoteLastChanged = reader.GetByte() != 0;
            if (__org_oblivion_Values_CanUseOrientationWarping__observed >= __org_oblivion_Values_CanUseOrientationWarping__localLastChanged)
            {
                CanUseOrientationWarping = __org_oblivion_Values_CanUseOrientationWarping__remoteLastChanged;
                ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).CanUseOrientationWarpingLastChanged = ComponentWriteContext.Current.LastObservedTime;
            }
        }

        // Bit 18 is IsStartCompleted, a boolean byte.
        if ((mask & 0x40000UL) != 0)
        {
            var __org_oblivion_Values_IsStartCompleted__observed = ComponentWriteContext.Current.LastObservedTime;
            var __org_oblivion_Values_IsStartCompleted__localLastChanged = ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).IsStartCompletedLastChanged ?? 0;
            var __org_oblivion_Values_IsStartCompleted__remoteLastChanged = reader.GetByte() != 0;
            if (__org_oblivion_Values_IsStartCompleted__observed >= __org_oblivion_Values_IsStartCompleted__localLastChanged)
            {
                IsStartCompleted = __org_oblivion_Values_IsStartCompleted__remoteLastChanged;
                ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).IsStartCompletedLastChanged = ComponentWriteContext.Current.LastObservedTime;
            }
        }

        // Bit 19 is CanFootLock, a boolean byte. It is the last scalar before the three tag lists
        // at bits 20 to 22.
        if ((mask & 0x80000UL) != 0)
        {
            var __org_oblivion_Values_CanFootLock__observed = ComponentWriteContext.Current.LastObservedTime;
            var __org_oblivion_Values_CanFootLock__localLastChanged = ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).CanFootLockLastChanged ?? 0;
            var __org_oblivion_Values_CanFootLock__remoteLastChanged = reader.GetByte() != 0;
            if (__org_oblivion_Values_CanFootLock__observed >= __org_oblivion_Values_CanFootLock__localLastChanged)
            {
                CanFootLock = __org_oblivion_Values_CanFootLock__remoteLastChanged;
                ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).CanFootLockLastChanged = ComponentWriteContext.Current.LastObservedTime;
            }
        }

        // Bit 20 is AttackingTags, an interned-string list built in _threadLocal48 when accepted
        // and read into _threadLocal49 when rejected.
        if ((mask & 0x100000UL) != 0)
        {
            var __org_oblivion_Values_AttackingTags__observed = ComponentWriteContext.Current.LastObservedTime;
            var __org_oblivion_Values_AttackingTags__localLastChanged = ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).AttackingTagsLastChanged ?? 0;
            if (__org_oblivion_Values_AttackingTags__observed >= __org_oblivion_Values_AttackingTags__localLastChanged)
            {
                _threadLocal48.TryCreate(AllocatorKind.Persistent, NativeLogLevel.None);
                _threadLocal48.Clear();
                var __org_oblivion_Values_AttackingTags__remoteLastChanged_count = reader.GetInt();
                for (var i = 0; i < __org_oblivion_Values_AttackingTags__remoteLastChanged_count; i++)
                {
                    NativeString256 __org_oblivion_Values_AttackingTags__val = default;
                    InternedStringCodec.Read(reader, ref __org_oblivion_Values_AttackingTags__val);
                    _threadLocal48.Add(__org_oblivion_Values_AttackingTags__val);
                }
                // If SetAttackingTags throws, the next line does not run, so
                // AttackingTagsLastChanged keeps its old value.
                SetAttackingTags(in _threadLocal48);
                ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).AttackingTagsLastChanged = ComponentWriteContext.Current.LastObservedTime;
            }
            else
            {
                // A rejected AttackingTags list still consumes its count and every string.
                _threadLocal49.TryCreate(AllocatorKind.Persistent, NativeLogLevel.None);
                _threadLocal49.Clear();
                var __org_oblivion_Values_AttackingTags__remoteLastChanged_count = reader.GetInt();
                for (var i = 0; i < __org_oblivion_Values_AttackingTags__remoteLastChanged_count; i++)
                {
                    NativeString256 __org_oblivion_Values_AttackingTags__val = default;
                    InternedStringCodec.Read(reader, ref __org_oblivion_Values_AttackingTags__val);
                    _threadLocal49.Add(__org_oblivion_Values_AttackingTags__val);
                }
            }
        }

        // Bit 21 is BlockingTags, using _threadLocal50 when applied and _threadLocal51 when
        // skipped.
        if ((mask & 0x200000UL) != 0)
        {
            var __org_oblivion_Values_BlockingTags__observed = ComponentWriteContext.Current.LastObservedTime;
            var __org_oblivion_Values_BlockingTags__localLastChanged = ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).BlockingTagsLastChanged ?? 0;
            if (__org_oblivion_Values_BlockingTags__observed >= __org_oblivion_Values_BlockingTags__localLastChanged)
            {
                _threadLocal50.TryCreate(AllocatorKind.Persistent, NativeLogLevel.None);
                _threadLocal50.Clear();
                var __org_oblivion_Values_BlockingTags__remoteLastChanged_count = reader.GetInt();
                for (var i = 0; i < __org_oblivion_Values_BlockingTags__remoteLastChanged_count; i++)
                {
                    NativeString256 __org_oblivion_Values_BlockingTags__val = default;
                    InternedStringCodec.Read(reader, ref __org_oblivion_Values_BlockingTags__val);
                    _threadLocal50.Add(__org_oblivion_Values_BlockingTags__val);
                }
                // The setter receives the list by readonly reference, and the stamp is updated
                // afterward.
                SetBlockingTags(in _threadLocal50);
                ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).BlockingTagsLastChanged = ComponentWriteContext.Current.LastObservedTime;
            }
            else
            {
                // Stale BlockingTags are decoded and dropped, leaving _threadLocal50 unchanged.
                _threadLocal51.TryCreate(AllocatorKind.Persistent, NativeLogLevel.None);
                _threadLocal51.Clear();
                var __org_oblivion_Values_BlockingTags__remoteLastChanged_count = reader.GetInt();
                for (var i = 0; i < __org_oblivion_Values_BlockingTags__remoteLastChanged_count; i++)
                {
                    NativeString256 __org_oblivion_Values_BlockingTags__val = default;
                    InternedStringCodec.Read(reader, ref __org_oblivion_Values_BlockingTags__val);
                    _threadLocal51.Add(__org_oblivion_Values_BlockingTags__val);
                }
            }
        }

        // Bit 22 is EquipUnequipTags, using _threadLocal52 when applied and _threadLocal53 when
        // skipped.
        if ((mask & 0x400000UL) != 0)
        {
            var __org_oblivion_Values_EquipUnequipTags__observed = ComponentWriteContext.Current.LastObservedTime;
            var __org_oblivion_Values_EquipUnequipTags__localLastChanged = ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).EquipUnequipTagsLastChanged ?? 0;
            if (__org_oblivion_Values_EquipUnequipTags__observed >= __org_oblivion_Values_EquipUnequipTags__localLastChanged)
            {
                _threadLocal52.TryCreate(AllocatorKind.Persistent, NativeLogLevel.None);
                _threadLocal52.Clear();
                var __org_oblivion_Values_EquipUnequipTags__remoteLastChanged_count = reader.GetInt();
                for (var i = 0; i < __org_oblivion_Values_EquipUnequipTags__remoteLastChanged_count; i++)
                {
                    NativeString256 __org_oblivion_Values_EquipUnequipTags__val = default;
                    InternedStringCodec.Read(reader, ref __org_oblivion_Values_EquipUnequipTags__val);
                    _threadLocal52.Add(__org_oblivion_Values_EquipUnequipTags__val);
                }
                // A count of 0 reaches this point with an empty list, so SetEquipUnequipTags is
                // called with no entries.
                SetEquipUnequipTags(in _threadLocal52);
                ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).EquipUnequipTagsLastChanged = ComponentWriteContext.Current.LastObservedTime;
            }
            else
            {
                // The rejected path exists only to step the reader past the equip and unequip
                // entries.
                _threadLocal53.TryCreate(AllocatorKind.Persistent, NativeLogLevel.None);
                _threadLocal53.Clear();
                var __org_oblivion_Values_EquipUnequipTags__remoteLastChanged_count = reader.GetInt();
                for (var i = 0; i < __org_oblivion_Values_EquipUnequipTags__remoteLastChanged_count; i++)
                {
                    NativeString256 __org_oblivion_Values_EquipUnequipTags__val = default;
                    InternedStringCodec.Read(reader, ref __org_oblivion_Values_EquipUnequipTags__val);
                    _threadLocal53.Add(__org_oblivion_Values_EquipUnequipTags__val);
                }
            }
        }

        // Bit 23 is AttackingRequest, a boolean byte.
        if ((mask & 0x800000UL) != 0)
        {
            var __org_oblivion_Values_AttackingRequest__observed = ComponentWriteContext.Current.LastObservedTime;
            var __org_oblivion_Values_AttackingRequest__localLastChanged = ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).AttackingRequestLastChanged ?? 0;
            var __org_oblivion_Values_AttackingRequest__remoteLastChanged = reader.GetByte() != 0;
            if (__org_oblivion_Values_AttackingRequest__observed >= __org_oblivion_Values_AttackingRequest__localLastChanged)
            {
                AttackingRequest = __org_oblivion_Values_AttackingRequest__remoteLastChanged;
                ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).AttackingRequestLastChanged = ComponentWriteContext.Current.LastObservedTime;
            }
        }

        // Bit 24 is CastingRequest, a boolean byte. Its sample list, sent under bit 25, is
        // resolved separately with its own stamp.
        if ((mask & 0x1000000UL) != 0)
        {
            var __org_oblivion_Values_CastingRequest__observed = ComponentWriteContext.Current.LastObservedTime;
            var __org_oblivion_Values_CastingRequest__localLastChanged = ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).CastingRequestLastChanged ?? 0;
            var __org_oblivion_Values_CastingRequest__remoteLastChanged = reader.GetByte() != 0;
            if (__org_oblivion_Values_CastingRequest__observed >= __org_oblivion_Values_CastingRequest__localLastChanged)
            {
                CastingRequest = __org_oblivion_Values_CastingRequest__remoteLastChanged;
                ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).CastingRequestLastChanged = ComponentWriteContext.Current.LastObservedTime;
            }
        }

        // Bit 25 is CastingRequestSamples, a count followed by SequencedSample records. It uses
        // _threadLocal54 when accepted and _threadLocal55 when skipped.
        if ((mask & 0x2000000UL) != 0)
        {
            var __org_oblivion_Values_CastingRequestSamples__observed = ComponentWriteContext.Current.LastObservedTime;
            var __org_oblivion_Values_CastingRequestSamples__localLastChanged = ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).CastingRequestSamplesLastChanged ?? 0;
            if (__org_oblivion_Values_CastingRequestSamples__observed >= __org_oblivion_Values_CastingRequestSamples__localLastChanged)
            {
                _threadLocal54.TryCreate(AllocatorKind.Persistent, NativeLogLevel.None);
                _threadLocal54.Clear();
                var __org_oblivion_Values_CastingRequestSamples__remoteLastChanged_count = reader.GetInt();
                for (var i = 0; i < __org_oblivion_Values_CastingRequestSamples__remoteLastChanged_count; i++)
                {
                    SequencedSample __org_oblivion_Values_CastingRequestSamples__val = default;
                    __org_oblivion_Values_CastingRequestSamples__val.Deserialize(reader);
                    _threadLocal54.Add(__org_oblivion_Values_CastingRequestSamples__val);
                }
                // CastingRequestSamplesLastChanged is advanced only after SetCastingRequestSamples
                // returns.
                SetCastingRequestSamples(in _threadLocal54);
                ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).CastingRequestSamplesLastChanged = ComponentWriteContext.Current.LastObservedTime;
            }
            else
            {
                // Rejected casting samples are fully deserialized into _threadLocal55, because
                // each record's length is only known by decoding it.
                _threadLocal55.TryCreate(AllocatorKind.Persistent, NativeLogLevel.None);
                _threadLocal55.Clear();
                var __org_oblivion_Values_CastingRequestSamples__remoteLastChanged_count = reader.GetInt();
                for (var i = 0; i < __org_oblivion_Values_CastingRequestSamples__remoteLastChanged_count; i++)
                {
                    SequencedSample __org_oblivion_Values_CastingRequestSamples__val = default;
                    __org_oblivion_Values_CastingRequestSamples__val.Deserialize(reader);
                    _threadLocal55.Add(__org_oblivion_Values_CastingRequestSamples__val);
                }
            }
        }

        // Bit 26 is RecoilingRequest, a boolean byte.
        if ((mask & 0x4000000UL) != 0)
        {
            var __org_oblivion_Values_RecoilingRequest__observed = ComponentWriteContext.Current.LastObservedTime;
            var __org_oblivion_Values_RecoilingRequest__localLastChanged = ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).RecoilingRequestLastChanged ?? 0;
            var __org_oblivion_Values_RecoilingRequest__remoteLastChanged = reader.GetByte() != 0;
            if (__org_oblivion_Values_RecoilingRequest__observed >= __org_oblivion_Values_RecoilingRequest__localLastChanged)
            {
                RecoilingRequest = __org_oblivion_Values_RecoilingRequest__remoteLastChanged;
                ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).RecoilingRequestLastChanged = ComponentWriteContext.Current.LastObservedTime;
            }
        }

        // Bit 27 is DodgingRequest, a boolean byte.
        if ((mask & 0x8000000UL) != 0)
        {
            var __org_oblivion_Values_DodgingRequest__observed = ComponentWriteContext.Current.LastObservedTime;
            var __org_oblivion_Values_DodgingRequest__localLastChanged = ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).DodgingRequestLastChanged ?? 0;
            var __org_oblivion_Values_DodgingRequest__remoteLastChanged = reader.GetByte() != 0;
            if (__org_oblivion_Values_DodgingRequest__observed >= __org_oblivion_Values_DodgingRequest__localLastChanged)
            {
                DodgingRequest = __org_oblivion_Values_DodgingRequest__remoteLastChanged;
                ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).DodgingRequestLastChanged = ComponentWriteContext.Current.LastObservedTime;
            }
        }

        // Bit 28 is AnimIsStaggered, a boolean byte.
        if ((mask & 0x10000000UL) != 0)
        {
            var __org_oblivion_Values_AnimIsStaggered__observed = ComponentWriteContext.Current.LastObservedTime;
            var __org_oblivion_Values_AnimIsStaggered__localLastChanged = ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).AnimIsStaggeredLastChanged ?? 0;
            var __org_oblivion_Values_AnimIsStaggered__remoteLastChanged = reader.GetByte() != 0;
            if (__org_oblivion_Values_AnimIsStaggered__observed >= __org_oblivion_Values_AnimIsStaggered__localLastChanged)
            {
                AnimIsStaggered = __org_oblivion_Values_AnimIsStaggered__remoteLastChanged;
                ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).AnimIsStaggeredLastChanged = ComponentWriteContext.Current.LastObservedTime;
            }
        }

        // Bit 29 is CanExitBlock, a boolean byte.
        if ((mask & 0x20000000UL) != 0)
        {
            var __org_oblivion_Values_CanExitBlock__observed = ComponentWriteContext.Current.LastObservedTime;
            var __org_oblivion_Values_CanExitBlock__localLastChanged = ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).CanExitBlockLastChanged ?? 0;
            var __org_oblivion_Values_CanExitBlock__remoteLastChanged = reader.GetByte() != 0;
            if (__org_oblivion_Values_CanExitBlock__observed >= __org_oblivion_Values_CanExitBlock__localLastChanged)
            {
                CanExitBlock = __org_oblivion_Values_CanExitBlock__remoteLastChanged;
                ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).CanExitBlockLastChanged = ComponentWriteContext.Current.LastObservedTime;
            }
        }

        // Bit 30 is CanExitAttack, a boolean byte.
        if ((mask & 0x40000000UL) != 0)
        {
            var __org_oblivion_Values_CanExitAttack__observed = ComponentWriteContext.Current.LastObservedTime;
            var __org_oblivion_Values_CanExitAttack__localLastChanged = ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).CanExitAttackLastChanged ?? 0;
            var __org_oblivion_Values_CanExitAttack__remoteLastChanged = reader.GetByte() != 0;
            if (__org_oblivion_Values_CanExitAttack__observed >= __org_oblivion_Values_CanExitAttack__localLastChanged)
            {
                CanExitAttack = __org_oblivion_Values_CanExitAttack__remoteLastChanged;
                ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).CanExitAttackLastChanged = ComponentWriteContext.Current.LastObservedTime;
            }
        }

        // Bit 31 is IsUsingFullBody. The UL suffix on 0x80000000 keeps the test in 64-bit unsigned
        // arithmetic against the ulong mask.
        if ((mask & 0x80000000UL) != 0)
        {
            var __org_oblivion_Values_IsUsingFullBody__observed = ComponentWriteContext.Current.LastObservedTime;
            var __org_oblivion_Values_IsUsingFullBody__localLastChanged = ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).IsUsingFullBodyLastChanged ?? 0;
            var __org_oblivion_Values_IsUsingFullBody__remoteLastChanged = reader.GetByte() != 0;
            if (__org_oblivion_Values_IsUsingFullBody__observed >= __org_oblivion_Values_IsUsingFullBody__localLastChanged)
            {
                IsUsingFullBody = __org_oblivion_Values_IsUsingFullBody__remoteLastChanged;
                ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).IsUsingFullBodyLastChanged = ComponentWriteContext.Current.LastObservedTime;
            }
        }

        // Bit 32 is ForceExitEquip, the first field above the low 32 bits of the mask. A 32-bit
        // mask could not carry it, so the mask is read as a ulong.
        if ((mask & 0x100000000UL) != 0)
        {
            var __org_oblivion_Values_ForceExitEquip__observed = ComponentWriteContext.Current.LastObservedTime;
            var __org_oblivion_Values_ForceExitEquip__localLastChanged = ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).ForceExitEquipLastChanged ?? 0;
            var __org_oblivion_Values_ForceExitEquip__remoteLastChanged = reader.GetByte() != 0;
            if (__org_oblivion_Values_ForceExitEquip__observed >= __org_oblivion_Values_ForceExitEquip__localLastChanged)
            {
                ForceExitEquip = __org_oblivion_Values_ForceExitEquip__remoteLastChanged;
                ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).ForceExitEquipLastChanged = ComponentWriteContext.Current.LastObservedTime;
            }
        }

        // Bit 33 is SpellCastAnimLayerClassName, a single interned string. Bits 33 to 41 are all
        // layer class names handled this same way, each with its own stamp.
        if ((mask & 0x200000000UL) != 0)
        {
            var __org_oblivion_Values_SpellCastAnimLayerClassName__observed = ComponentWriteContext.Current.LastObservedTime;
            var __org_oblivion_Values_SpellCastAnimLayerClassName__localLastChanged = ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).SpellCastAnimLayerClassNameLastChanged ?? 0;
            if (__org_oblivion_Values_SpellCastAnimLayerClassName__observed >= __org_oblivion_Values_SpellCastAnimLayerClassName__localLastChanged)
            {
                // Decoded only on the accepted path, then assigned; the else branch decodes the
                // same string and discards it.
                NativeString256 __org_oblivion_Values_SpellCastAnimLayerClassName__remoteLastChanged = default;
                InternedStringCodec.Read(reader, ref __org_oblivion_Values_SpellCastAnimLayerClassName__remoteLastChanged);
                SpellCastAnimLayerClassName = __org_oblivion_Values_SpellCastAnimLayerClassName__remoteLastChanged;
                ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).SpellCastAnimLayerClassNameLastChanged = ComponentWriteContext.Current.LastObservedTime;
            }
            else
            {
                // For a stale name, the decode keeps the reader aligned for bit 34 onward.
                NativeString256 __org_oblivion_Values_SpellCastAnimLayerClassName__remoteLastChanged = default;
                InternedStringCodec.Read(reader, ref __org_oblivion_Values_SpellCastAnimLayerClassName__remoteLastChanged);
            }
        }

        // Bit 34 is BlockAnimLayerClassName, an interned string.
        if ((mask & 0x400000000UL) != 0)
        {
            var __org_oblivion_Values_BlockAnimLayerClassName__observed = ComponentWriteContext.Current.LastObservedTime;
            var __org_oblivion_Values_BlockAnimLayerClassName__localLastChanged = ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).BlockAnimLayerClassNameLastChanged ?? 0;
            if (__org_oblivion_Values_BlockAnimLayerClassName__observed >= __org_oblivion_Values_BlockAnimLayerClassName__localLastChanged)
            {
                NativeString256 __org_oblivion_Values_BlockAnimLayerClassName__remoteLastChanged = default;
                InternedStringCodec.Read(reader, ref __org_oblivion_Values_BlockAnimLayerClassName__remoteLastChanged);
                BlockAnimLayerClassName = __org_oblivion_Values_BlockAnimLayerClassName__remoteLastChanged;
                ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).BlockAnimLayerClassNameLastChanged = ComponentWriteContext.Current.LastObservedTime;
            }
            else
            {
                NativeString256 __org_oblivion_Values_BlockAnimLayerClassName__remoteLastChanged = default;
                InternedStringCodec.Read(reader, ref __org_oblivion_Values_BlockAnimLayerClassName__remoteLastChanged);
            }
        }

        // Bit 35 is RecoilAnimLayerClassName, an interned string.
        if ((mask & 0x800000000UL) != 0)
        {
            var __org_oblivion_Values_RecoilAnimLayerClassName__observed = ComponentWriteContext.Current.LastObservedTime;
            var __org_oblivion_Values_RecoilAnimLayerClassName__localLastChanged = ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).RecoilAnimLayerClassNameLastChanged ?? 0;
            if (__org_oblivion_Values_RecoilAnimLayerClassName__observed >= __org_oblivion_Values_RecoilAnimLayerClassName__localLastChanged)
            {
                NativeString256 __org_oblivion_Values_RecoilAnimLayerClassName__remoteLastChanged = default;
                InternedStringCodec.Read(reader, ref __org_oblivion_Values_RecoilAnimLayerClassName__remoteLastChanged);
                RecoilAnimLayerClassName = __org_oblivion_Values_RecoilAnimLayerClassName__remoteLastChanged;
                ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).RecoilAnimLayerClassNameLastChanged = ComponentWriteContext.Current.LastObservedTime;
            }
            else
            {
                NativeString256 __org_oblivion_Values_RecoilAnimLayerClassName__remoteLastChanged = default;
                InternedStringCodec.Read(reader, ref __org_oblivion_Values_RecoilAnimLayerClassName__remoteLastChanged);
            }
        }

        // Bit 36 is StaggerAnimLayerClassName, an interned string. It is resolved independently of
        // AnimIsStaggered at bit 28.
        if ((mask & 0x1000000000UL) != 0)
        {
            var __org_oblivion_Values_StaggerAnimLayerClassName__observed = ComponentWriteContext.Current.LastObservedTime;
            var __org_oblivion_Values_StaggerAnimLayerClassName__localLastChanged = ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).StaggerAnimLayerClassNameLastChanged ?? 0;
            if (__org_oblivion_Values_StaggerAnimLayerClassName__observed >= __org_oblivion_Values_StaggerAnimLayerClassName__localLastChanged)
            {
                NativeString256 __org_oblivion_Values_StaggerAnimLayerClassName__remoteLastChanged = default;
                InternedStringCodec.Read(reader, ref __org_oblivion_Values_StaggerAnimLayerClassName__remoteLastChanged);
                StaggerAnimLayerClassName = __org_oblivion_Values_StaggerAnimLayerClassName__remoteLastChanged;
                ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).StaggerAnimLayerClassNameLastChanged = ComponentWriteContext.Current.LastObservedTime;
            }
            else
            {
                NativeString256 __org_oblivion_Values_StaggerAnimLayerClassName__remoteLastChanged = default;
                InternedStringCodec.Read(reader, ref __org_oblivion_Values_StaggerAnimLayerClassName__remoteLastChanged);
            }
        }

        // Bit 37 is DodgeAnimLayerClassName, an interned string.
        if ((mask & 0x2000000000UL) != 0)
        {
            var __org_oblivion_Values_DodgeAnimLayerClassName__observed = ComponentWriteContext.Current.LastObservedTime;
            var __org_oblivion_Values_DodgeAnimLayerClassName__localLastChanged = ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).DodgeAnimLayerClassNameLastChanged ?? 0;
            if (__org_oblivion_Values_DodgeAnimLayerClassName__observed >= __org_oblivion_Values_DodgeAnimLayerClassName__localLastChanged)
            {
                NativeString256 __org_oblivion_Values_DodgeAnimLayerClassName__remoteLastChanged = default;
                InternedStringCodec.Read(reader, ref __org_oblivion_Values_DodgeAnimLayerClassName__remoteLastChanged);
                DodgeAnimLayerClassName = __org_oblivion_Values_DodgeAnimLayerClassName__remoteLastChanged;
                ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).DodgeAnimLayerClassNameLastChanged = ComponentWriteContext.Current.LastObservedTime;
            }
            else
            {
                NativeString256 __org_oblivion_Values_DodgeAnimLayerClassName__remoteLastChanged = default;
                InternedStringCodec.Read(reader, ref __org_oblivion_Values_DodgeAnimLayerClassName__remoteLastChanged);
            }
        }

        // Bit 38 is GetUpAnimLayerClassName, an interned string.
        if ((mask & 0x4000000000UL) != 0)
        {
            var __org_oblivion_Values_GetUpAnimLayerClassName__observed = ComponentWriteContext.Current.LastObservedTime;
            var __org_oblivion_Values_GetUpAnimLayerClassName__localLastChanged = ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).GetUpAnimLayerClassNameLastChanged ?? 0;
            if (__org_oblivion_Values_GetUpAnimLayerClassName__observed >= __org_oblivion_Values_GetUpAnimLayerClassName__localLastChanged)
            {
                NativeString256 __org_oblivion_Values_GetUpAnimLayerClassName__remoteLastChanged = default;
                InternedStringCodec.Read(reader, ref __org_oblivion_Values_GetUpAnimLayerClassName__remoteLastChanged);
                GetUpAnimLayerClassName = __org_oblivion_Values_GetUpAnimLayerClassName__remoteLastChanged;
                ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).GetUpAnimLayerClassNameLastChanged = ComponentWriteContext.Current.LastObservedTime;
            }
            else
            {
                NativeString256 __org_oblivion_Values_GetUpAnimLayerClassName__remoteLastChanged = default;
                InternedStringCodec.Read(reader, ref __org_oblivion_Values_GetUpAnimLayerClassName__remoteLastChanged);
            }
        }

        // Bit 39 is InAirAnimLayerClassName, an interned string.
        if ((mask & 0x8000000000UL) != 0)
        {
            var __org_oblivion_Values_InAirAnimLayerClassName__observed = ComponentWriteContext.Current.LastObservedTime;
            var __org_oblivion_Values_InAirAnimLayerClassName__localLastChanged = ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).InAirAnimLayerClassNameLastChanged ?? 0;
            if (__org_oblivion_Values_InAirAnimLayerClassName__observed >= __org_oblivion_Values_InAirAnimLayerClassName__localLastChanged)
            {
                NativeString256 __org_oblivion_Values_InAirAnimLayerClassName__remoteLastChanged = default;
                InternedStringCodec.Read(reader, ref __org_oblivion_Values_InAirAnimLayerClassName__remoteLastChanged);
                InAirAnimLayerClassName = __org_oblivion_Values_InAirAnimLayerClassName__remoteLastChanged;
                ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).InAirAnimLayerClassNameLastChanged = ComponentWriteContext.Current.LastObservedTime;
            }
            else
            {
                NativeString256 __org_oblivion_Values_InAirAnimLayerClassName__remoteLastChanged = default;
                InternedStringCodec.Read(reader, ref __org_oblivion_Values_InAirAnimLayerClassName__remoteLastChanged);
            }
        }

        // Bit 40 is TorchAnimLayerClassName, an interned string.
        if ((mask & 0x10000000000UL) != 0)
        {
            var __org_oblivion_Values_TorchAnimLayerClassName__observed = ComponentWriteContext.Current.LastObservedTime;
            var __org_oblivion_Values_TorchAnimLayerClassName__localLastChanged = ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).TorchAnimLayerClassNameLastChanged ?? 0;
            if (__org_oblivion_Values_TorchAnimLayerClassName__observed >= __org_oblivion_Values_TorchAnimLayerClassName__localLastChanged)
            {
                NativeString256 __org_oblivion_Values_TorchAnimLayerClassName__remoteLastChanged = default;
                InternedStringCodec.Read(reader, ref __org_oblivion_Values_TorchAnimLayerClassName__remoteLastChanged);
                TorchAnimLayerClassName = __org_oblivion_Values_TorchAnimLayerClassName__remoteLastChanged;
                ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).TorchAnimLayerClassNameLastChanged = ComponentWriteContext.Current.LastObservedTime;
            }
            else
            {
                NativeString256 __org_oblivion_Values_TorchAnimLayerClassName__remoteLastChanged = default;
                InternedStringCodec.Read(reader, ref __org_oblivion_Values_TorchAnimLayerClassName__remoteLastChanged);
            }
        }

        // Bit 41 is ShieldHandPoseAnimLayerClassName, the last of the layer class names.
        if ((mask & 0x20000000000UL) != 0)
        {
            var __org_oblivion_Values_ShieldHandPoseAnimLayerClassName__observed = ComponentWriteContext.Current.LastObservedTime;
            var __org_oblivion_Values_ShieldHandPoseAnimLayerClassName__localLastChanged = ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).ShieldHandPoseAnimLayerClassNameLastChanged ?? 0;
            if (__org_oblivion_Values_ShieldHandPoseAnimLayerClassName__observed >= __org_oblivion_Values_ShieldHandPoseAnimLayerClassName__localLastChanged)
            {
                NativeString256 __org_oblivion_Values_ShieldHandPoseAnimLayerClassName__remoteLastChanged = default;
                InternedStringCodec.Read(reader, ref __org_oblivion_Values_ShieldHandPoseAnimLayerClassName__remoteLastChanged);
                ShieldHandPoseAnimLayerClassName = __org_oblivion_Values_ShieldHandPoseAnimLayerClassName__remoteLastChanged;
                ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).ShieldHandPoseAnimLayerClassNameLastChanged = ComponentWriteContext.Current.LastObservedTime;
            }
            else
            {
                NativeString256 __org_oblivion_Values_ShieldHandPoseAnimLayerClassName__remoteLastChanged = default;
                InternedStringCodec.Read(reader, ref __org_oblivion_Values_ShieldHandPoseAnimLayerClassName__remoteLastChanged);
            }
        }

        // Bit 42 is HasMeleeWeapon, a boolean byte.
        if ((mask & 0x40000000000UL) != 0)
        {
            var __org_oblivion_Values_HasMeleeWeapon__observed = ComponentWriteContext.Current.LastObservedTime;
            var __org_oblivion_Values_HasMeleeWeapon__localLastChanged = ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).HasMeleeWeaponLastChanged ?? 0;
            var __org_oblivion_Values_HasMeleeWeapon__remoteLastChanged = reader.GetByte() != 0;
            if (__org_oblivion_Values_HasMeleeWeapon__observed >= __org_oblivion_Values_HasMeleeWeapon__localLastChanged)
            {
                HasMeleeWeapon = __org_oblivion_Values_HasMeleeWeapon__remoteLastChanged;
                ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).HasMeleeWeaponLastChanged = ComponentWriteContext.Current.LastObservedTime;
            }
        }

        // Bit 43 is MeleeSequenceName, a single interned string.
        if ((mask & 0x80000000000UL) != 0)
        {
            var __org_oblivion_Values_MeleeSequenceName__observed = ComponentWriteContext.Current.LastObservedTime;
            var __org_oblivion_Values_MeleeSequenceName__localLastChanged = ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).MeleeSequenceNameLastChanged ?? 0;
            if (__org_oblivion_Values_MeleeSequenceName__observed >= __org_oblivion_Values_MeleeSequenceName__localLastChanged)
            {
                NativeString256 __org_oblivion_Values_MeleeSequenceName__remoteLastChanged = default;
                InternedStringCodec.Read(reader, ref __org_oblivion_Values_MeleeSequenceName__remoteLastChanged);
                MeleeSequenceName = __org_oblivion_Values_MeleeSequenceName__remoteLastChanged;
                ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).MeleeSequenceNameLastChanged = ComponentWriteContext.Current.LastObservedTime;
            }
            else
            {
                NativeString256 __org_oblivion_Values_MeleeSequenceName__remoteLastChanged = default;
                InternedStringCodec.Read(reader, ref __org_oblivion_Values_MeleeSequenceName__remoteLastChanged);
            }
        }

        // Bit 44 is MeleePlayRate, a 4-byte float.
        if ((mask & 0x100000000000UL) != 0)
        {
            var __org_oblivion_Values_MeleePlayRate__observed = ComponentWriteContext.Current.LastObservedTime;
            var __org_oblivion_Values_MeleePlayRate__localLastChanged = ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).MeleePlayRateLastChanged ?? 0;
            // Read before the check, and stored without a range check, so 0, negative or NaN rates
            // are kept as received.
            var __org_oblivion_Values_MeleePlayRate__remoteLastChanged = reader.GetFloat();
            if (__org_oblivion_Values_MeleePlayRate__observed >= __org_oblivion_Values_MeleePlayRate__localLastChanged)
            {
                MeleePlayRate = __org_oblivion_Values_MeleePlayRate__remoteLastChanged;
                ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).MeleePlayRateLastChanged = ComponentWriteContext.Current.LastObservedTime;
            }
        }

        // Bit 45 is MeleeMontageSamples, a count followed by SequencedSample records. It uses
        // _threadLocal56 when accepted and _threadLocal57 when skipped.
        if ((mask & 0x200000000000UL) != 0)
        {
            var __org_oblivion_Values_MeleeMontageSamples__observed = ComponentWriteContext.Current.LastObservedTime;
            var __org_oblivion_Values_MeleeMontageSamples__localLastChanged = ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).MeleeMontageSamplesLastChanged ?? 0;
            if (__org_oblivion_Values_MeleeMontageSamples__observed >= __org_oblivion_Values_MeleeMontageSamples__localLastChanged)
            {
                _threadLocal56.TryCreate(AllocatorKind.Persistent, NativeLogLevel.None);
                _threadLocal56.Clear();
                var __org_oblivion_Values_MeleeMontageSamples__remoteLastChanged_count = reader.GetInt();
                for (var i = 0; i < __org_oblivion_Values_MeleeMontageSamples__remoteLastChanged_count; i++)
                {
                    SequencedSample __org_oblivion_Values_MeleeMontageSamples__val = default;
                    __org_oblivion_Values_MeleeMontageSamples__val.Deserialize(reader);
                    _threadLocal56.Add(__org_oblivion_Values_MeleeMontageSamples__val);
                }
                // MeleeMontageSamplesLastChanged is updated only after SetMeleeMontageSamples
                // returns.
                SetMeleeMontageSamples(in _threadLocal56);
                ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).MeleeMontageSamplesLastChanged = ComponentWriteContext.Current.LastObservedTime;
            }
            else
            {
                // Rejected melee samples are still decoded, so that the bit 46 and later fields
                // start at the right byte.
                _threadLocal57.TryCreate(AllocatorKind.Persistent, NativeLogLevel.None);
                _threadLocal57.Clear();
                var __org_oblivion_Values_MeleeMontageSamples__remoteLastChanged_count = reader.GetInt();
                for (var i = 0; i < __org_oblivion_Values_MeleeMontageSamples__remoteLastChanged_count; i++)
                {
                    SequencedSample __org_oblivion_Values_MeleeMontageSamples__val = default;
                    __org_oblivion_Values_MeleeMontageSamples__val.Deserialize(reader);
                    _threadLocal57.Add(__org_oblivion_Values_MeleeMontageSamples__val);
                }
            }
        }

        // Bit 46 is MontageName, a single interned string.
        if ((mask & 0x400000000000UL) != 0)
        {
            var __org_oblivion_Values_MontageName__observed = ComponentWriteContext.Current.LastObservedTime;
            var __org_oblivion_Values_MontageName__localLastChanged = ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).MontageNameLastChanged ?? 0;
            if (__org_oblivion_Values_MontageName__observed >= __org_oblivion_Values_MontageName__localLastChanged)
            {
                NativeString256 __org_oblivion_Values_MontageName__remoteLastChanged = default;
                InternedStringCodec.Read(reader, ref __org_oblivion_Values_MontageName__remoteLastChanged);
                MontageName = __org_oblivion_Values_MontageName__remoteLastChanged;
                ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).MontageNameLastChanged = ComponentWriteContext.Current.LastObservedTime;
            }
            else
            {
                NativeString256 __org_oblivion_Values_MontageName__remoteLastChanged = default;
                InternedStringCodec.Read(reader, ref __org_oblivion_Values_MontageName__remoteLastChanged);
            }
        }

        // Bit 47 is MontagePosition, a 4-byte float.
        if ((mask & 0x800000000000UL) != 0)
        {
            var __org_oblivion_Values_MontagePosition__observed = ComponentWriteContext.Current.LastObservedTime;
            var __org_oblivion_Values_MontagePosition__localLastChanged = ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).MontagePositionLastChanged ?? 0;
            // Taken before the check, so the float is consumed even when the position is rejected.
            // Its stamp is separate from MontageName's, so a new position can be applied to an
            // older name.
            var __org_oblivion_Values_MontagePosition__remoteLastChanged = reader.GetFloat();
            if (__org_oblivion_Values_MontagePosition__observed >= __org_oblivion_Values_MontagePosition__localLastChanged)
            {
                MontagePosition = __org_oblivion_Values_MontagePosition__remoteLastChanged;
                ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).MontagePositionLastChanged = ComponentWriteContext.Current.LastObservedTime;
            }
        }

        // Bit 48 is MontageSamples, the highest bit tested. It uses _threadLocal58 when accepted
        // and _threadLocal59 when skipped.
        if ((mask & 0x1000000000000UL) != 0)
        {
            var __org_oblivion_Values_MontageSamples__observed = ComponentWriteContext.Current.LastObservedTime;
            var __org_oblivion_Values_MontageSamples__localLastChanged = ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).MontageSamplesLastChanged ?? 0;
            if (__org_oblivion_Values_MontageSamples__observed >= __org_oblivion_Values_MontageSamples__localLastChanged)
            {
                _threadLocal58.TryCreate(AllocatorKind.Persistent, NativeLogLevel.None);
                _threadLocal58.Clear();
                var __org_oblivion_Values_MontageSamples__remoteLastChanged_count = reader.GetInt();
                for (var i = 0; i < __org_oblivion_Values_MontageSamples__remoteLastChanged_count; i++)
                {
                    SequencedSample __org_oblivion_Values_MontageSamples__val = default;
                    __org_oblivion_Values_MontageSamples__val.Deserialize(reader);
                    _threadLocal58.Add(__org_oblivion_Values_MontageSamples__val);
                }
                // Once SetMontageSamples has the list, MontageSamplesLastChanged moves to the
                // observed time.
                SetMontageSamples(in _threadLocal58);
                ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).MontageSamplesLastChanged = ComponentWriteContext.Current.LastObservedTime;
            }
            else
            {
                // After this last block nothing more is read, so any bytes that follow bit 48's
                // data are left in the reader for the caller.
                _threadLocal59.TryCreate(AllocatorKind.Persistent, NativeLogLevel.None);
                _threadLocal59.Clear();
                var __org_oblivion_Values_MontageSamples__remoteLastChanged_count = reader.GetInt();
                for (var i = 0; i < __org_oblivion_Values_MontageSamples__remoteLastChanged_count; i++)
                {
                    SequencedSample __org_oblivion_Values_MontageSamples__val = default;
                    __org_oblivion_Values_MontageSamples__val.Deserialize(reader);
                    _threadLocal59.Add(__org_oblivion_Values_MontageSamples__val);
                }
            }
        }

    }

    #endregion
}
