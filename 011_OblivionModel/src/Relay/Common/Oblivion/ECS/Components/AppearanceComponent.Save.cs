/*
 * Saves and restores an appearance component and handles its bookkeeping: clearing dirty bits,
 * copying from another instance, and releasing its six native maps. WriteSave writes one object
 * with an entry per member. Each NativeString256 becomes a nested {wide, value} object and each
 * map becomes an array of {k, v} objects. ReadSave walks the same shape in the same order and
 * rebuilds each string from its text and wide flag. A top-level entry missing from the save leaves
 * that member as it was, while a map entry that is present replaces the map's contents. The dirty
 * mask is state shared by the three dirty members.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using LiteNetLib.Utils;
using BraviLor.Api.Attributes;
using BraviLor.Api.ECS.Components;
using BraviLor.Api.Extensions;
using BraviLor.Api.Generators;
using BraviLor.Api.Mapping.Tags;
using BraviLor.Api.Multiplayer.ECS.Components;
using BraviLor.Api.Multiplayer.Generators;
using BraviLor.Api.Saves;
using BraviLor.Api.Serialization;
using BraviLor.Native;
using BraviLor.Native.Container;
using Friflo.Engine.ECS;
using BraviLor.Relay.Common.Oblivion.ECS.Values;

namespace BraviLor.Relay.Common.Oblivion.ECS.Components;

public partial struct AppearanceComponent : IMappingContext<Entity>, INativeInit, ISaveTaggedComponent<AppearanceComponent>, IOwnershipBased
{
    /// <summary>
    /// Zeroes every bit of the mask at once, so IsDirty reads false until some bit is set again.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void ClearDirty() => _dirtyMask = 0;
    
    /// <summary>
    /// True when any bit of the mask is set, no matter which one.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool IsDirty => _dirtyMask != 0;

    /// <summary>
    /// Clears only the bit numbered field and leaves the others alone. For example, field 3 gives
    /// mask &amp; ~0b1000, which keeps bits 0–2 and 4 and up. The shift runs on a 32-bit unsigned
    /// value, so C# uses only the low five bits of field, and field 35 clears bit 3 as well.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void ClearDirty(int field) => _dirtyMask &= ~(1u << field);
    
    // remote Set behavior
    internal void Assign(in AppearanceComponent value)
    {
        // Scalars and paths are copied through their property setters, not straight into the
        // backing fields, so any setter logic runs once for each member copied here.
        Sex = value.Sex;
        RacePath = value.RacePath;
        EyeMaterialPath = value.EyeMaterialPath;
        FaceMorphsSourcePath = value.FaceMorphsSourcePath;
        FaceBaseMeshPath = value.FaceBaseMeshPath;
        SkinParameterDefinitionsPath = value.SkinParameterDefinitionsPath;
        HairPath = value.HairPath;
        EyebrowsPath = value.EyebrowsPath;
        MustachePath = value.MustachePath;
        BeardPath = value.BeardPath;
        SenescenceLevel = value.SenescenceLevel;
        CustomisationEyeMaterialIndex = value.CustomisationEyeMaterialIndex;
        CustomisationHairIndex = value.CustomisationHairIndex;
        CustomisationEyebrowsIndex = value.CustomisationEyebrowsIndex;
        CustomisationMustacheIndex = value.CustomisationMustacheIndex;
        CustomisationBeardIndex = value.CustomisationBeardIndex;
        // The six maps are copied through their Set methods rather than by assigning the source's
        // map values. Each source map is passed by readonly reference.
        SetFaceMorph(in value._faceMorph);
        SetSkinParam(in value._skinParam);
        SetSkinColor(in value._skinColor);
        SetBoneScaling(in value._boneScaling);
        SetFaceMatOverride(in value._faceMatOverride);
        SetHairColor(in value._hairColor);
    }
    
    /// <summary>
    /// Releases only the six maps. The scalar and path members are left untouched, and the
    /// component should not be used for map access afterwards.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void Dispose()
    {
        _faceMorph.Dispose();
        _skinParam.Dispose();
        _skinColor.Dispose();
        _boneScaling.Dispose();
        _faceMatOverride.Dispose();
        _hairColor.Dispose();
    }

    /// <summary>
    /// Constant save tag, the same for every instance and independent of the component's state.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public readonly string SaveName => "AppearanceComponent";

    /// <summary>
    /// Constant version number returned with the tag. It does not change with the contents being
    /// saved.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public readonly ushort SaveVersion => 1;

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void WriteSave(ISaveWriter writer, ISaveWriteContext context)
    {
        // Every entry name written below is the lookup key that ReadSave uses. Renaming one here
        // without renaming it there makes that member load as absent and keep its current value.
        writer.BeginObject();
        writer.Name("Sex");
        // The enum is narrowed to one byte. ReadSave casts it back the same way, so sex values
        // must fit in a byte to round-trip.
        writer.Write((byte)_sex);
        writer.Name("RacePath");
        // A path is stored as a nested object with the wide flag first and the ToString text
        // second. ReadSave needs both, in that order, to rebuild the string.
        writer.BeginObject();
        writer.Name("wide");
        writer.Write(_racePath.IsWide);
        writer.Name("value");
        writer.Write(_racePath.ToString());
        writer.EndObject();
        writer.Name("EyeMaterialPath");
        writer.BeginObject();
        writer.Name("wide");
        writer.Write(_eyeMaterialPath.IsWide);
        writer.Name("value");
        writer.Write(_eyeMaterialPath.ToString());
        writer.EndObject();
        writer.Name("FaceMorphsSourcePath");
        writer.BeginObject();
        writer.Name("wide");
        writer.Write(_faceMorphsSourcePath.IsWide);
        writer.Name("value");
        writer.Write(_faceMorphsSourcePath.ToString());
        writer.EndObject();
        writer.Name("FaceBaseMeshPath");
        writer.BeginObject();
        writer.Name("wide");
        writer.Write(_faceBaseMeshPath.IsWide);
        writer.Name("value");
        writer.Write(_faceBaseMeshPath.ToString());
        writer.EndObject();
        writer.Name("SkinParameterDefinitionsPath");
        writer.BeginObject();
        writer.Name("wide");
        writer.Write(_skinParameterDefinitionsPath.IsWide);
        writer.Name("value");
        writer.Write(_skinParameterDefinitionsPath.ToString());
        writer.EndObject();
        writer.Name("HairPath");
        writer.BeginObject();
        writer.Name("wide");
        writer.Write(_hairPath.IsWide);
        writer.Name("value");
        writer.Write(_hairPath.ToString());
        writer.EndObject();
        writer.Name("EyebrowsPath");
        writer.BeginObject();
        writer.Name("wide");
        writer.Write(_eyebrowsPath.IsWide);
        writer.Name("value");
        writer.Write(_eyebrowsPath.ToString());
        writer.EndObject();
        writer.Name("MustachePath");
        writer.BeginObject();
        writer.Name("wide");
        writer.Write(_mustachePath.IsWide);
        writer.Name("value");
        writer.Write(_mustachePath.ToString());
        writer.EndObject();
        writer.Name("BeardPath");
        writer.BeginObject();
        writer.Name("wide");
        writer.Write(_beardPath.IsWide);
        writer.Name("value");
        writer.Write(_beardPath.ToString());
        writer.EndObject();
        // The level and the five customisation indices are plain ints, written and read with no
        // nesting.
        writer.Name("SenescenceLevel");
        writer.Write(_senescenceLevel);
        writer.Name("CustomisationEyeMaterialIndex");
        writer.Write(_customisationEyeMaterialIndex);
        writer.Name("CustomisationHairIndex");
        writer.Write(_customisationHairIndex);
        writer.Name("CustomisationEyebrowsIndex");
        writer.Write(_customisationEyebrowsIndex);
        writer.Name("CustomisationMustacheIndex");
        writer.Write(_customisationMustacheIndex);
        writer.Name("CustomisationBeardIndex");
        writer.Write(_customisationBeardIndex);
        writer.Name("FaceMorph");
        // A map that was never created counts as zero entries. It is saved as an empty array and
        // never enumerated, so a missing map and an empty one produce the same output.
        int faceMorphCount = _faceMorph.IsCreated ? _faceMorph.Count : 0;
        writer.BeginArray(faceMorphCount);
        if (faceMorphCount > 0)
        {
            // Each pair becomes an object with key k, written as a path-style {wide, value}
            // object, and value v as a float. Entries appear in the map's own enumeration order.
            foreach (var kv in _faceMorph)
            {
                var k = kv.Key;
                var v = kv.Value;
                writer.BeginObject();
                writer.Name("k");
                writer.BeginObject();
                writer.Name("wide");
                writer.Write(k.IsWide);
                writer.Name("value");
                writer.Write(k.ToString());
                writer.EndObject();
                writer.Name("v");
                // A face-morph value is a single float, read back with ReadFloat.
                writer.Write(v);
                writer.EndObject();
            }
        }

        writer.EndArray();
        writer.Name("SkinParam");
        // Same scheme as FaceMorph: string keys with float values, and zero entries when the map
        // is not created.
        int skinParamCount = _skinParam.IsCreated ? _skinParam.Count : 0;
        writer.BeginArray(skinParamCount);
        if (skinParamCount > 0)
        {
            foreach (var kv in _skinParam)
            {
                var k = kv.Key;
                var v = kv.Value;
                writer.BeginObject();
                writer.Name("k");
                writer.BeginObject();
                writer.Name("wide");
                writer.Write(k.IsWide);
                writer.Name("value");
                writer.Write(k.ToString());
                writer.EndObject();
                writer.Name("v");
                writer.Write(v);
                writer.EndObject();
            }
        }

        writer.EndArray();
        writer.Name("SkinColor");
        int skinColorCount = _skinColor.IsCreated ? _skinColor.Count : 0;
        writer.BeginArray(skinColorCount);
        if (skinColorCount > 0)
        {
            foreach (var kv in _skinColor)
            {
                var k = kv.Key;
                var v = kv.Value;
                writer.BeginObject();
                writer.Name("k");
                writer.BeginObject();
                writer.Name("wide");
                writer.Write(k.IsWide);
                writer.Name("value");
                writer.Write(k.ToString());
                writer.EndObject();
                writer.Name("v");
                // Skin-colour values are Vector4s. They are written by their own WriteSave into
                // the v slot rather than as one primitive.
                v.WriteSave(writer, context);
                writer.EndObject();
            }
        }

        writer.EndArray();
        writer.Name("BoneScaling");
        // Bone scaling again pairs a string key with a float value, in the same k/v layout.
        int boneScalingCount = _boneScaling.IsCreated ? _boneScaling.Count : 0;
        writer.BeginArray(boneScalingCount);
        if (boneScalingCount > 0)
        {
            foreach (var kv in _boneScaling)
            {
                var k = kv.Key;
                var v = kv.Value;
                writer.BeginObject();
                writer.Name("k");
                writer.BeginObject();
                writer.Name("wide");
                writer.Write(k.IsWide);
                writer.Name("value");
                writer.Write(k.ToString());
                writer.EndObject();
                writer.Name("v");
                writer.Write(v);
                writer.EndObject();
            }
        }

        writer.EndArray();
        writer.Name("FaceMatOverride");
        int faceMatOverrideCount = _faceMatOverride.IsCreated ? _faceMatOverride.Count : 0;
        writer.BeginArray(faceMatOverrideCount);
        if (faceMatOverrideCount > 0)
        {
            foreach (var kv in _faceMatOverride)
            {
                var k = kv.Key;
                var v = kv.Value;
                writer.BeginObject();
                writer.Name("k");
                writer.BeginObject();
                writer.Name("wide");
                writer.Write(k.IsWide);
                writer.Name("value");
                writer.Write(k.ToString());
                writer.EndObject();
                writer.Name("v");
                // Face-material overrides are the one map whose value is also a string, so v gets
                // the same nested {wide, value} object as k.
                writer.BeginObject();
                writer.Name("wide");
                writer.Write(v.IsWide);
                writer.Name("value");
                writer.Write(v.ToString());
                writer.EndObject();
                writer.EndObject();
            }
        }

        writer.EndArray();
        writer.Name("HairColor");
        int hairColorCount = _hairColor.IsCreated ? _hairColor.Count : 0;
        writer.BeginArray(hairColorCount);
        if (hairColorCount > 0)
        {
            foreach (var kv in _hairColor)
            {
                var k = kv.Key;
                var v = kv.Value;
                writer.BeginObject();
                writer.Name("k");
                // Hair-colour keys are bytes written directly rather than strings, so this map's k
                // has no nested object.
                writer.Write(k);
                writer.Name("v");
                v.WriteSave(writer, context);
                writer.EndObject();
            }
        }

        writer.EndArray();
        // Closes the top-level object opened at the start, after all six map arrays.
        writer.EndObject();
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ReadSave(ISaveReader reader, ISaveLoadContext context)
    {
        // Reads the same top-level object that WriteSave produces, checking entries in the order
        // they were written.
        reader.BeginObject();
        // TryName makes each top-level entry optional. For example, a save with no SenescenceLevel
        // entry leaves _senescenceLevel at whatever it held before this call.
        if (reader.TryName("Sex"))
            _sex = (CharacterSex)reader.ReadByte();
        if (reader.TryName("RacePath"))
        {
            reader.BeginObject();
            // Inside a path object, Name is used rather than TryName, so both wide and value are
            // required and must come in the order WriteSave wrote them.
            reader.Name("wide");
            bool racePathWide = reader.ReadBool();
            reader.Name("value");
            string racePathValue = reader.ReadString();
            // The stored text and wide flag are combined into a new NativeString256 that replaces
            // the member.
            _racePath = new NativeString256(racePathValue, racePathWide);
            reader.EndObject();
        }

        if (reader.TryName("EyeMaterialPath"))
        {
            reader.BeginObject();
            reader.Name("wide");
            bool eyeMaterialPathWide = reader.ReadBool();
            reader.Name("value");
            string eyeMaterialPathValue = reader.ReadString();
            _eyeMaterialPath = new NativeString256(eyeMaterialPathValue, eyeMaterialPathWide);
            reader.EndObject();
        }

        if (reader.TryName("FaceMorphsSourcePath"))
        {
            reader.BeginObject();
            reader.Name("wide");
            bool faceMorphsSourcePathWide = reader.ReadBool();
            reader.Name("value");
            string faceMorphsSourcePathValue = reader.ReadString();
            _faceMorphsSourcePath = new NativeString256(faceMorphsSourcePathValue, faceMorphsSourcePathWide);
            reader.EndObject();
        }

        if (reader.TryName("FaceBaseMeshPath"))
        {
            reader.BeginObject();
            reader.Name("wide");
            bool faceBaseMeshPathWide = reader.ReadBool();
            reader.Name("value");
            string faceBaseMeshPathValue = reader.ReadString();
            _faceBaseMeshPath = new NativeString256(faceBaseMeshPathValue, faceBaseMeshPathWide);
            reader.EndObject();
        }

        if (reader.TryName("SkinParameterDefinitionsPath"))
        {
            reader.BeginObject();
            reader.Name("wide");
            bool skinParameterDefinitionsPathWide = reader.ReadBool();
            reader.Name("value");
            string skinParameterDefinitionsPathValue = reader.ReadString();
            _skinParameterDefinitionsPath = new NativeString256(skinParameterDefinitionsPathValue, skinParameterDefinitionsPathWide);
            reader.EndObject();
        }

        if (reader.TryName("HairPath"))
        {
            reader.BeginObject();
            reader.Name("wide");
            bool hairPathWide = reader.ReadBool();
            reader.Name("value");
            string hairPathValue = reader.ReadString();
            _hairPath = new NativeString256(hairPathValue, hairPathWide);
            reader.EndObject();
        }

        if (reader.TryName("EyebrowsPath"))
        {
            reader.BeginObject();
            reader.Name("wide");
            bool eyebrowsPathWide = reader.ReadBool();
            reader.Name("value");
            string eyebrowsPathValue = reader.ReadString();
            _eyebrowsPath = new NativeString256(eyebrowsPathValue, eyebrowsPathWide);
            reader.EndObject();
        }

        if (reader.TryName("MustachePath"))
        {
            reader.BeginObject();
            reader.Name("wide");
            bool mustachePathWide = reader.ReadBool();
            reader.Name("value");
            string mustachePathValue = reader.ReadString();
            _mustachePath = new NativeString256(mustachePathValue, mustachePathWide);
            reader.EndObject();
        }

        if (reader.TryName("BeardPath"))
        {
            reader.BeginObject();
            reader.Name("wide");
            bool beardPathWide = reader.ReadBool();
            reader.Name("value");
            string beardPathValue = reader.ReadString();
            _beardPath = new NativeString256(beardPathValue, beardPathWide);
            reader.EndObject();
        }

        // The six int members are read with ReadInt, matching their plain writes.
        if (reader.TryName("SenescenceLevel"))
            _senescenceLevel = reader.ReadInt();
        if (reader.TryName("CustomisationEyeMaterialIndex"))
            _customisationEyeMaterialIndex = reader.ReadInt();
        if (reader.TryName("CustomisationHairIndex"))
            _customisationHairIndex = reader.ReadInt();
        if (reader.TryName("CustomisationEyebrowsIndex"))
            _customisationEyebrowsIndex = reader.ReadInt();
        if (reader.TryName("CustomisationMustacheIndex"))
            _customisationMustacheIndex = reader.ReadInt();
        if (reader.TryName("CustomisationBeardIndex"))
            _customisationBeardIndex = reader.ReadInt();
        if (reader.TryName("FaceMorph"))
        {
            reader.BeginArray();
            // The map is emptied only when its entry is present. A save without FaceMorph keeps
            // the existing morphs, whereas an empty FaceMorph array clears them.
            _faceMorph.Clear();
            while (reader.HasMoreElements())
            {
                reader.BeginObject();
                // Key and value are reset to defaults for each element before that element's
                // fields are read.
                NativeString256 k = default;
                float v = default;
                reader.Name("k");
                reader.BeginObject();
                reader.Name("wide");
                bool kWide = reader.ReadBool();
                reader.Name("value");
                string kValue = reader.ReadString();
                k = new NativeString256(kValue, kWide);
                reader.EndObject();
                reader.Name("v");
                v = reader.ReadFloat();
                reader.EndObject();
                // Each pair is added as soon as it is read, with the key passed by reference, so
                // elements go in in saved order.
                _faceMorph.Add(ref k, v);
            }

            reader.EndArray();
        }

        if (reader.TryName("SkinParam"))
        {
            reader.BeginArray();
            // Skin parameters use the same clear-then-add pattern, with string keys and float
            // values.
            _skinParam.Clear();
            while (reader.HasMoreElements())
            {
                reader.BeginObject();
                NativeString256 k = default;
                float v = default;
                reader.Name("k");
                reader.BeginObject();
                reader.Name("wide");
                bool kWide = reader.ReadBool();
                reader.Name("value");
                string kValue = reader.ReadString();
                k = new NativeString256(kValue, kWide);
                reader.EndObject();
                reader.Name("v");
                v = reader.ReadFloat();
                reader.EndObject();
                _skinParam.Add(ref k, v);
            }

            reader.EndArray();
        }

        if (reader.TryName("SkinColor"))
        {
            reader.BeginArray();
            // Skin colours are cleared and rebuilt. Each value is a Vector4 filled by its own
            // ReadSave.
            _skinColor.Clear();
            while (reader.HasMoreElements())
            {
                reader.BeginObject();
                NativeString256 k = default;
                System.Numerics.Vector4 v = default;
                reader.Name("k");
                reader.BeginObject();
                reader.Name("wide");
                bool kWide = reader.ReadBool();
                reader.Name("value");
                string kValue = reader.ReadString();
                k = new NativeString256(kValue, kWide);
                reader.EndObject();
                reader.Name("v");
                // The local vector is filled in place by ReadSave. It then holds the saved
                // components before it is added to the map.
                v.ReadSave(reader, context);
                reader.EndObject();
                _skinColor.Add(ref k, v);
            }

            reader.EndArray();
        }

        if (reader.TryName("BoneScaling"))
        {
            reader.BeginArray();
            // Bone scaling is rebuilt the same way as face morphs, from string keys and float
            // values.
            _boneScaling.Clear();
            while (reader.HasMoreElements())
            {
                reader.BeginObject();
                NativeString256 k = default;
                float v = default;
                reader.Name("k");
                reader.BeginObject();
                reader.Name("wide");
                bool kWide = reader.ReadBool();
                reader.Name("value");
                string kValue = reader.ReadString();
                k = new NativeString256(kValue, kWide);
                reader.EndObject();
                reader.Name("v");
                v = reader.ReadFloat();
                reader.EndObject();
                _boneScaling.Add(ref k, v);
            }

            reader.EndArray();
        }

        if (reader.TryName("FaceMatOverride"))
        {
            reader.BeginArray();
            // Face-material overrides read two nested string objects per element, first k and then
            // v, both with the wide-then-value order.
            _faceMatOverride.Clear();
            while (reader.HasMoreElements())
            {
                reader.BeginObject();
                NativeString256 k = default;
                NativeString256 v = default;
                reader.Name("k");
                reader.BeginObject();
                reader.Name("wide");
                bool kWide = reader.ReadBool();
                reader.Name("value");
                string kValue = reader.ReadString();
                k = new NativeString256(kValue, kWide);
                reader.EndObject();
                reader.Name("v");
                reader.BeginObject();
                reader.Name("wide");
                bool vWide = reader.ReadBool();
                reader.Name("value");
                string vValue = reader.ReadString();
                v = new NativeString256(vValue, vWide);
                reader.EndObject();
                // This closes the element object, not the inner v object closed just above, so the
                // two EndObject calls must stay paired with their BeginObject calls.
                reader.EndObject();
                _faceMatOverride.Add(ref k, v);
            }

            reader.EndArray();
        }

        if (reader.TryName("HairColor"))
        {
            reader.BeginArray();
            // Hair colours are cleared and rebuilt with byte keys read by ReadByte and Vector4
            // values filled by ReadSave.
            _hairColor.Clear();
            while (reader.HasMoreElements())
            {
                reader.BeginObject();
                byte k = 0;
                System.Numerics.Vector4 v = default;
                reader.Name("k");
                k = reader.ReadByte();
                reader.Name("v");
                v.ReadSave(reader, context);
                reader.EndObject();
                _hairColor.Add(ref k, v);
            }

            reader.EndArray();
        }

        // Closes the top-level object once all optional entries have been checked.
        reader.EndObject();
    }
}
