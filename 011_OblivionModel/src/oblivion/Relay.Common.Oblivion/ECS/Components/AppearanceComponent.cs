/*
 * Applies an incoming appearance snapshot to this component one field at a time, reading every
 * value from a NetDataReader in a single fixed order whether or not the value is kept. Each of the
 * 22 fields is gated by ComponentWriteContext.Current.Track. Track receives the entity id and that
 * field's last-change time from the current ConflictResolver's ChangeComponent, or null when there
 * is no resolver. Accepted scalars and strings are assigned directly, and accepted lists are
 * rebuilt in reusable per-field buffers and passed to a setter. Each accepted field then gets its
 * last-change time set to the context's LastObservedTime. Rejected fields are still read into
 * throwaway locals or buffers, so the reader stays aligned for the next field.
 */
using LiteNetLib.Utils;
using BraviLor.Api.Multiplayer;
using BraviLor.Api.Multiplayer.Extensions;
using BraviLor.Native.Container;
using BraviLor.Native.LowLevel;
using BraviLor.Native.Serialization;
using BraviLor.Relay.Common.Oblivion.ECS.Values;
using System.ComponentModel;
using System.Numerics;

namespace BraviLor.Relay.Common.Oblivion.ECS.Components;

public partial struct AppearanceComponent
{
    /// <summary>
    /// Hidden from IDE completion. Every step reads ComponentWriteContext.Current, so it must
    /// describe this write before the call. The reader must sit at the first byte of this payload,
    /// which is laid out as one Sex byte, nine strings, six ints, then six count-prefixed lists.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void DeserializeTracking(NetDataReader reader, int id)
    {
        // When ConflictResolver is null, the ?. chain passes null as the last-change time;
        // otherwise the resolver's ChangeComponent for this id supplies SexLastChanged. The bool
        // that comes back alone decides whether the incoming byte is applied.
        var tr = ComponentWriteContext.Current.Track(
            id,
            ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).SexLastChanged
        );
        if (tr)
        {
            // Sex travels as one byte and is cast straight to CharacterSex; a C# enum cast does
            // not validate, so any byte value 0–255 is stored as given.
            Sex = (CharacterSex)reader.GetByte();
            // The timestamp is written only after the new value is stored, and only when a
            // resolver exists. With no resolver the value is still applied, but no change time is
            // recorded anywhere.
            if (ComponentWriteContext.Current.ConflictResolver is not null)
                ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).SexLastChanged =
                    ComponentWriteContext.Current.LastObservedTime;
        }
        else
            reader.GetByte();
        // In the rejected branch above, the Sex byte was still read and dropped. Nothing in the
        // stream marks where a field ends, so each read starts wherever the previous one stopped,
        // and skipping a read would shift every later field.
        var tr2 = ComponentWriteContext.Current.Track(
            id,
            ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).RacePathLastChanged
        );
        if (tr2)
        {
            // A fresh NativeString256 is filled by its own Deserialize, and how many bytes that
            // consumes is set by that type rather than by this method.
            var nativeString = new NativeString256();
            nativeString.Deserialize(reader);
// RacePath is assigned only after the read completes, so a rejected update never touches the
// stored path.
RacePath = nativeString;
            if (ComponentWriteContext.Current.ConflictResolver is not null)
                ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).RacePathLastChanged =
                    ComponentWriteContext.Current.LastObservedTime;
        }
        else
        {
            // The value is read into a throwaway NativeString256 only to advance the reader past
            // the rejected RacePath. The same pattern repeats for every string field below.
            var skipped = new NativeString256();
            skipped.Deserialize(reader);
        }
        // EyeMaterialPath goes through the same gate. Each of the nine string fields checks its
        // own ...LastChanged timestamp, so one field can be accepted while its neighbour is
        // rejected within the same payload.
        var tr3 = ComponentWriteContext.Current.Track(
            id,
            ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).EyeMaterialPathLastChanged
        );
        if (tr3)
        {
            var nativeString = new NativeString256();
            nativeString.Deserialize(reader);
EyeMaterialPath = nativeString;
            if (ComponentWriteContext.Current.ConflictResolver is not null)
                ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).EyeMaterialPathLastChanged =
                    ComponentWriteContext.Current.LastObservedTime;
        }
        else
        {
            var skipped = new NativeString256();
            skipped.Deserialize(reader);
        }
        var tr4 = ComponentWriteContext.Current.Track(
            id,
            ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).FaceMorphsSourcePathLastChanged
        );
        if (tr4)
        {
            var nativeString = new NativeString256();
            nativeString.Deserialize(reader);
FaceMorphsSourcePath = nativeString;
            if (ComponentWriteContext.Current.ConflictResolver is not null)
                ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).FaceMorphsSourcePathLastChanged =
                    ComponentWriteContext.Current.LastObservedTime;
        }
        else
        {
            var skipped = new NativeString256();
            skipped.Deserialize(reader);
        }
        var tr5 = ComponentWriteContext.Current.Track(
            id,
            ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).FaceBaseMeshPathLastChanged
        );
        if (tr5)
        {
            var nativeString = new NativeString256();
            nativeString.Deserialize(reader);
FaceBaseMeshPath = nativeString;
            if (ComponentWriteContext.Current.ConflictResolver is not null)
                ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).FaceBaseMeshPathLastChanged =
                    ComponentWriteContext.Current.LastObservedTime;
        }
        else
        {
            var skipped = new NativeString256();
            skipped.Deserialize(reader);
        }
        var tr6 = ComponentWriteContext.Current.Track(
            id,
            ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).SkinParameterDefinitionsPathLastChanged
        );
        if (tr6)
        {
            var nativeString = new NativeString256();
            nativeString.Deserialize(reader);
SkinParameterDefinitionsPath = nativeString;
            if (ComponentWriteContext.Current.ConflictResolver is not null)
                ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).SkinParameterDefinitionsPathLastChanged =
                    ComponentWriteContext.Current.LastObservedTime;
        }
        else
        {
            var skipped = new NativeString256();
            skipped.Deserialize(reader);
        }
        // HairPath, EyebrowsPath, MustachePath and BeardPath follow in that order. Reordering any
        // of them here would misread every later field.
        var tr7 = ComponentWriteContext.Current.Track(
            id,
            ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).HairPathLastChanged
        );
        if (tr7)
        {
            var nativeString = new NativeString256();
            nativeString.Deserialize(reader);
HairPath = nativeString;
            if (ComponentWriteContext.Current.ConflictResolver is not null)
                ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).HairPathLastChanged =
                    ComponentWriteContext.Current.LastObservedTime;
        }
        else
        {
            var skipped = new NativeString256();
            skipped.Deserialize(reader);
        }
        var tr8 = ComponentWriteContext.Current.Track(
            id,
            ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).EyebrowsPathLastChanged
        );
        if (tr8)
        {
            var nativeString = new NativeString256();
            nativeString.Deserialize(reader);
EyebrowsPath = nativeString;
            if (ComponentWriteContext.Current.ConflictResolver is not null)
                ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).EyebrowsPathLastChanged =
                    ComponentWriteContext.Current.LastObservedTime;
        }
        else
        {
            var skipped = new NativeString256();
            skipped.Deserialize(reader);
        }
        var tr9 = ComponentWriteContext.Current.Track(
            id,
            ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).MustachePathLastChanged
        );
        if (tr9)
        {
            var nativeString = new NativeString256();
            nativeString.Deserialize(reader);
MustachePath = nativeString;
            if (ComponentWriteContext.Current.ConflictResolver is not null)
                ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).MustachePathLastChanged =
                    ComponentWriteContext.Current.LastObservedTime;
        }
        else
        {
            var skipped = new NativeString256();
            skipped.Deserialize(reader);
        }
        var tr10 = ComponentWriteContext.Current.Track(
            id,
            ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).BeardPathLastChanged
        );
        if (tr10)
        {
            var nativeString = new NativeString256();
            nativeString.Deserialize(reader);
BeardPath = nativeString;
            if (ComponentWriteContext.Current.ConflictResolver is not null)
                ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).BeardPathLastChanged =
                    ComponentWriteContext.Current.LastObservedTime;
        }
        else
        {
            var skipped = new NativeString256();
            skipped.Deserialize(reader);
        }
        // The six int fields each take four bytes through GetInt, and a rejected one still calls
        // GetInt so the following field starts at the right offset.
        var tr11 = ComponentWriteContext.Current.Track(
            id,
            ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).SenescenceLevelLastChanged
        );
        if (tr11)
        {
            // SenescenceLevel is stored exactly as read; no clamping or range check happens here.
            SenescenceLevel = reader.GetInt();
            if (ComponentWriteContext.Current.ConflictResolver is not null)
                ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).SenescenceLevelLastChanged =
                    ComponentWriteContext.Current.LastObservedTime;
        }
        else
            reader.GetInt();
        // The customisation indices follow in the order eye material, hair, eyebrows, mustache,
        // beard, each gated separately by its own timestamp.
        var tr12 = ComponentWriteContext.Current.Track(
            id,
            ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).CustomisationEyeMaterialIndexLastChanged
        );
        if (tr12)
        {
            CustomisationEyeMaterialIndex = reader.GetInt();
            if (ComponentWriteContext.Current.ConflictResolver is not null)
                ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id)
                    .CustomisationEyeMaterialIndexLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
        else
            reader.GetInt();
        var tr13 = ComponentWriteContext.Current.Track(
            id,
            ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).CustomisationHairIndexLastChanged
        );
        if (tr13)
        {
            CustomisationHairIndex = reader.GetInt();
            if (ComponentWriteContext.Current.ConflictResolver is not null)
                ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).CustomisationHairIndexLastChanged =
                    ComponentWriteContext.Current.LastObservedTime;
        }
        else
            reader.GetInt();
        var tr14 = ComponentWriteContext.Current.Track(
            id,
            ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).CustomisationEyebrowsIndexLastChanged
        );
        if (tr14)
        {
            CustomisationEyebrowsIndex = reader.GetInt();
            if (ComponentWriteContext.Current.ConflictResolver is not null)
                ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).CustomisationEyebrowsIndexLastChanged =
                    ComponentWriteContext.Current.LastObservedTime;
        }
        else
            reader.GetInt();
        var tr15 = ComponentWriteContext.Current.Track(
            id,
            ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).CustomisationMustacheIndexLastChanged
        );
        if (tr15)
        {
            CustomisationMustacheIndex = reader.GetInt();
            if (ComponentWriteContext.Current.ConflictResolver is not null)
                ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id)
                    .CustomisationMustacheIndexLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
        else
            reader.GetInt();
        var tr16 = ComponentWriteContext.Current.Track(
            id,
            ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).CustomisationBeardIndexLastChanged
        );
        if (tr16)
        {
            CustomisationBeardIndex = reader.GetInt();
            if (ComponentWriteContext.Current.ConflictResolver is not null)
                ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).CustomisationBeardIndexLastChanged =
                    ComponentWriteContext.Current.LastObservedTime;
        }
        else
            reader.GetInt();
        // From here on, each field is a count-prefixed list: an int size, then that many entries.
        // The accepted and rejected branches fill different buffer fields (_threadLocal6 versus
        // _threadLocal7), so a discarded list never overwrites the buffer that feeds SetFaceMorph.
        var tr17 = ComponentWriteContext.Current.Track(
            id,
            ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).FaceMorphLastChanged
        );
        if (tr17)
        {
            // The buffer is a field reused across calls. TryCreate with the FrameNoGC allocator
            // kind runs before Clear and Add on every pass through this branch.
            _threadLocal6.TryCreate(AllocatorKind.FrameNoGC);
            // The size is read before anything else in the entry list. A size of zero or a
            // negative value skips the loop entirely, leaving the buffer empty, and SetFaceMorph
            // is then called with no entries.
            var size = reader.GetInt();
            // Clear is needed because the field keeps the entries from the previous call; without
            // it, earlier morphs would be mixed into this one.
            _threadLocal6.Clear();
            // Each entry is a NativeString256 key followed by a four-byte float. For example, with
            // size 2 the reads go string, float, string, float.
            for (int i = 0; i < size; i++)
            {
                var nativeString = new NativeString256();
                var nativeFloat = 0.0f;
                nativeString.Deserialize(reader);
                nativeFloat = reader.GetFloat();
                // Entries are added in stream order, with the key passed by ref.
                _threadLocal6.Add(ref nativeString, nativeFloat);
            }
            // The setter is called once, after all entries are read, so it never sees a partly
            // filled buffer.
            SetFaceMorph(in _threadLocal6);
            // The timestamp is updated only after SetFaceMorph returns, matching the order used by
            // the scalar fields.
            if (ComponentWriteContext.Current.ConflictResolver is not null)
                ComponentWriteContext
                    .Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id)
                    .FaceMorphLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
        else
        {
            // On the discard path, the list is parsed into _threadLocal7 only to move the reader
            // past it; this method never reads that buffer afterwards.
            _threadLocal7.TryCreate(AllocatorKind.FrameNoGC);
            var size = reader.GetInt();
            // The buffer is cleared here as well, so entries from earlier skipped lists do not
            // pile up in the field across calls.
            _threadLocal7.Clear();
            for (int i = 0; i < size; i++)
            {
                var nativeString = new NativeString256();
                var nativeFloat = 0.0f;
                nativeString.Deserialize(reader);
                nativeFloat = reader.GetFloat();
                _threadLocal7.Add(ref nativeString, nativeFloat);
            }
        }
        // SkinParam uses the same string-to-float entry layout, with _threadLocal8 for accepted
        // data and _threadLocal9 for skipped data.
        var tr18 = ComponentWriteContext.Current.Track(id, ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).SkinParamLastChanged);
        if (tr18)
        {
            _threadLocal8.TryCreate(AllocatorKind.FrameNoGC);
            var size = reader.GetInt();
            _threadLocal8.Clear();
            for (int i = 0; i < size; i++)
            {
                var nativeString = new NativeString256();
                var nativeFloat = 0.0f;
                nativeString.Deserialize(reader);
                nativeFloat = reader.GetFloat();
                _threadLocal8.Add(ref nativeString, nativeFloat);
            }
            // SetSkinParam receives the full rebuilt buffer by in, after the loop finishes.
            SetSkinParam(in _threadLocal8);
            if (ComponentWriteContext.Current.ConflictResolver is not null)
                ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).SkinParamLastChanged =
                    ComponentWriteContext.Current.LastObservedTime;
        }
        else
        {
            // Skipped SkinParam data still has to be read entry by entry, because each string's
            // length is known only by reading it.
            _threadLocal9.TryCreate(AllocatorKind.FrameNoGC);
            var size = reader.GetInt();
            _threadLocal9.Clear();
            for (int i = 0; i < size; i++)
            {
                var nativeString = new NativeString256();
                var nativeFloat = 0.0f;
                nativeString.Deserialize(reader);
                nativeFloat = reader.GetFloat();
                _threadLocal9.Add(ref nativeString, nativeFloat);
            }
        }
        // SkinColor entries pair a string key with a Vector4 instead of a float, using
        // _threadLocal10 and _threadLocal11.
        var tr19 = ComponentWriteContext.Current.Track(id, ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).SkinColorLastChanged);
        if (tr19)
        {
            _threadLocal10.TryCreate(AllocatorKind.FrameNoGC);
            var size = reader.GetInt();
            _threadLocal10.Clear();
            for (int i = 0; i < size; i++)
            {
                var nativeString = new NativeString256();
                var nativeVector = new Vector4();
                nativeString.Deserialize(reader);
                // The key comes first in each entry, so it must be read before the vector. The
                // vector is default-initialised and then filled from the reader by its Deserialize
                // extension.
                nativeVector.Deserialize(reader);
                _threadLocal10.Add(ref nativeString, nativeVector);
            }
            // SetSkinColor gets the whole string-to-Vector4 buffer in one call.
            SetSkinColor(in _threadLocal10);
            if (ComponentWriteContext.Current.ConflictResolver is not null)
                ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).SkinColorLastChanged =
                    ComponentWriteContext.Current.LastObservedTime;
        }
        else
        {
            // The discard path for SkinColor reads into _threadLocal11 only to advance past size ×
            // (string + Vector4).
            _threadLocal11.TryCreate(AllocatorKind.FrameNoGC);
            var size = reader.GetInt();
            _threadLocal11.Clear();
            for (int i = 0; i < size; i++)
            {
                var nativeString = new NativeString256();
                var nativeVector = new Vector4();
                nativeString.Deserialize(reader);
                nativeVector.Deserialize(reader);
                _threadLocal11.Add(ref nativeString, nativeVector);
            }
        }
        // BoneScaling repeats the string-to-float layout with the _threadLocal12 and
        // _threadLocal13 pair.
        var tr20 = ComponentWriteContext.Current.Track(
            id,
            ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).BoneScalingLastChanged
        );
        if (tr20)
        {
            _threadLocal12.TryCreate(AllocatorKind.FrameNoGC);
            var size = reader.GetInt();
            _threadLocal12.Clear();
            for (int i = 0; i < size; i++)
            {
                var nativeString = new NativeString256();
                var nativeFloat = 0.0f;
                nativeString.Deserialize(reader);
                nativeFloat = reader.GetFloat();
                _threadLocal12.Add(ref nativeString, nativeFloat);
            }
            // SetBoneScaling runs only in the accepted branch; a rejected list leaves the current
            // bone scaling untouched.
            SetBoneScaling(in _threadLocal12);
            if (ComponentWriteContext.Current.ConflictResolver is not null)
                ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).BoneScalingLastChanged =
                    ComponentWriteContext.Current.LastObservedTime;
        }
        else
        {
            _threadLocal13.TryCreate(AllocatorKind.FrameNoGC);
            var size = reader.GetInt();
            _threadLocal13.Clear();
            for (int i = 0; i < size; i++)
            {
                var nativeString = new NativeString256();
                var nativeFloat = 0.0f;
                nativeString.Deserialize(reader);
                nativeFloat = reader.GetFloat();
                _threadLocal13.Add(ref nativeString, nativeFloat);
            }
        }
        // FaceMatOverride entries are two strings, a key and a value, stored in _threadLocal14
        // when accepted and _threadLocal15 when skipped.
        var tr21 = ComponentWriteContext.Current.Track(
            id,
            ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).FaceMatOverrideLastChanged
        );
        if (tr21)
        {
            _threadLocal14.TryCreate(AllocatorKind.FrameNoGC);
            var size = reader.GetInt();
            _threadLocal14.Clear();
            for (int i = 0; i < size; i++)
            {
                var nativeString = new NativeString256();
                var nativeString2 = new NativeString256();
                nativeString.Deserialize(reader);
                nativeString2.Deserialize(reader);
                // Only the key goes by ref, while the second string is passed as the value.
                _threadLocal14.Add(ref nativeString, nativeString2);
            }
            // The completed override buffer goes to SetFaceMatOverride in one call.
            SetFaceMatOverride(in _threadLocal14);
            if (ComponentWriteContext.Current.ConflictResolver is not null)
                ComponentWriteContext
                    .Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id)
                    .FaceMatOverrideLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
        else
        {
            _threadLocal15.TryCreate(AllocatorKind.FrameNoGC);
            var size = reader.GetInt();
            _threadLocal15.Clear();
            for (int i = 0; i < size; i++)
            {
                var nativeString = new NativeString256();
                var nativeString2 = new NativeString256();
                nativeString.Deserialize(reader);
                nativeString2.Deserialize(reader);
                _threadLocal15.Add(ref nativeString, nativeString2);
            }
        }
        // HairColor is the only list keyed by a single byte rather than a string; each entry is
        // one byte followed by a Vector4.
        var tr22 = ComponentWriteContext.Current.Track(
            id,
            ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).HairColorLastChanged
        );
        if (tr22)
        {
            _threadLocal16.TryCreate(AllocatorKind.FrameNoGC);
            var size = reader.GetInt();
            _threadLocal16.Clear();
            for (int i = 0; i < size; i++)
            {
                var arrayNativeByte = (byte)0;
                var nativeVector = new Vector4();
                // For example, with size 3 the reads go byte, vector three times, read in the same
                // order as the key-then-value entries above.
                arrayNativeByte = reader.GetByte();
                nativeVector.Deserialize(reader);
                _threadLocal16.Add(ref arrayNativeByte, nativeVector);
            }
            // HairColor is the last field, so once this branch or the skip branch ends, the reader
            // sits just past the HairColor list.
            SetHairColor(in _threadLocal16);
            if (ComponentWriteContext.Current.ConflictResolver is not null)
                ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).HairColorLastChanged =
                    ComponentWriteContext.Current.LastObservedTime;
        }
        else
        {
            // The skipped HairColor list is parsed into _threadLocal17 only to consume its bytes.
            _threadLocal17.TryCreate(AllocatorKind.FrameNoGC);
            var size = reader.GetInt();
            _threadLocal17.Clear();
            for (int i = 0; i < size; i++)
            {
                var arrayNativeByte = (byte)0;
                var nativeVector = new Vector4();
                arrayNativeByte = reader.GetByte();
                nativeVector.Deserialize(reader);
                _threadLocal17.Add(ref arrayNativeByte, nativeVector);
            }
        }
    }
}
