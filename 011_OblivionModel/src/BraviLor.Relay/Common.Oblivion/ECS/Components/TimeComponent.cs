/*
 * Holds three synchronized time values (game hour, days passed and time scale) as a networked ECS
 * component, tracking per-field change bits so that only altered values need to be sent. Every
 * public setter ignores changes of 0.1 or less unless the value moves to or from zero, and on a
 * real change it sets a dirty bit and, when the current write context asks for it, an API bit.
 * Full serialization writes all three floats in a fixed order, while delta writes send a mask byte
 * followed by only the flagged floats. Tracking readers compare
 * ComponentWriteContext.Current.LastObservedTime with per-field timestamps kept in the nested
 * ChangeComponent and skip stale values while still consuming their bytes. The Fields table
 * exposes each value by an index that equals its bit position.
 */
using System;
using LiteNetLib.Utils;
using BraviLor.Api.Attributes;
using BraviLor.Api.Mapping.Data;
using BraviLor.Api.Multiplayer;
using BraviLor.Api.Multiplayer.ECS.Components;
using BraviLor.Api.Multiplayer.Generators;
using BraviLor.Api.Serialization;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace BraviLor.Relay.Common.Oblivion.ECS.Components;
[EditorBrowsable(EditorBrowsableState.Never)]
[NativeComponent(onPlayerQuit: false)]
[DeriveINetworkedComponent(SerializableMode.Synchronized | SerializableMode.Stateful)]
public struct TimeComponent : INetworkedComponent
{
    /// <summary>
    /// Bit 1 marks GameHour, bit 2 GameDaysPassed and bit 4 TimeScale. WriteDelta sends this mask
    /// unchanged, and only ClearDirty resets it, so bits build up across writes until a caller
    /// clears them.
    /// </summary>
    private byte _dirtyMask;
    /// <summary>
    /// Uses the same bit layout as _dirtyMask, but marks fields whose change counts as coming from
    /// the API. The Fields checks and ChangedFromApi read it, and it is reset only through the
    /// ClearApiFlag overloads.
    /// </summary>
    private byte _apiMask;
    private float _gameHour;
    private float _gameDaysPassed;
    private float _timeScale;

    [EditorBrowsable(EditorBrowsableState.Never)]
    public Type GetChangeComponent() => typeof(ChangeComponent);

    private bool IsGameHourDirty() => (_dirtyMask & 1) != 0;

    private void SetGameHourDirty()
    {
        _dirtyMask |= 1;
        // The API bit follows the context flag, so a plain property write counts as an API change
        // only while AutoMarkApiOnWrite is set.
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= 1;
    }

    public float GameHour
    {
        get => _gameHour;
        set
        {
            // For example, going from 12.0 to 12.05 differs by 0.05 and is dropped with no dirty
            // bit, going from 12.0 to 12.2 is stored, and going from 0.05 to 0 is stored because
            // zero-ness differs even though the gap is small.
            if ((_gameHour == 0f) != (value == 0f) || Math.Abs(_gameHour - value) > 0.1f)
            {
                _gameHour = value;
                SetGameHourDirty();
            }
        }
    }

    /// <summary>
    /// Unlike the setter, this sets the API bit whatever the context flag says, and it refreshes
    /// the change timestamp even when the threshold rejects the value.
    /// </summary>
    private void GameHour_SetFromApi(float value, int id)
    {
        if ((_gameHour == 0f) != (value == 0f) || Math.Abs(_gameHour - value) > 0.1f)
        {
            _gameHour = value;
            _dirtyMask |= 1;
            _apiMask |= 1;
        }
        GameHourNotifyChanged(id);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void GameHourNotifyChanged(int id)
    {
        // Stamps the entity's GameHourLastChanged with the context's LastObservedTime. Without a
        // conflict resolver nothing is recorded.
        if (ComponentWriteContext.Current.ConflictResolver != null) ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).GameHourLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }

    private bool IsGameDaysPassedDirty() => (_dirtyMask & 2) != 0;

    private void SetGameDaysPassedDirty()
    {
        _dirtyMask |= 2;
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= 2;
    }

    public float GameDaysPassed
    {
        get => _gameDaysPassed;
        set
        {
            if ((_gameDaysPassed == 0f) != (value == 0f) || Math.Abs(_gameDaysPassed - value) > 0.1f)
            {
                _gameDaysPassed = value;
                SetGameDaysPassedDirty();
            }
        }
    }

    private void GameDaysPassed_SetFromApi(float value, int id)
    {
        if ((_gameDaysPassed == 0f) != (value == 0f) || Math.Abs(_gameDaysPassed - value) > 0.1f)
        {
            _gameDaysPassed = value;
            _dirtyMask |= 2;
            _apiMask |= 2;
        }
        GameDaysPassedNotifyChanged(id);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void GameDaysPassedNotifyChanged(int id)
    {
        if (ComponentWriteContext.Current.ConflictResolver != null) ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).GameDaysPassedLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }

    private bool IsTimeScaleDirty() => (_dirtyMask & 4) != 0;

    private void SetTimeScaleDirty()
    {
        _dirtyMask |= 4;
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= 4;
    }

    public float TimeScale
    {
        get => _timeScale;
        set
        {
            if ((_timeScale == 0f) != (value == 0f) || Math.Abs(_timeScale - value) > 0.1f)
            {
                _timeScale = value;
                SetTimeScaleDirty();
            }
        }
    }

    private void TimeScale_SetFromApi(float value, int id)
    {
        if ((_timeScale == 0f) != (value == 0f) || Math.Abs(_timeScale - value) > 0.1f)
        {
            _timeScale = value;
            _dirtyMask |= 4;
            _apiMask |= 4;
        }
        TimeScaleNotifyChanged(id);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void TimeScaleNotifyChanged(int id)
    {
        if (ComponentWriteContext.Current.ConflictResolver != null) ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).TimeScaleLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ClearApiFlag() => _apiMask = 0;

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ClearApiFlag(int field) => _apiMask = (byte)(_apiMask & ~(1 << field));

    [EditorBrowsable(EditorBrowsableState.Never)]
    public readonly bool ChangedFromApi => _apiMask != 0;

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void MarkChangedFromApi() => _apiMask = _dirtyMask;

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void MarkAllChangedFromApi() => _apiMask = 7;

    /// <summary>
    /// Writes 12 bytes with no mask, in the order Deserialize reads them, so both methods must keep
    /// that order.
    /// </summary>
    public void Serialize(NetDataWriter writer)
    {
        writer.Put(_gameHour);
        writer.Put(_gameDaysPassed);
        writer.Put(_timeScale);
    }
    /// <summary>
    /// Assigns through the public setters, so the 0.1 threshold applies and only fields that really
    /// changed get dirty bits. API bits follow AutoMarkApiOnWrite.
    /// </summary>
    public void Deserialize(NetDataReader reader)
    {
        float _pkt_GameHour = 0;
        _pkt_GameHour = reader.GetFloat();
        GameHour = _pkt_GameHour;
        float _pkt_GameDaysPassed = 0;
        _pkt_GameDaysPassed = reader.GetFloat();
        GameDaysPassed = _pkt_GameDaysPassed;
        float _pkt_TimeScale = 0;
        _pkt_TimeScale = reader.GetFloat();
        TimeScale = _pkt_TimeScale;
    }
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void DeserializeTracking(NetDataReader reader, int id)
    {
        // A field is accepted only if the observed time is at least its stored last-changed time,
        // and with no resolver the comparison is against 0. If the stored time is 120 and the
        // observed time is 118, the float is still read and discarded so the next field lines up.
        // An accepted value moves its stamp forward to the observed time.
        if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).GameHourLastChanged ?? 0))
        {
            float _pkt_GameHour = 0;
            _pkt_GameHour = reader.GetFloat();
            GameHour = _pkt_GameHour;
            if (ComponentWriteContext.Current.ConflictResolver != null) ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).GameHourLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
        else {reader.GetFloat(); }
        if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).GameDaysPassedLastChanged ?? 0))
        {
            float _pkt_GameDaysPassed = 0;
            _pkt_GameDaysPassed = reader.GetFloat();
            GameDaysPassed = _pkt_GameDaysPassed;
            if (ComponentWriteContext.Current.ConflictResolver != null) ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).GameDaysPassedLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
        else {reader.GetFloat(); }
        if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).TimeScaleLastChanged ?? 0))
        {
            float _pkt_TimeScale = 0;
            _pkt_TimeScale = reader.GetFloat();
            TimeScale = _pkt_TimeScale;
            if (ComponentWriteContext.Current.ConflictResolver != null) ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).TimeScaleLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
        else {reader.GetFloat(); }
    }
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void WriteDelta(NetDataWriter writer)
    {
        // With a dirty mask of 5 this writes the byte 5, then GameHour, then TimeScale, which is 9
        // bytes. The mask is not cleared here, so ClearDirty must follow once the delta is sent or
        // the same fields go out again.
        byte mask = _dirtyMask;
        writer.Put(mask);
        if((_dirtyMask & (1 << 0)) != 0) writer.Put(_gameHour);
        if((_dirtyMask & (1 << 1)) != 0) writer.Put(_gameDaysPassed);
        if((_dirtyMask & (1 << 2)) != 0) writer.Put(_timeScale);
    }
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ReadDelta(NetDataReader reader)
    {
        // The mask comes from the stream, not from this instance, and its bits are tested in the
        // same order WriteDelta uses. A float is read only for set bits, so a mask of 0 consumes
        // just the byte.
        byte fieldMask = reader.GetByte();
        if((fieldMask & (1 << 0)) != 0)
        {
            float _pkt_GameHour = 0;
            _pkt_GameHour = reader.GetFloat();
            GameHour = _pkt_GameHour;
        }
        if((fieldMask & (1 << 1)) != 0)
        {
            float _pkt_GameDaysPassed = 0;
            _pkt_GameDaysPassed = reader.GetFloat();
            GameDaysPassed = _pkt_GameDaysPassed;
        }
        if((fieldMask & (1 << 2)) != 0)
        {
            float _pkt_TimeScale = 0;
            _pkt_TimeScale = reader.GetFloat();
            TimeScale = _pkt_TimeScale;
        }
    }
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ReadDeltaTracking(NetDataReader reader, int id)
    {
        // Combines delta masking with timestamp checks: a clear bit reads nothing, while a set bit
        // always consumes one float, whether it is applied or discarded as stale.
        byte fieldMask = reader.GetByte();
        if((fieldMask & (1 << 0)) != 0)
        {
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).GameHourLastChanged ?? 0))
            {
                float _pkt_GameHour = 0;
                _pkt_GameHour = reader.GetFloat();
                GameHour = _pkt_GameHour;
                if (ComponentWriteContext.Current.ConflictResolver != null) ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).GameHourLastChanged = ComponentWriteContext.Current.LastObservedTime;
            }
            else {reader.GetFloat(); }
        }
        if((fieldMask & (1 << 1)) != 0)
        {
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).GameDaysPassedLastChanged ?? 0))
            {
                float _pkt_GameDaysPassed = 0;
                _pkt_GameDaysPassed = reader.GetFloat();
                GameDaysPassed = _pkt_GameDaysPassed;
                if (ComponentWriteContext.Current.ConflictResolver != null) ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).GameDaysPassedLastChanged = ComponentWriteContext.Current.LastObservedTime;
            }
            else {reader.GetFloat(); }
        }
        if((fieldMask & (1 << 2)) != 0)
        {
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).TimeScaleLastChanged ?? 0))
            {
                float _pkt_TimeScale = 0;
                _pkt_TimeScale = reader.GetFloat();
                TimeScale = _pkt_TimeScale;
                if (ComponentWriteContext.Current.ConflictResolver != null) ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).TimeScaleLastChanged = ComponentWriteContext.Current.LastObservedTime;
            }
            else {reader.GetFloat(); }
        }
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ClearDirty() => _dirtyMask = 0;

    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool IsDirty => _dirtyMask != 0;

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ClearDirty(int field) => _dirtyMask = (byte)(_dirtyMask & ~(1 << field));

    /// <summary>
    /// Copies each value through its setter rather than its field, so the threshold decides which
    /// fields change and get dirty bits. Values within 0.1 of the current ones are left as they
    /// are.
    /// </summary>
    internal void Assign(in TimeComponent value)
    {
        GameHour = value.GameHour;
        GameDaysPassed = value.GameDaysPassed;
        TimeScale = value.TimeScale;
    }

    /// <summary>
    /// Each Field entry pairs its index, which matches its bit position, with a getter, a plain
    /// setter, an API setter that takes an entity id, and a check that reads the API bit.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public static class Fields
    {
        public static readonly Field<TimeComponent, float> GameHour = new Field<TimeComponent, float>(
            0,
            c => c.GameHour,
            (ref TimeComponent c, float v) => c.GameHour = v,
            (ref TimeComponent c, float v, int id) => c.GameHour_SetFromApi(v, id),
            c => (c._apiMask & 1) != 0);

        public static readonly Field<TimeComponent, float> GameDaysPassed = new Field<TimeComponent, float>(
            1,
            c => c.GameDaysPassed,
            (ref TimeComponent c, float v) => c.GameDaysPassed = v,
            (ref TimeComponent c, float v, int id) => c.GameDaysPassed_SetFromApi(v, id),
            c => (c._apiMask & 2) != 0);

        public static readonly Field<TimeComponent, float> TimeScale = new Field<TimeComponent, float>(
            2,
            c => c.TimeScale,
            (ref TimeComponent c, float v) => c.TimeScale = v,
            (ref TimeComponent c, float v, int id) => c.TimeScale_SetFromApi(v, id),
            c => (c._apiMask & 4) != 0);
    }

    /// <summary>
    /// Stores one last-accepted timestamp per field for an entity. It is reached by id through the
    /// context's ConflictResolver, and the tracking readers compare and update it.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [Friflo.Engine.ECS.ComponentKey("TimeComponent.ChangeComponent")]
    public struct ChangeComponent : Friflo.Engine.ECS.IComponent
    {
        public uint GameHourLastChanged;
        public uint GameDaysPassedLastChanged;
        public uint TimeScaleLastChanged;
    }
}
