/*
 * Applies a delta update from a network reader to this appearance component. A flags word read
 * first says which fields follow in the stream, and each flagged field is then read in a fixed
 * order. A field is applied only if the write context's last observed time is at least the time
 * stored for that field in the conflict resolver's change component for the given id. Otherwise
 * the value is still read and dropped, so later fields stay aligned. Map-valued fields are rebuilt
 * in per-thread temporary maps and passed to their setter methods, and every applied field has its
 * last-changed time stamped afterwards.
 */
using System;
using System.ComponentModel;
using System.Numerics;
using Friflo.Engine.ECS;
using BraviLor.Api;
using BraviLor.Api.ECS.Components;
using BraviLor.Api.Multiplayer;
using BraviLor.Api.Multiplayer.ECS.Components;
using BraviLor.Api.Multiplayer.Extensions;
using BraviLor.Api.Multiplayer.Generators;
using BraviLor.Api.Serialization;
using BraviLor.Api.Mapping.Tags;
using BraviLor.Api.Attributes;
using BraviLor.Api.Generators;
using BraviLor.Api.Saves;
using BraviLor.Native.Container;
using LiteNetLib.Utils;
using BraviLor.Native;
using BraviLor.Native.Logging;
using BraviLor.Native.LowLevel;
using BraviLor.Relay.Common.Oblivion.ECS.Values;
using BraviLor.Native.Serialization;
namespace BraviLor.Relay.Common.Oblivion.ECS.Components;

[EditorBrowsable(EditorBrowsableState.Never)]
[DeriveINetworkedComponent(
    FullState: SerializableMode.SerializeMask | SerializableMode.Server,
    ReliableInitialFullState: false
)]
[DeriveSavableComponent(
)]
[NativeComponent(
    AddToStartup: false,
    AddToShutdown: false
)]
public partial struct AppearanceComponent : IOwnershipBased, IMappingContext<global::Friflo.Engine.ECS.Entity>, ISaveTaggedComponent<AppearanceComponent>, INativeInit, INetworkedComponent, IReadyComponent, IComponent, INetSerializable, IDisposable, ISavableComponent, ISaveSerializable
{
    /// <summary>
    /// Reads delta-serviced values.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ReadDeltaTracking(NetDataReader reader, int id)
    {
        // The flags word is a uint read as DeltaFlags. The blocks below test the bits in a fixed
        // order, and the sender must write the fields in that same order, because each block reads
        // its bytes directly after the previous one. For example, with only the Sex and HairPath
        // bits set, the stream holds the flags, then one byte, then one NativeString256, and every
        // other block is skipped without touching the reader.
        DeltaFlags __dirtyBits = (DeltaFlags)reader.GetUInt();
        // Sex travels as a single byte holding the CharacterSex value.
        if (((__dirtyBits) & DeltaFlags.Sex) != 0)
        {
            // When there is no conflict resolver, the `?? 0` makes the incoming value compete
            // against zero. The comparison is `>=`, so a tie is accepted. For example, a stored
            // time of 10 with an observed time of 12 applies the value and restamps it to 12. An
            // observed time of 8 drops it.
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).SexLastChanged ?? 0))
            {
                // The Male default is overwritten right away by the byte from the stream, which is
                // cast straight to CharacterSex.
                var __value = CharacterSex.Male;
                __value = (CharacterSex)reader.GetByte();
                this.Sex = __value;
                // The stamp is written only when a resolver exists, so without one no per-field
                // history is kept and later checks keep comparing against zero.
                if (ComponentWriteContext.Current.ConflictResolver != null)
                {
                    // Recording the observed time means a later update with an older observed time
                    // for this field loses the comparison above.
                    ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).SexLastChanged = ComponentWriteContext.Current.LastObservedTime;
                }
            }
            else
            {
                // The rejected value is still read so that the next flagged field starts at the
                // right byte. Removing this read would make every later field misread.
                var __value = reader.GetByte();
            }
        }
        // Race path is a NativeString256 that deserializes itself from the reader in place.
        if (((__dirtyBits) & DeltaFlags.RacePath) != 0)
        {
            // This uses the same time rule as Sex, checked against the race path's own stamp, so
            // each field is resolved on its own.
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).RacePathLastChanged ?? 0))
            {
                // The string starts from its default and is filled by Deserialize, so it holds
                // only what the stream supplied.
                var __value = default(NativeString256);
                __value.Deserialize(reader);
                this.RacePath = __value;
                // The stamp is updated after the assignment and only when a resolver is present.
                if (ComponentWriteContext.Current.ConflictResolver != null)
                {
                    ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).RacePathLastChanged = ComponentWriteContext.Current.LastObservedTime;
                }
            }
            else
            {
                // The losing string is deserialized into a discarded local purely to move the
                // reader past it.
                var __value = default(NativeString256);
                __value.Deserialize(reader);
            }
        }
        // Eye material path follows the same read, compare, assign and stamp pattern as the race
        // path.
        if (((__dirtyBits) & DeltaFlags.EyeMaterialPath) != 0)
        {
            // This compares against the eye material path's own stamp, which other fields' updates
            // leave unchanged.
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).EyeMaterialPathLastChanged ?? 0))
            {
                var __value = default(NativeString256);
                __value.Deserialize(reader);
                this.EyeMaterialPath = __value;
                if (ComponentWriteContext.Current.ConflictResolver != null)
                {
                    ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).EyeMaterialPathLastChanged = ComponentWriteContext.Current.LastObservedTime;
                }
            }
            else
            {
                // This read is dropped, which keeps the stream aligned for the face morphs source
                // path that may follow.
                var __value = default(NativeString256);
                __value.Deserialize(reader);
            }
        }
        // Face morphs source path is another NativeString256 field with its own stamp.
        if (((__dirtyBits) & DeltaFlags.FaceMorphsSourcePath) != 0)
        {
            // The time check uses the FaceMorphsSourcePathLastChanged stamp.
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).FaceMorphsSourcePathLastChanged ?? 0))
            {
                var __value = default(NativeString256);
                __value.Deserialize(reader);
                this.FaceMorphsSourcePath = __value;
                if (ComponentWriteContext.Current.ConflictResolver != null)
                {
                    ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).FaceMorphsSourcePathLastChanged = ComponentWriteContext.Current.LastObservedTime;
                }
            }
            else
            {
                // Reading and discarding here keeps the following face base mesh path block in
                // step.
                var __value = default(NativeString256);
                __value.Deserialize(reader);
            }
        }
        // Face base mesh path is a NativeString256 field resolved against its own stamp.
        if (((__dirtyBits) & DeltaFlags.FaceBaseMeshPath) != 0)
        {
            // The time check uses the FaceBaseMeshPathLastChanged stamp.
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).FaceBaseMeshPathLastChanged ?? 0))
            {
                var __value = default(NativeString256);
                __value.Deserialize(reader);
                this.FaceBaseMeshPath = __value;
                if (ComponentWriteContext.Current.ConflictResolver != null)
                {
                    ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).FaceBaseMeshPathLastChanged = ComponentWriteContext.Current.LastObservedTime;
                }
            }
            else
            {
                // The losing value is consumed without being assigned.
                var __value = default(NativeString256);
                __value.Deserialize(reader);
            }
        }
        // Skin parameter definitions path is a NativeString256 field resolved against its own
        // stamp.
        if (((__dirtyBits) & DeltaFlags.SkinParameterDefinitionsPath) != 0)
        {
            // The time check uses the SkinParameterDefinitionsPathLastChanged stamp.
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).SkinParameterDefinitionsPathLastChanged ?? 0))
            {
                var __value = default(NativeString256);
                __value.Deserialize(reader);
                this.SkinParameterDefinitionsPath = __value;
                if (ComponentWriteContext.Current.ConflictResolver != null)
                {
                    ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).SkinParameterDefinitionsPathLastChanged = ComponentWriteContext.Current.LastObservedTime;
                }
            }
            else
            {
                // The losing value is consumed so the hair path block reads from the right
                // position.
                var __value = default(NativeString256);
                __value.Deserialize(reader);
            }
        }
        // Hair path is a NativeString256 field resolved against its own stamp.
        if (((__dirtyBits) & DeltaFlags.HairPath) != 0)
        {
            // The time check uses the HairPathLastChanged stamp.
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).HairPathLastChanged ?? 0))
            {
                var __value = default(NativeString256);
                __value.Deserialize(reader);
                this.HairPath = __value;
                if (ComponentWriteContext.Current.ConflictResolver != null)
                {
                    ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).HairPathLastChanged = ComponentWriteContext.Current.LastObservedTime;
                }
            }
            else
            {
                // The losing value is consumed without being assigned.
                var __value = default(NativeString256);
                __value.Deserialize(reader);
            }
        }
        // Eyebrows path is a NativeString256 field resolved against its own stamp.
        if (((__dirtyBits) & DeltaFlags.EyebrowsPath) != 0)
        {
            // The time check uses the EyebrowsPathLastChanged stamp.
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).EyebrowsPathLastChanged ?? 0))
            {
                var __value = default(NativeString256);
                __value.Deserialize(reader);
                this.EyebrowsPath = __value;
                if (ComponentWriteContext.Current.ConflictResolver != null)
                {
                    ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).EyebrowsPathLastChanged = ComponentWriteContext.Current.LastObservedTime;
                }
            }
            else
            {
                // The losing value is consumed without being assigned.
                var __value = default(NativeString256);
                __value.Deserialize(reader);
            }
        }
        // Mustache path is a NativeString256 field resolved against its own stamp.
        if (((__dirtyBits) & DeltaFlags.MustachePath) != 0)
        {
            // The time check uses the MustachePathLastChanged stamp.
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).MustachePathLastChanged ?? 0))
            {
                var __value = default(NativeString256);
                __value.Deserialize(reader);
                this.MustachePath = __value;
                if (ComponentWriteContext.Current.ConflictResolver != null)
                {
                    ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).MustachePathLastChanged = ComponentWriteContext.Current.LastObservedTime;
                }
            }
            else
            {
                // The losing value is consumed without being assigned.
                var __value = default(NativeString256);
                __value.Deserialize(reader);
            }
        }
        // Beard path is the last string field before the integer fields.
        if (((__dirtyBits) & DeltaFlags.BeardPath) != 0)
        {
            // The time check uses the BeardPathLastChanged stamp.
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).BeardPathLastChanged ?? 0))
            {
                var __value = default(NativeString256);
                __value.Deserialize(reader);
                this.BeardPath = __value;
                if (ComponentWriteContext.Current.ConflictResolver != null)
                {
                    ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).BeardPathLastChanged = ComponentWriteContext.Current.LastObservedTime;
                }
            }
            else
            {
                // The losing value is consumed without being assigned.
                var __value = default(NativeString256);
                __value.Deserialize(reader);
            }
        }
        // Senescence level travels as a 32-bit int.
        if (((__dirtyBits) & DeltaFlags.SenescenceLevel) != 0)
        {
            // Integer fields use the same per-field time rule as the string fields.
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).SenescenceLevelLastChanged ?? 0))
            {
                // The zero start value is replaced by the int from the stream before it is
                // assigned.
                var __value = 0;
                __value = reader.GetInt();
                this.SenescenceLevel = __value;
                if (ComponentWriteContext.Current.ConflictResolver != null)
                {
                    ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).SenescenceLevelLastChanged = ComponentWriteContext.Current.LastObservedTime;
                }
            }
            else
            {
                // The rejected int is read to move the reader forward four bytes' worth of value.
                var __value = reader.GetInt();
            }
        }
        // The customisation indices are each a 32-bit int with its own change stamp.
        if (((__dirtyBits) & DeltaFlags.CustomisationEyeMaterialIndex) != 0)
        {
            // The time check uses the CustomisationEyeMaterialIndexLastChanged stamp.
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).CustomisationEyeMaterialIndexLastChanged ?? 0))
            {
                var __value = 0;
                __value = reader.GetInt();
                this.CustomisationEyeMaterialIndex = __value;
                if (ComponentWriteContext.Current.ConflictResolver != null)
                {
                    ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).CustomisationEyeMaterialIndexLastChanged = ComponentWriteContext.Current.LastObservedTime;
                }
            }
            else
            {
                // The losing value is consumed without being assigned.
                var __value = reader.GetInt();
            }
        }
        // Hair index is resolved separately from the hair path, so the two can be accepted or
        // rejected independently in the same update.
        if (((__dirtyBits) & DeltaFlags.CustomisationHairIndex) != 0)
        {
            // The time check uses the CustomisationHairIndexLastChanged stamp.
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).CustomisationHairIndexLastChanged ?? 0))
            {
                var __value = 0;
                __value = reader.GetInt();
                this.CustomisationHairIndex = __value;
                if (ComponentWriteContext.Current.ConflictResolver != null)
                {
                    ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).CustomisationHairIndexLastChanged = ComponentWriteContext.Current.LastObservedTime;
                }
            }
            else
            {
                // The losing value is consumed without being assigned.
                var __value = reader.GetInt();
            }
        }
        // Eyebrows index follows the same int pattern.
        if (((__dirtyBits) & DeltaFlags.CustomisationEyebrowsIndex) != 0)
        {
            // The time check uses the CustomisationEyebrowsIndexLastChanged stamp.
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).CustomisationEyebrowsIndexLastChanged ?? 0))
            {
                var __value = 0;
                __value = reader.GetInt();
                this.CustomisationEyebrowsIndex = __value;
                if (ComponentWriteContext.Current.ConflictResolver != null)
                {
                    ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).CustomisationEyebrowsIndexLastChanged = ComponentWriteContext.Current.LastObservedTime;
                }
            }
            else
            {
                // The losing value is consumed without being assigned.
                var __value = reader.GetInt();
            }
        }
        // Mustache index follows the same int pattern.
        if (((__dirtyBits) & DeltaFlags.CustomisationMustacheIndex) != 0)
        {
            // The time check uses the CustomisationMustacheIndexLastChanged stamp.
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).CustomisationMustacheIndexLastChanged ?? 0))
            {
                var __value = 0;
                __value = reader.GetInt();
                this.CustomisationMustacheIndex = __value;
                if (ComponentWriteContext.Current.ConflictResolver != null)
                {
                    ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).CustomisationMustacheIndexLastChanged = ComponentWriteContext.Current.LastObservedTime;
                }
            }
            else
            {
                // The losing value is consumed without being assigned.
                var __value = reader.GetInt();
            }
        }
        // Beard index is the last scalar field. The blocks that follow carry maps.
        if (((__dirtyBits) & DeltaFlags.CustomisationBeardIndex) != 0)
        {
            // The time check uses the CustomisationBeardIndexLastChanged stamp.
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).CustomisationBeardIndexLastChanged ?? 0))
            {
                var __value = 0;
                __value = reader.GetInt();
                this.CustomisationBeardIndex = __value;
                if (ComponentWriteContext.Current.ConflictResolver != null)
                {
                    ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).CustomisationBeardIndexLastChanged = ComponentWriteContext.Current.LastObservedTime;
                }
            }
            else
            {
                // The losing value is consumed without being assigned.
                var __value = reader.GetInt();
            }
        }
        // Face morph is a map sent as a count followed by that many key/value pairs, each a
        // NativeString256 key and a float value.
        if (((__dirtyBits) & DeltaFlags.FaceMorph) != 0)
        {
            // The whole map is accepted or rejected as one unit under a single stamp. There is no
            // per-entry merge.
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).FaceMorphLastChanged ?? 0))
            {
                // The per-thread map is created with the thread-local temporary allocator if it
                // does not exist yet, so repeated reads on one thread reuse it.
                _threadLocal24.TryCreate(AllocatorKind.ThreadLocalTempAllocator, NativeLogLevel.Info);
                var __count = reader.GetInt();
                // The map is cleared before it is filled, so entries left from an earlier read on
                // this thread do not mix into this update. A count of zero leaves it empty, and an
                // empty map is then passed to the setter.
                _threadLocal24.Clear();
                for (var __i_1 = 0; __i_1 < __count; __i_1++)
                {
                    var __key = default(NativeString256);
                    var __value = new float();
                    // The key is read before the value, which matches the pair order on the wire.
                    __key.Deserialize(reader);
                    __value = reader.GetFloat();
                    // The key is passed by reference into the map's Add.
                    _threadLocal24.Add(ref __key, __value);
                }
                // The rebuilt map is handed to SetFaceMorph, which decides how the component takes
                // it in.
                this.SetFaceMorph(_threadLocal24);
                // The stamp is written only after the setter has run.
                if (ComponentWriteContext.Current.ConflictResolver != null)
                {
                    ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).FaceMorphLastChanged = ComponentWriteContext.Current.LastObservedTime;
                }
            }
            else
            {
                // The rejected branch fills a separate per-thread map that is never passed on. Its
                // only job is to consume count and pairs from the stream.
                _threadLocal25.TryCreate(AllocatorKind.ThreadLocalTempAllocator, NativeLogLevel.Info);
                var __count = reader.GetInt();
                // This map is also cleared first, so each rejected read starts empty.
                _threadLocal25.Clear();
                for (var __i_2 = 0; __i_2 < __count; __i_2++)
                {
                    var __key = default(NativeString256);
                    var __value = new float();
                    __key.Deserialize(reader);
                    __value = reader.GetFloat();
                    _threadLocal25.Add(ref __key, __value);
                }
            }
        }
        // Skin param uses the same layout as face morph: a count, then NativeString256 keys with
        // float values.
        if (((__dirtyBits) & DeltaFlags.SkinParam) != 0)
        {
            // The time check uses the SkinParamLastChanged stamp.
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).SkinParamLastChanged ?? 0))
            {
                // This is its own per-thread map, separate from the face morph maps, so the two
                // updates do not share storage.
                _threadLocal26.TryCreate(AllocatorKind.ThreadLocalTempAllocator, NativeLogLevel.Info);
                var __count = reader.GetInt();
                // The map is cleared so only this update's entries reach SetSkinParam.
                _threadLocal26.Clear();
                for (var __i_3 = 0; __i_3 < __count; __i_3++)
                {
                    var __key = default(NativeString256);
                    var __value = new float();
                    __key.Deserialize(reader);
                    __value = reader.GetFloat();
                    _threadLocal26.Add(ref __key, __value);
                }
                // The freshly read entries are passed to SetSkinParam.
                this.SetSkinParam(_threadLocal26);
                if (ComponentWriteContext.Current.ConflictResolver != null)
                {
                    ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).SkinParamLastChanged = ComponentWriteContext.Current.LastObservedTime;
                }
            }
            else
            {
                // The losing map is read into a separate per-thread map and dropped, keeping the
                // stream aligned.
                _threadLocal27.TryCreate(AllocatorKind.ThreadLocalTempAllocator, NativeLogLevel.Info);
                var __count = reader.GetInt();
                _threadLocal27.Clear();
                for (var __i_4 = 0; __i_4 < __count; __i_4++)
                {
                    var __key = default(NativeString256);
                    var __value = new float();
                    __key.Deserialize(reader);
                    __value = reader.GetFloat();
                    _threadLocal27.Add(ref __key, __value);
                }
            }
        }
        // Skin color maps NativeString256 keys to Vector4 values, and each value deserializes
        // itself from the reader.
        if (((__dirtyBits) & DeltaFlags.SkinColor) != 0)
        {
            // The time check uses the SkinColorLastChanged stamp.
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).SkinColorLastChanged ?? 0))
            {
                // A per-thread map holding Vector4 values is created on first use.
                _threadLocal28.TryCreate(AllocatorKind.ThreadLocalTempAllocator, NativeLogLevel.Info);
                var __count = reader.GetInt();
                // The map is cleared so only this update's entries reach SetSkinColor.
                _threadLocal28.Clear();
                for (var __i_5 = 0; __i_5 < __count; __i_5++)
                {
                    var __key = default(NativeString256);
                    var __value = new System.Numerics.Vector4();
                    __key.Deserialize(reader);
                    // The Vector4 is read through its own Deserialize right after its key.
                    __value.Deserialize(reader);
                    _threadLocal28.Add(ref __key, __value);
                }
                // The rebuilt colour map is passed to SetSkinColor.
                this.SetSkinColor(_threadLocal28);
                if (ComponentWriteContext.Current.ConflictResolver != null)
                {
                    ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).SkinColorLastChanged = ComponentWriteContext.Current.LastObservedTime;
                }
            }
            else
            {
                // A rejected colour map is still read in full so the bone scaling block that may
                // follow lines up.
                _threadLocal29.TryCreate(AllocatorKind.ThreadLocalTempAllocator, NativeLogLevel.Info);
                var __count = reader.GetInt();
                _threadLocal29.Clear();
                for (var __i_6 = 0; __i_6 < __count; __i_6++)
                {
                    var __key = default(NativeString256);
                    var __value = new System.Numerics.Vector4();
                    __key.Deserialize(reader);
                    __value.Deserialize(reader);
                    _threadLocal29.Add(ref __key, __value);
                }
            }
        }
        // Bone scaling uses NativeString256 keys with float values, like face morph.
        if (((__dirtyBits) & DeltaFlags.BoneScaling) != 0)
        {
            // The time check uses the BoneScalingLastChanged stamp.
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).BoneScalingLastChanged ?? 0))
            {
                // A per-thread map is created on first use and reused after that.
                _threadLocal30.TryCreate(AllocatorKind.ThreadLocalTempAllocator, NativeLogLevel.Info);
                var __count = reader.GetInt();
                // The map is cleared so only this update's entries reach SetBoneScaling.
                _threadLocal30.Clear();
                for (var __i_7 = 0; __i_7 < __count; __i_7++)
                {
                    var __key = default(NativeString256);
                    var __value = new float();
                    __key.Deserialize(reader);
                    __value = reader.GetFloat();
                    _threadLocal30.Add(ref __key, __value);
                }
                // The rebuilt map is passed to SetBoneScaling.
                this.SetBoneScaling(_threadLocal30);
                if (ComponentWriteContext.Current.ConflictResolver != null)
                {
                    ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).BoneScalingLastChanged = ComponentWriteContext.Current.LastObservedTime;
                }
            }
            else
            {
                // A rejected bone scaling map is still read in full to keep the stream aligned.
                _threadLocal31.TryCreate(AllocatorKind.ThreadLocalTempAllocator, NativeLogLevel.Info);
                var __count = reader.GetInt();
                _threadLocal31.Clear();
                for (var __i_8 = 0; __i_8 < __count; __i_8++)
                {
                    var __key = default(NativeString256);
                    var __value = new float();
                    __key.Deserialize(reader);
                    __value = reader.GetFloat();
                    _threadLocal31.Add(ref __key, __value);
                }
            }
        }
        // Face material override maps one NativeString256 to another, so each pair is read as two
        // strings in sequence.
        if (((__dirtyBits) & DeltaFlags.FaceMatOverride) != 0)
        {
            // The time check uses the FaceMatOverrideLastChanged stamp.
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).FaceMatOverrideLastChanged ?? 0))
            {
                // A per-thread map is created on first use and reused after that.
                _threadLocal32.TryCreate(AllocatorKind.ThreadLocalTempAllocator, NativeLogLevel.Info);
                var __count = reader.GetInt();
                // The map is cleared so only this update's entries reach SetFaceMatOverride.
                _threadLocal32.Clear();
                for (var __i_9 = 0; __i_9 < __count; __i_9++)
                {
                    var __key = default(NativeString256);
                    var __value = default(NativeString256);
                    // The key string is read first and the value string second.
                    __key.Deserialize(reader);
                    __value.Deserialize(reader);
                    _threadLocal32.Add(ref __key, __value);
                }
                // The rebuilt map is passed to SetFaceMatOverride.
                this.SetFaceMatOverride(_threadLocal32);
                if (ComponentWriteContext.Current.ConflictResolver != null)
                {
                    ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).FaceMatOverrideLastChanged = ComponentWriteContext.Current.LastObservedTime;
                }
            }
            else
            {
                // A rejected override map is read in full and dropped.
                _threadLocal33.TryCreate(AllocatorKind.ThreadLocalTempAllocator, NativeLogLevel.Info);
                var __count = reader.GetInt();
                _threadLocal33.Clear();
                for (var __i_10 = 0; __i_10 < __count; __i_10++)
                {
                    var __key = default(NativeString256);
                    var __value = default(NativeString256);
                    __key.Deserialize(reader);
                    __value.Deserialize(reader);
                    _threadLocal33.Add(ref __key, __value);
                }
            }
        }
        // Hair color is keyed by a single byte rather than a string, with Vector4 values, so each
        // pair is one byte followed by a Vector4.
        if (((__dirtyBits) & DeltaFlags.HairColor) != 0)
        {
            // The time check uses the HairColorLastChanged stamp.
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).HairColorLastChanged ?? 0))
            {
                // A per-thread map is created on first use and reused after that.
                _threadLocal34.TryCreate(AllocatorKind.ThreadLocalTempAllocator, NativeLogLevel.Info);
                var __count = reader.GetInt();
                // The map is cleared so only this update's entries reach SetHairColor.
                _threadLocal34.Clear();
                for (var __i_11 = 0; __i_11 < __count; __i_11++)
                {
                    var __key = new byte();
                    var __value = new System.Numerics.Vector4();
                    // The byte key is read with GetByte before its Vector4 value.
                    __key = reader.GetByte();
                    __value.Deserialize(reader);
                    _threadLocal34.Add(ref __key, __value);
                }
                // The rebuilt map is passed to SetHairColor. This is the last field, so the reader
                // ends here after a full delta.
                this.SetHairColor(_threadLocal34);
                if (ComponentWriteContext.Current.ConflictResolver != null)
                {
                    ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).HairColorLastChanged = ComponentWriteContext.Current.LastObservedTime;
                }
            }
            else
            {
                // A rejected hair colour map is still read, which leaves the reader just past this
                // component's delta for whatever the caller reads next.
                _threadLocal35.TryCreate(AllocatorKind.ThreadLocalTempAllocator, NativeLogLevel.Info);
                var __count = reader.GetInt();
                _threadLocal35.Clear();
                for (var __i_12 = 0; __i_12 < __count; __i_12++)
                {
                    var __key = new byte();
                    var __value = new System.Numerics.Vector4();
                    __key = reader.GetByte();
                    __value.Deserialize(reader);
                    _threadLocal35.Add(ref __key, __value);
                }
            }
        }
    }
}
