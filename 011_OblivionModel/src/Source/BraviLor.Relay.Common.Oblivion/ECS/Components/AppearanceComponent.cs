/*
 * Encodes and decodes a delta of the appearance component for networking. WriteDelta emits a
 * 32-bit mask followed only by the values whose bits are set, and ReadDelta consumes that stream
 * and applies each value through the component's properties and Set methods. Bit 0 is sex, bits 1
 * to 9 are nine native string paths, bits 10 to 15 are six ints, and bits 16 to 21 are six keyed
 * maps sent as a count followed by key/value pairs. The two methods share no state beyond the
 * component, so the stream only parses if both walk the bits in the same ascending order with the
 * same encoding per bit.
 */
using System.ComponentModel;
using Friflo.Engine.ECS;
using LiteNetLib.Utils;
using BraviLor.Api.Attributes;
using BraviLor.Api.ECS.Components;
using BraviLor.Api.Generators;
using BraviLor.Api.Mapping.Tags;
using BraviLor.Api.Multiplayer;
using BraviLor.Api.Multiplayer.Extensions;
using BraviLor.Api.Multiplayer.Generators;
using BraviLor.Api.Serialization;
using BraviLor.Native.Container;
using BraviLor.Native.LowLevel;
using BraviLor.Native.Serialization;
using BraviLor.Relay.Common.Oblivion.ECS.Values;
using System.Diagnostics.CodeAnalysis;
using System.Numerics;

namespace BraviLor.Relay.Common.Oblivion.ECS.Components;

[DeriveINetworkedComponent]
[NativeComponent(hasDefaultCtor: false, managedInitCascade: false)]
[DeriveSavableComponent]
public partial struct AppearanceComponent
{
    /// <summary>
    /// Reads the mask first, then for each set bit reads that member's value in the order
    /// WriteDelta wrote it and assigns it. Members whose bits are clear keep their current values,
    /// and a mask of zero consumes nothing past the mask itself.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ReadDelta(NetDataReader reader)
    {
        // This must be the first read because it mirrors the uint that WriteDelta puts before any
        // value, and every later read depends on which of its bits are set.
        uint dirtyMask = reader.GetUInt();

        // Sex travels as a single byte cast to and from CharacterSex, so only enum values that fit
        // in a byte round-trip.
        if(Dirty(dirtyMask, 0))
        {
            var sex = CharacterSex.Male;
            sex = (CharacterSex)reader.GetByte();
            Sex = sex;
        }

        #region Field writes

        // Bits 1 to 9 are native strings. Each is deserialized into a fresh local and only then
        // assigned, so a member is replaced only after its value has been read in full.
        if(Dirty(dirtyMask, 1))
        {
            var racepath = default(NativeString256);
            racepath.Deserialize(reader);
            RacePath = racepath;
        }

        if(Dirty(dirtyMask, 2))
        {
            var eyematerialpath = default(NativeString256);
            eyematerialpath.Deserialize(reader);
            EyeMaterialPath = eyematerialpath;
        }

        if(Dirty(dirtyMask, 3))
        {
            var facemorphssourcepath = default(NativeString256);
            facemorphssourcepath.Deserialize(reader);
            FaceMorphsSourcePath = facemorphssourcepath;
        }

        if(Dirty(dirtyMask, 4))
        {
            var facebasemeshpath = default(NativeString256);
            facebasemeshpath.Deserialize(reader);
            FaceBaseMeshPath = facebasemeshpath;
        }

        if(Dirty(dirtyMask, 5))
        {
            var skinparameterdefinitionspath = default(NativeString256);
            skinparameterdefinitionspath.Deserialize(reader);
            SkinParameterDefinitionsPath = skinparameterdefinitionspath;
        }

        if(Dirty(dirtyMask, 6))
        {
            var hairpath = default(NativeString256);
            hairpath.Deserialize(reader);
            HairPath = hairpath;
        }

        if(Dirty(dirtyMask, 7))
        {
            var eyebrowspath = default(NativeString256);
            eyebrowspath.Deserialize(reader);
            EyebrowsPath = eyebrowspath;
        }

        if(Dirty(dirtyMask, 8))
        {
            var mustachepath = default(NativeString256);
            mustachepath.Deserialize(reader);
            MustachePath = mustachepath;
        }

        if(Dirty(dirtyMask, 9))
        {
            var beardpath = default(NativeString256);
            beardpath.Deserialize(reader);
            BeardPath = beardpath;
        }

        // Bits 10 to 15 are plain ints read with GetInt, matching writer.Put(int) on the write
        // side.
        if(Dirty(dirtyMask, 10))
        {
            var senescencelevel = 0;
            senescencelevel = reader.GetInt();
            SenescenceLevel = senescencelevel;
        }

        if(Dirty(dirtyMask, 11))
        {
            var customisationeyematerialindex = 0;
            customisationeyematerialindex = reader.GetInt();
            CustomisationEyeMaterialIndex = customisationeyematerialindex;
        }

        if(Dirty(dirtyMask, 12))
        {
            var customisationhairindex = 0;
            customisationhairindex = reader.GetInt();
            CustomisationHairIndex = customisationhairindex;
        }

        if(Dirty(dirtyMask, 13))
        {
            var customisationeyebrowsindex = 0;
            customisationeyebrowsindex = reader.GetInt();
            CustomisationEyebrowsIndex = customisationeyebrowsindex;
        }

        if(Dirty(dirtyMask, 14))
        {
            var customisationmustacheindex = 0;
            customisationmustacheindex = reader.GetInt();
            CustomisationMustacheIndex = customisationmustacheindex;
        }

        if(Dirty(dirtyMask, 15))
        {
            var customisationbeardindex = 0;
            customisationbeardindex = reader.GetInt();
            CustomisationBeardIndex = customisationbeardindex;
        }

        #endregion

        #region Method writes

        // Each map bit carries an int count, then that many key/value pairs. For face morphs each
        // pair is a native string key followed by a float.
        if(Dirty(dirtyMask, 16))
        {
            // This ensures the buffer exists before use. The buffer is held outside this method
            // and reused for every delta that sets this bit.
            _threadLocal18.TryCreate(AllocatorKind.Static);
            var count = reader.GetInt();
            // The count is read before Clear so the buffer ends up holding only this delta's
            // pairs. A count of zero, which WriteDelta sends for an uncreated map, leaves the
            // buffer empty, and a negative count skips the loop.
            _threadLocal18.Clear();
            for(var i = 0; i < count; i++)
            {
                var key = default(NativeString256);
                var value = 0f;
                key.Deserialize(reader);
                value = reader.GetFloat();
                _threadLocal18.Add(ref key, value);
            }
            // The map is applied through SetFaceMorph rather than a property. The buffer is passed
            // by reference and is cleared and refilled the next time this bit arrives.
            SetFaceMorph(in _threadLocal18);
        }

        // Skin parameters have the same layout as face morphs: a string key followed by a float
        // value.
        if(Dirty(dirtyMask, 17))
        {
            _threadLocal19.TryCreate(AllocatorKind.Static);
            var count = reader.GetInt();
            _threadLocal19.Clear();
            for(var i = 0; i < count; i++)
            {
                var key = default(NativeString256);
                var value = 0f;
                key.Deserialize(reader);
                value = reader.GetFloat();
                _threadLocal19.Add(ref key, value);
            }
            SetSkinParam(in _threadLocal19);
        }

        // Skin color values are read with the Vector4 Deserialize counterpart of the Serialize
        // call used in WriteDelta.
        if(Dirty(dirtyMask, 18))
        {
            _threadLocal20.TryCreate(AllocatorKind.Static);
            var count = reader.GetInt();
            _threadLocal20.Clear();
            for(var i = 0; i < count; i++)
            {
                var key = default(NativeString256);
                var value = default(Vector4);
                key.Deserialize(reader);
                value.Deserialize(reader);
                _threadLocal20.Add(ref key, value);
            }
            SetSkinColor(in _threadLocal20);
        }

        if(Dirty(dirtyMask, 19))
        {
            _threadLocal21.TryCreate(AllocatorKind.Static);
            var count = reader.GetInt();
            _threadLocal21.Clear();
            for(var i = 0; i < count; i++)
            {
                var key = default(NativeString256);
                var value = 0f;
                key.Deserialize(reader);
                value = reader.GetFloat();
                _threadLocal21.Add(ref key, value);
            }
            SetBoneScaling(in _threadLocal21);
        }

        // Face material overrides pair two native strings per entry, the key first and then the
        // value.
        if(Dirty(dirtyMask, 20))
        {
            _threadLocal22.TryCreate(AllocatorKind.Static);
            var count = reader.GetInt();
            _threadLocal22.Clear();
            for(var i = 0; i < count; i++)
            {
                var key = default(NativeString256);
                var value = default(NativeString256);
                key.Deserialize(reader);
                value.Deserialize(reader);
                _threadLocal22.Add(ref key, value);
            }
            SetFaceMatOverride(in _threadLocal22);
        }

        if(Dirty(dirtyMask, 21))
        {
            _threadLocal23.TryCreate(AllocatorKind.Static);
            var count = reader.GetInt();
            _threadLocal23.Clear();
            for(var i = 0; i < count; i++)
            {
                // Hair color is the only map keyed by a byte. Its keys are read with GetByte to
                // match writer.Put(byte) in WriteDelta.
                var key = (byte)0;
                var value = default(Vector4);
                key = reader.GetByte();
                value.Deserialize(reader);
                _threadLocal23.Add(ref key, value);
            }
            SetHairColor(in _threadLocal23);
        }
        #endregion
    }

    /// <summary>
    /// Writes the mask as is, then for each set bit from 0 to 21 writes the matching backing field.
    /// It reads the fields directly rather than through properties and leaves _dirtyMask unchanged.
    /// For example, a mask of 0x10001 produces the uint, one sex byte, then the face morph count
    /// followed by that many string/float pairs.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void WriteDelta(NetDataWriter writer)
    {
        // The full mask is sent, including any bits above 21. ReadDelta only tests bits 0 to 21,
        // so such bits add no payload on either side.
        uint flags = _dirtyMask;
        writer.Put(flags);
        // The bit positions here must stay equal to the indices passed to Dirty in ReadDelta. A
        // shifted bit would make the reader parse one member's bytes as another's.
        if ((_dirtyMask & (1u << 0)) != 0)
        {
            writer.Put((byte)_sex);
        }
        #region Field writes

        // Path fields serialize themselves, and the reader restores them by deserializing into a
        // default NativeString256.
        if((_dirtyMask & (1u << 1)) != 0)
        {
            _racePath.Serialize(writer);
        }
        if((_dirtyMask & (1u << 2)) != 0)
        {
            _eyeMaterialPath.Serialize(writer);
        }
        if((_dirtyMask & (1u << 3)) != 0)
        {
            _faceMorphsSourcePath.Serialize(writer);
        }
        if((_dirtyMask & (1u << 4)) != 0)
        {
            _faceBaseMeshPath.Serialize(writer);
        }
        if((_dirtyMask & (1u << 5)) != 0)
        {
            _skinParameterDefinitionsPath.Serialize(writer);
        }
        if((_dirtyMask & (1u << 6)) != 0)
        {
            _hairPath.Serialize(writer);
        }
        if((_dirtyMask & (1u << 7)) != 0)
        {
            _eyebrowsPath.Serialize(writer);
        }
        if((_dirtyMask & (1u << 8)) != 0)
        {
            _mustachePath.Serialize(writer);
        }
        if((_dirtyMask & (1u << 9)) != 0)
        {
            _beardPath.Serialize(writer);
        }
        // Each int is written with Put(int) as four bytes, paired with GetInt on the read side.
        if((_dirtyMask & (1u << 10)) != 0)
        {
            writer.Put(_senescenceLevel);
        }
        if((_dirtyMask & (1u << 11)) != 0)
        {
            writer.Put(_customisationEyeMaterialIndex);
        }
        if((_dirtyMask & (1u << 12)) != 0)
        {
            writer.Put(_customisationHairIndex);
        }
        if((_dirtyMask & (1u << 13)) != 0)
        {
            writer.Put(_customisationEyebrowsIndex);
        }
        if((_dirtyMask & (1u << 14)) != 0)
        {
            writer.Put(_customisationMustacheIndex);
        }
        if((_dirtyMask & (1u << 15)) != 0)
        {
            writer.Put(_customisationBeardIndex);
        }
        #endregion
        #region Method writes

        if((_dirtyMask & (1u << 16)) != 0)
        {
            // An uncreated map is sent as count zero, so the reader still gets a well-formed entry
            // and passes an empty map to the setter.
            var valuesCount = _faceMorph.IsCreated ? _faceMorph.Count : 0;
            writer.Put(valuesCount);
            // The count is taken before enumeration, so the map must not change between here and
            // the loop's end. Otherwise the reader would expect a different number of pairs than
            // were written.
            if(valuesCount > 0)
            {
                foreach(var value in _faceMorph)
                {
                    var key = value.Key;
                    var val = value.Value;
                    key.Serialize(writer);
                    writer.Put(val);
                }
            }
        }

        if((_dirtyMask & (1u << 17)) != 0)
        {
            var valuesCount = _skinParam.IsCreated ? _skinParam.Count : 0;
            writer.Put(valuesCount);
            if(valuesCount > 0)
            {
                foreach(var value in _skinParam)
                {
                    var key = value.Key;
                    var val = value.Value;
                    key.Serialize(writer);
                    writer.Put(val);
                }
            }
        }

        // Skin color values use the Vector4 Serialize extension, which the reader mirrors with
        // Deserialize.
        if((_dirtyMask & (1u << 18)) != 0)
        {
            var valuesCount = _skinColor.IsCreated ? _skinColor.Count : 0;
            writer.Put(valuesCount);
            if(valuesCount > 0)
            {
                foreach(var value in _skinColor)
                {
                    var key = value.Key;
                    var val = value.Value;
                    key.Serialize(writer);
                    val.Serialize(writer);
                }
            }
        }

        if((_dirtyMask & (1u << 19)) != 0)
        {
            var valuesCount = _boneScaling.IsCreated ? _boneScaling.Count : 0;
            writer.Put(valuesCount);
            if(valuesCount > 0)
            {
                foreach(var value in _boneScaling)
                {
                    var key = value.Key;
                    var val = value.Value;
                    key.Serialize(writer);
                    writer.Put(val);
                }
            }
        }

        if((_dirtyMask & (1u << 20)) != 0)
        {
            var valuesCount = _faceMatOverride.IsCreated ? _faceMatOverride.Count : 0;
            writer.Put(valuesCount);
            if(valuesCount > 0)
            {
                foreach(var value in _faceMatOverride)
                {
                    var key = value.Key;
                    var val = value.Value;
                    key.Serialize(writer);
                    val.Serialize(writer);
                }
            }
        }

        // Hair color is the last entry in the stream. The sequence of bits here and in ReadDelta
        // must stay identical from bit 0 through bit 21.
        if((_dirtyMask & (1u << 21)) != 0)
        {
            var valuesCount = _hairColor.IsCreated ? _hairColor.Count : 0;
            writer.Put(valuesCount);
            if(valuesCount > 0)
            {
                foreach(var value in _hairColor)
                {
                    var key = value.Key;
                    var val = value.Value;
                    // The key is a byte, so Put writes one byte, matching GetByte in ReadDelta.
                    writer.Put(key);
                    val.Serialize(writer);
                }
            }
        }

        #endregion
    }
}
