/*
 * Holds a character's name, race, sex flag, class and birthsign as one networked, savable ECS
 * struct, and records which fields changed in two five-bit masks. The dirty mask marks fields
 * changed since the last ClearDirty, and the API mask marks fields changed through the API path.
 * Writes that go through a property or a *_SetFromApi method set these bits, and
 * WriteDelta/ReadDelta send and apply only the dirty fields. The tracking readers compare a
 * write-context time with per-field timestamps kept in the nested ChangeComponent, so an incoming
 * value that is older than the last recorded change is read but discarded. Serialize/Deserialize
 * carry full snapshots, and WriteSave/ReadSave store named save fields.
 */
using System;
using LiteNetLib;
using LiteNetLib.Utils;
using BraviLor.Api.Attributes;
using BraviLor.Api.Mapping.Tags;
using BraviLor.Api.Multiplayer;
using BraviLor.Api.Multiplayer.ECS.Components;
using BraviLor.Api.Multiplayer.Generators;
using BraviLor.Api.Serialization;
using BraviLor.Native.Serialization;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using BraviLor.Api.Generators;
using BraviLor.Api.Saves;
using BraviLor.Native.Container;
using BraviLor.Api.Mapping.Data;

namespace BraviLor.Relay.Common.Oblivion.ECS.Components;

[EditorBrowsable(EditorBrowsableState.Never)]
[NativeComponent]
[DeriveINetworkedComponent(SerializableMode.Full | SerializableMode.OnlyFields)]
[DeriveSavableComponent]
public struct CharacterIdentityComponent : IOwnershipBased, IMappingContext<Friflo.Engine.ECS.Entity>, ISaveTaggedComponent<CharacterIdentityComponent>, INetworkedComponent, IReadyComponent, Friflo.Engine.ECS.IComponent, INetSerializable, ISavableComponent, ISaveSerializable
{
    /// <summary>
    /// One bit per field, in declaration order: Name 1, Race 2, IsFemale 4, Class 8, Birthsign 16.
    /// A bit is set when a setter actually changes the value, and it is cleared only by ClearDirty.
    /// </summary>
    private byte _dirtyMask;
    /// <summary>
    /// Uses the same bit layout as _dirtyMask. A bit is set by *_SetFromApi on a real change, or by
    /// an ordinary setter when the current write context has AutoMarkApiOnWrite on. The Fields
    /// predicates read it.
    /// </summary>
    private byte _apiMask;

    /// <summary>
    /// Names the type that holds this component's per-field timestamps, which the conflict resolver
    /// fetches with GetChangeComponent&lt;ChangeComponent&gt;(id).
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Type GetChangeComponent() => typeof(ChangeComponent);

    private NativeString256 _name;
    private FormId _race;
    [BoolNativeAccessMethods]
    private byte _isFemale;
    private FormId _class;
    private FormId _birthsign;

    private bool IsNameDirty() => (_dirtyMask & (1 << 0)) != 0;
    /// <summary>
    /// Sets the Name bit even when the value has not changed, unlike the Name setter, which first
    /// compares the old and new values.
    /// </summary>
    private void SetNameDirty()
    {
        _dirtyMask |= 1 << 0;
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= 1 << 0;
    }
    public NativeString256 Name
    {
        get => _name;
        // Writing an equal value leaves both masks unchanged, so a later WriteDelta does not
        // resend it.
        set
        {
            if (!_name.Equals(value))
            {
                _name = value;
                _dirtyMask |= 1 << 0;
                if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= 1 << 0;
            }
        }
    }

    /// <summary>
    /// Used through Fields.Name. The API bit is set on a real change whatever AutoMarkApiOnWrite
    /// says, and the timestamp for entity id is stamped even when the value is equal, so an API
    /// write of the same value still wins against older remote updates.
    /// </summary>
    private void Name_SetFromApi(NativeString256 value, int id)
    {
        if (!_name.Equals(value))
        {
            _name = value;
            _dirtyMask |= 1 << 0;
            _apiMask |= 1 << 0;
        }
        // With no ConflictResolver, the ?. skips the timestamp store entirely.
        ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).NameLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void NameNotifyChanged(int id)
    {
        ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).NameLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }

    private bool IsRaceDirty() => (_dirtyMask & (1 << 1)) != 0;
    private void SetRaceDirty()
    {
        _dirtyMask |= 1 << 1;
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= 1 << 1;
    }
    public FormId Race
    {
        get => _race;
        set
        {
            if (!_race.Equals(value))
            {
                _race = value;
                _dirtyMask |= 1 << 1;
                if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= 1 << 1;
            }
        }
    }

    /// <summary>
    /// Works like Name_SetFromApi for bit 1 and RaceLastChanged.
    /// </summary>
    private void Race_SetFromApi(FormId value, int id)
    {
        if (!_race.Equals(value))
        {
            _race = value;
            _dirtyMask |= 1 << 1;
            _apiMask |= 1 << 1;
        }
        ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).RaceLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void RaceNotifyChanged(int id)
    {
        ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).RaceLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }

    private bool IsIsFemaleDirty() => (_dirtyMask & (1 << 2)) != 0;
    private void SetIsFemaleDirty()
    {
        _dirtyMask |= 1 << 2;
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= 1 << 2;
    }
    public bool IsFemale
    {
        get => _isFemale != 0;
        // Compares as bool, so a stored byte of 2 and an incoming true count as equal and nothing
        // is marked. A real change normalizes the stored byte to 1.
        set
        {
            if ((_isFemale != 0) != value)
            {
                _isFemale = (byte)(value ? 1 : 0);
                _dirtyMask |= 1 << 2;
                if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= 1 << 2;
            }
        }
    }

    /// <summary>
    /// Works like Name_SetFromApi for bit 2 and IsFemaleLastChanged, and stores the value as byte 0
    /// or 1.
    /// </summary>
    private void IsFemale_SetFromApi(bool value, int id)
    {
        if ((_isFemale != 0) != value)
        {
            _isFemale = (byte)(value ? 1 : 0);
            _dirtyMask |= 1 << 2;
            _apiMask |= 1 << 2;
        }
        ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).IsFemaleLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void IsFemaleNotifyChanged(int id)
    {
        ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).IsFemaleLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }

    private bool IsClassDirty() => (_dirtyMask & (1 << 3)) != 0;
    private void SetClassDirty()
    {
        _dirtyMask |= 1 << 3;
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= 1 << 3;
    }
    public FormId Class
    {
        get => _class;
        set
        {
            if (!_class.Equals(value))
            {
                _class = value;
                _dirtyMask |= 1 << 3;
                if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= 1 << 3;
            }
        }
    }

    /// <summary>
    /// Works like Name_SetFromApi for bit 3 and ClassLastChanged.
    /// </summary>
    private void Class_SetFromApi(FormId value, int id)
    {
        if (!_class.Equals(value))
        {
            _class = value;
            _dirtyMask |= 1 << 3;
            _apiMask |= 1 << 3;
        }
        ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).ClassLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ClassNotifyChanged(int id)
    {
        ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).ClassLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }

    private bool IsBirthsignDirty() => (_dirtyMask & (1 << 4)) != 0;
    private void SetBirthsignDirty()
    {
        _dirtyMask |= 1 << 4;
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= 1 << 4;
    }
    public FormId Birthsign
    {
        get => _birthsign;
        set
        {
            if (!_birthsign.Equals(value))
            {
                _birthsign = value;
                _dirtyMask |= 1 << 4;
                if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= 1 << 4;
            }
        }
    }

    /// <summary>
    /// Works like Name_SetFromApi for bit 4 and BirthsignLastChanged.
    /// </summary>
    private void Birthsign_SetFromApi(FormId value, int id)
    {
        if (!_birthsign.Equals(value))
        {
            _birthsign = value;
            _dirtyMask |= 1 << 4;
            _apiMask |= 1 << 4;
        }
        ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).BirthsignLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void BirthsignNotifyChanged(int id)
    {
        ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).BirthsignLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ClearApiFlag()
    {
        _apiMask = 0;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ClearApiFlag(int field)
    {
        // field is a bit index from 0 to 4 in the order of the Fields table. Example: a mask of
        // 0b10101 with field 2 becomes 0b10101 & ~0b00100 = 0b10001.
        _apiMask = (byte)(_apiMask & ~(1 << field));
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public readonly bool ChangedFromApi => _apiMask != 0;

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void MarkChangedFromApi()
    {
        // Overwrites rather than merges, so API bits for fields that are not dirty are cleared. A
        // dirty mask of 0b00011 gives an API mask of exactly 0b00011.
        _apiMask = _dirtyMask;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void MarkAllChangedFromApi()
    {
        // 0b11111 is 31, covering all five field bits and none of the three unused high bits.
        _apiMask = 0b11111;
    }

    /// <summary>
    /// Full snapshot in a fixed order: Name, Race, the IsFemale byte, Class, Birthsign. Deserialize
    /// and DeserializeTracking read back in this same order, so the three must be changed together.
    /// </summary>
    public void Serialize(NetDataWriter writer)
    {
        _name.Serialize(writer);
        _race.Serialize(writer);
        writer.Put(_isFemale);
        _class.Serialize(writer);
        _birthsign.Serialize(writer);
    }

    /// <summary>
    /// Assigns through the property setters, so only fields that differ from the current values
    /// become dirty. With AutoMarkApiOnWrite on, those fields also get API bits. Any nonzero
    /// IsFemale byte reads as true.
    /// </summary>
    public void Deserialize(NetDataReader reader)
    {
        var localName = new NativeString256();
        localName.Deserialize(reader);
        Name = localName;
        var localRace = new FormId();
        localRace.Deserialize(reader);
        Race = localRace;
        var localIsFemale = false;
        localIsFemale = reader.GetByte() != 0;
        IsFemale = localIsFemale;
        var localClass = new FormId();
        localClass.Deserialize(reader);
        Class = localClass;
        var localBirthsign = new FormId();
        localBirthsign.Deserialize(reader);
        Birthsign = localBirthsign;
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void DeserializeTracking(NetDataReader reader, int id)
    {
        // Ties apply: with a recorded time of 100, an observed time of 100 overwrites Name and
        // re-stamps it as 100, while an observed time of 99 leaves Name as it is.
        if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).NameLastChanged ?? 0))
        {
            var localName = new NativeString256();
            localName.Deserialize(reader);
            Name = localName;
            ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).NameLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
        else
        {
            // The skipped value must still be read, or every later field would be read from the
            // wrong position in the stream.
            var localName = new NativeString256();
            localName.Deserialize(reader);
        }

        if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).RaceLastChanged ?? 0))
        {
            var localRace = new FormId();
            localRace.Deserialize(reader);
            Race = localRace;
            ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).RaceLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
        else
        {
            var localRace = new FormId();
            localRace.Deserialize(reader);
        }

        // A skipped IsFemale still consumes its one byte for the same reason.
        if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).IsFemaleLastChanged ?? 0))
        {
            bool localIsFemale = false;
            localIsFemale = reader.GetByte() != 0;
            IsFemale = localIsFemale;
            ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).IsFemaleLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
        else
        {
            bool localIsFemale = false;
            localIsFemale = reader.GetByte() != 0;
        }

        if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).ClassLastChanged ?? 0))
        {
            var localClass = new FormId();
            localClass.Deserialize(reader);
            Class = localClass;
            ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).ClassLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
        else
        {
            var localClass = new FormId();
            localClass.Deserialize(reader);
        }

        // The last field is handled the same way. After this block the reader has consumed exactly
        // what Serialize wrote.
        if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).BirthsignLastChanged ?? 0))
        {
            var localBirthsign = new FormId();
            localBirthsign.Deserialize(reader);
            Birthsign = localBirthsign;
            ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).BirthsignLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
        else
        {
            var localBirthsign = new FormId();
            localBirthsign.Deserialize(reader);
        }

    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void WriteDelta(NetDataWriter writer)
    {
        byte dirtyMask = _dirtyMask;
        writer.Put(dirtyMask);

        if ((_dirtyMask & (1 << 0)) != 0)
            _name.Serialize(writer);

        if ((_dirtyMask & (1 << 1)) != 0)
            _race.Serialize(writer);

        // The raw byte is sent, so a nonzero value other than 1 arrives as true on the reading
        // side.
        if ((_dirtyMask & (1 << 2)) != 0)
            writer.Put(_isFemale);

        if ((_dirtyMask & (1 << 3)) != 0)
            _class.Serialize(writer);

        if ((_dirtyMask & (1 << 4)) != 0)
            _birthsign.Serialize(writer);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ReadDelta(NetDataReader reader)
    {
        byte dirtyMask = reader.GetByte();
        if ((dirtyMask & (1 << 0)) != 0)
        {
            var localName = new NativeString256();
            localName.Deserialize(reader);
            Name = localName;
        }
        if ((dirtyMask & (1 << 1)) != 0)
        {
            var localRace = new FormId();
            localRace.Deserialize(reader);
            Race = localRace;
        }
        if ((dirtyMask & (1 << 2)) != 0)
        {
            bool localIsFemale = false;
            localIsFemale = reader.GetByte() != 0;
            IsFemale = localIsFemale;
        }
        if ((dirtyMask & (1 << 3)) != 0)
        {
            var localClass = new FormId();
            localClass.Deserialize(reader);
            Class = localClass;
        }
        if ((dirtyMask & (1 << 4)) != 0)
        {
            var localBirthsign = new FormId();
            localBirthsign.Deserialize(reader);
            Birthsign = localBirthsign;
        }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ReadDeltaTracking(NetDataReader reader, int id)
    {
        byte dirtyMask = reader.GetByte();
        if ((dirtyMask & (1 << 0)) != 0)
        {
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).NameLastChanged ?? 0))
            {
                var localName = new NativeString256();
                localName.Deserialize(reader);
                Name = localName;
                ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).NameLastChanged = ComponentWriteContext.Current.LastObservedTime;
            }
            else
            {
                var localName = new NativeString256();
                localName.Deserialize(reader);
            }
        }
        if ((dirtyMask & (1 << 1)) != 0)
        {
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).RaceLastChanged ?? 0))
            {
                var localRace = new FormId();
                localRace.Deserialize(reader);
                Race = localRace;
                ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).RaceLastChanged = ComponentWriteContext.Current.LastObservedTime;
            }
            else
            {
                var localRace = new FormId();
                localRace.Deserialize(reader);
            }
        }
        if ((dirtyMask & (1 << 2)) != 0)
        {
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).IsFemaleLastChanged ?? 0))
            {
                bool localIsFemale = false;
                localIsFemale = reader.GetByte() != 0;
                IsFemale = localIsFemale;
                ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).IsFemaleLastChanged = ComponentWriteContext.Current.LastObservedTime;
            }
            else
            {
                // Reads and drops the byte to keep the stream position.
                bool localIsFemale = false;
                localIsFemale = reader.GetByte() != 0;
            }
        }
        if ((dirtyMask & (1 << 3)) != 0)
        {
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).ClassLastChanged ?? 0))
            {
                var localClass = new FormId();
                localClass.Deserialize(reader);
                Class = localClass;
                ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).ClassLastChanged = ComponentWriteContext.Current.LastObservedTime;
            }
            else
            {
                var localClass = new FormId();
                localClass.Deserialize(reader);
            }
        }
        if ((dirtyMask & (1 << 4)) != 0)
        {
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).BirthsignLastChanged ?? 0))
            {
                var localBirthsign = new FormId();
                localBirthsign.Deserialize(reader);
                Birthsign = localBirthsign;
                ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).BirthsignLastChanged = ComponentWriteContext.Current.LastObservedTime;
            }
            else
            {
                var localBirthsign = new FormId();
                localBirthsign.Deserialize(reader);
            }
        }
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ClearDirty()
    {
        // Clears the bits for all five fields at once. The API mask is kept, so ChangedFromApi can
        // still be true afterward.
        _dirtyMask = 0;
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool IsDirty => _dirtyMask != 0;

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ClearDirty(int field)
    {
        _dirtyMask = (byte)(_dirtyMask & ~(1 << field));
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    [Friflo.Engine.ECS.ComponentKey("CharacterIdentityComponent.ChangeComponent")]
    public struct ChangeComponent : Friflo.Engine.ECS.IComponent
    {
        public uint NameLastChanged;
        public uint RaceLastChanged;
        public uint IsFemaleLastChanged;
        public uint ClassLastChanged;
        public uint BirthsignLastChanged;
    }

    /// <summary>
    /// Copies through the setters rather than by plain struct assignment, so the dirty masks and
    /// API bits show which fields actually differed. The masks of value are not copied.
    /// </summary>
    internal void Assign(in CharacterIdentityComponent value)
    {
        Name = value.Name;
        Race = value.Race;
        IsFemale = value.IsFemale;
        Class = value.Class;
        Birthsign = value.Birthsign;
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public readonly string SaveName => "CharacterIdentityComponent";

    [EditorBrowsable(EditorBrowsableState.Never)]
    public readonly ushort SaveVersion => 1;

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void WriteSave(ISaveWriter writer, ISaveWriteContext context)
    {
        writer.BeginObject();
        writer.Name("Name");
        writer.BeginObject();
        writer.Name("wide"); writer.Write(_name.IsWide);
        writer.Name("value"); writer.Write(_name.ToString());
        writer.EndObject();
        writer.Name("Race");
        _race.WriteSave(writer, context);
        writer.Name("IsFemale"); writer.Write(_isFemale);
        writer.Name("Class");
        _class.WriteSave(writer, context);
        writer.Name("Birthsign");
        _birthsign.WriteSave(writer, context);
        writer.EndObject();
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ReadSave(ISaveReader reader, ISaveLoadContext context)
    {
        reader.BeginObject();
        // The keys "wide" and "value" must match the order WriteSave uses inside the nested Name
        // object.
        if (reader.TryName("Name")) { reader.BeginObject(); reader.Name("wide"); var wide = reader.ReadBool(); reader.Name("value"); var value = reader.ReadString(); _name = new NativeString256(value, wide); reader.EndObject(); }
        if (reader.TryName("Race")) { _race.ReadSave(reader, context); }
        // The byte is stored exactly as read, without being normalized to 0 or 1.
        if (reader.TryName("IsFemale")) { _isFemale = reader.ReadByte(); }
        if (reader.TryName("Class")) { _class.ReadSave(reader, context); }
        if (reader.TryName("Birthsign")) { _birthsign.ReadSave(reader, context); }
        reader.EndObject();
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static class Fields
    {
        public static readonly Field<CharacterIdentityComponent, NativeString256> Name =
            new(0, static c => c.Name, static (ref CharacterIdentityComponent c, NativeString256 v) => c.Name = v, static (ref CharacterIdentityComponent c, NativeString256 v, int e) => c.Name_SetFromApi(v, e), static c => (c._apiMask & 1) != 0);

        public static readonly Field<CharacterIdentityComponent, FormId> Race =
            new(1, static c => c.Race, static (ref CharacterIdentityComponent c, FormId v) => c.Race = v, static (ref CharacterIdentityComponent c, FormId v, int e) => c.Race_SetFromApi(v, e), static c => (c._apiMask & 2) != 0);

        public static readonly Field<CharacterIdentityComponent, bool> IsFemale =
            new(2, static c => c.IsFemale, static (ref CharacterIdentityComponent c, bool v) => c.IsFemale = v, static (ref CharacterIdentityComponent c, bool v, int e) => c.IsFemale_SetFromApi(v, e), static c => (c._apiMask & 4) != 0);

        public static readonly Field<CharacterIdentityComponent, FormId> Class =
            new(3, static c => c.Class, static (ref CharacterIdentityComponent c, FormId v) => c.Class = v, static (ref CharacterIdentityComponent c, FormId v, int e) => c.Class_SetFromApi(v, e), static c => (c._apiMask & 8) != 0);

        public static readonly Field<CharacterIdentityComponent, FormId> Birthsign =
            new(4, static c => c.Birthsign, static (ref CharacterIdentityComponent c, FormId v) => c.Birthsign = v, static (ref CharacterIdentityComponent c, FormId v, int e) => c.Birthsign_SetFromApi(v, e), static c => (c._apiMask & 16) != 0);
    }
}
