/*
 * Holds a networked weather form id and transition ratio, and tracks which of the two changed
 * using two byte bitmasks: value 1 for the form id and value 2 for the ratio. The property setters
 * store a value only when it really changes. On a change they set the dirty bit, and they also set
 * the API bit when ComponentWriteContext.Current asks for it. WriteDelta sends the dirty mask and
 * then only the flagged fields, and ReadDelta reads them back in the same order. The tracking
 * reads compare the context's LastObservedTime against per-field stamps in the nested
 * ChangeComponent, and skip stale values while still consuming their bytes.
 */
#pragma warning disable 649, 1591
using System;
using System.Runtime.CompilerServices;
using Friflo.Engine.ECS;
using LiteNetLib.Utils;
using System.ComponentModel;
using BraviLor.Api.Attributes;
using BraviLor.Api.Multiplayer;
using BraviLor.Api.Mapping.Data;
using BraviLor.Api.Mapping.Tags;
using BraviLor.Api.Multiplayer.ECS.Components;
using BraviLor.Api.Multiplayer.Generators;
using BraviLor.Api.Serialization;

namespace BraviLor.Relay.Common.Oblivion.ECS.Components {

/// <summary>
/// Generated networked component: WeatherComponent
/// </summary>
[EditorBrowsable(EditorBrowsableState.Never)]
[DeriveINetworkedComponent(SerializableMode.NetMerged | SerializableMode.ApiMerged)]
[NativeComponent]
public struct WeatherComponent : INetworkedComponent, IReadyComponent, IComponent, INetSerializable {
    /// <summary>
    /// Bit 1 marks the weather form id and bit 2 marks the transition ratio. Setters and the
    /// SetFromApi methods raise these bits, and so do Deserialize, the delta reads and Assign,
    /// because all of them go through the setters. Only the ClearDirty overloads lower them, so a
    /// caller must clear this mask after WriteDelta or the same fields are sent again.
    /// </summary>
    private byte _dirtyMask;
    /// <summary>
    /// Uses the same bit layout as _dirtyMask but records API writes. MarkChangedFromApi copies the
    /// dirty bits into it, MarkAllChangedFromApi sets it to 3 (both bits), and the Fields accessors
    /// test single bits of it.
    /// </summary>
    private byte _apiMask;
    private FormId _weatherFormId;
    private float _transitionRatio;
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Type GetChangeComponent() => typeof(ChangeComponent);
    private bool IsWeatherFormIdDirty() => (_dirtyMask & 1) != 0;
    private void SetWeatherFormIdDirty() {
        _dirtyMask |= 1;
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= 1;
    }
    public FormId WeatherFormId {
        get => _weatherFormId;
        set {
            // The value is compared with Equals, so assigning an equal form id leaves both masks
            // untouched and adds nothing to the next delta.
            if (!_weatherFormId.Equals(value)) {
                _weatherFormId = value;
                _dirtyMask |= 1;
if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= 1;
            }
        }
    }
    /// <summary>
    /// Unlike the property setter, this sets the API bit no matter what AutoMarkApiOnWrite says. It
    /// also stamps the field's LastChanged time even when the value is equal, so later tracking
    /// reads observed before that time are rejected.
    /// </summary>
    private void WeatherFormId_SetFromApi(FormId value, int id) {
        if (!_weatherFormId.Equals(value)) {
            _weatherFormId = value;
            _dirtyMask |= 1;
            _apiMask |= 1;
        }
        if (ComponentWriteContext.Current.ConflictResolver != null) {
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).WeatherFormIdLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
    }
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void WeatherFormIdNotifyChanged(int id) {
        if (ComponentWriteContext.Current.ConflictResolver != null) {
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).WeatherFormIdLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
    }
    private bool IsTransitionRatioDirty() => (_dirtyMask & 2) != 0;
    private void SetTransitionRatioDirty() {
        _dirtyMask |= 2;
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= 2;
    }
    public float TransitionRatio {
        get => _transitionRatio;
        set {
            // A new value is stored only when exactly one of old and new is zero, or when they
            // differ by more than 0.1. For example, 0.5 to 0.55 is dropped because the gap is
            // 0.05, 0.5 to 0.65 is kept, and 0.05 to 0 is kept because the new value is zero. A
            // dropped write is lost, not held back for later.
            if (_transitionRatio == 0 != (value == 0) || Math.Abs(_transitionRatio - value) > 0.1f) {
                _transitionRatio = value;
                _dirtyMask |= 2;
if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= 2;
            }
        }
    }
    private void TransitionRatio_SetFromApi(float value, int id) {
        // Uses the same zero-crossing and 0.1 threshold as the setter. The timestamp below is
        // written even when the threshold drops the value.
        if (_transitionRatio == 0 != (value == 0) || Math.Abs(_transitionRatio - value) > 0.1f) {
            _transitionRatio = value;
            _dirtyMask |= 2;
            _apiMask |= 2;
        }
        if (ComponentWriteContext.Current.ConflictResolver != null) {
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).TransitionRatioLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
    }
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void TransitionRatioNotifyChanged(int id) {
        if (ComponentWriteContext.Current.ConflictResolver != null) {
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).TransitionRatioLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
    }
    /// <summary>Specialized callbacks for the <see cref="WeatherComponent"/>.</summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public static class Fields {
        /// <summary>
        /// Index 0 must match the bit position 1 &lt;&lt; 0 used by ClearDirty(int) and
        /// ClearApiFlag(int). The four lambdas are, in order, a getter, a plain setter, an API
        /// setter that needs the entity id, and a test of this field's API bit.
        /// </summary>
        public static readonly Field<WeatherComponent, FormId> WeatherFormId = new(0, static c => c.WeatherFormId,
            static (ref WeatherComponent c, FormId v) => c.WeatherFormId = v,
            static (ref WeatherComponent c, FormId v, int id) => c.WeatherFormId_SetFromApi(v, id),
            static c => (c._apiMask & 1) != 0);
        /// <summary>
        /// Index 1 matches bit value 2. The plain setter goes through the 0.1 threshold, so writes
        /// through this accessor can be dropped in the same way as direct property writes.
        /// </summary>
        public static readonly Field<WeatherComponent, float> TransitionRatio = new(1, static c => c.TransitionRatio,
            static (ref WeatherComponent c, float v) => c.TransitionRatio = v,
            static (ref WeatherComponent c, float v, int id) => c.TransitionRatio_SetFromApi(v, id),
            static c => (c._apiMask & 2) != 0);
    }
    /// <summary>
    /// Holds one uint timestamp per field. The conflict resolver fetches it by entity id, and both
    /// the SetFromApi/NotifyChanged methods and the tracking reads use it.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [ComponentKey("WeatherComponent.ChangeComponent")]
    public struct ChangeComponent : IComponent { public uint WeatherFormIdLastChanged; public uint TransitionRatioLastChanged; }
    /// <summary>
    /// Clears the API change flag by setting it to 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining), EditorBrowsable(EditorBrowsableState.Never)]
    public void ClearApiFlag() => _apiMask = 0;
    /// <summary>
    /// Clears the API change flag for a specific field.
    /// </summary>
    /// <param name="field">Bit position of the field.</param>
    [MethodImpl(MethodImplOptions.AggressiveInlining), EditorBrowsable(EditorBrowsableState.Never)]
    public void ClearApiFlag(int @field) => _apiMask &= (byte)~(1 << @field);
    /// <summary>
    /// Returns true if any field was written by the API since the last clear.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public readonly bool ChangedFromApi => _apiMask != 0;
    /// <summary>
    /// Marks the currently dirty fields as changed by the API.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining), EditorBrowsable(EditorBrowsableState.Never)]
    public void MarkChangedFromApi() => _apiMask = _dirtyMask;
    /// <summary>
    /// Marks all fields as changed by the API by setting the bit of every field.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining), EditorBrowsable(EditorBrowsableState.Never)]
    public void MarkAllChangedFromApi() => _apiMask = 3;
    /// <summary>
    /// Serializes all fields into a NetDataWriter.
    /// </summary>
    public void Serialize(NetDataWriter writer) {
// Writes the form id and then the float, with no mask byte. Deserialize and DeserializeTracking
// must read in exactly this order.
_weatherFormId.Serialize(writer);
writer.Put(_transitionRatio);
    }
    /// <summary>
    /// Deserializes all fields from a NetDataReader.
    /// Scalar/value fields are deserialized unconditionally.
    /// </summary>
    public void Deserialize(NetDataReader reader) {
        { var _tmp = new FormId(); _tmp.Deserialize(reader); WeatherFormId = _tmp; };
        { var _tmp = 0f; _tmp = reader.GetFloat(); TransitionRatio = _tmp; };
    }
    /// <summary>
    /// Deserializes all fields from a NetDataReader.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void DeserializeTracking(NetDataReader reader, int id) {
// An incoming value is applied only if LastObservedTime is at least the stored stamp. With no
// resolver the stamp counts as 0. For example, with a stamp of 120, data observed at 100 is read
// and discarded, while data observed at 130 is applied and moves the stamp to 130.
if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).WeatherFormIdLastChanged ?? 0)) {
            { var _tmp = new FormId(); _tmp.Deserialize(reader); WeatherFormId = _tmp; };
            // Raising the stamp after applying makes any later read with an older observed time
            // lose to this one.
            if (ComponentWriteContext.Current.ConflictResolver != null) {
                ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).WeatherFormIdLastChanged = ComponentWriteContext.Current.LastObservedTime;
            }
        } else {
            { var _tmp = new FormId(); _tmp.Deserialize(reader); }
        }
// The ratio still goes through the setter's 0.1 threshold. An accepted value within 0.1 of the
// current one leaves the field unchanged, yet the stamp still advances.
if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).TransitionRatioLastChanged ?? 0)) {
            { var _tmp = 0f; _tmp = reader.GetFloat(); TransitionRatio = _tmp; };
            if (ComponentWriteContext.Current.ConflictResolver != null) {
                ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).TransitionRatioLastChanged = ComponentWriteContext.Current.LastObservedTime;
            }
        } else {
            { var _tmp = 0f; _tmp = reader.GetFloat(); }
        }
    }
    /// <summary>
    /// Writes only the dirty fields to a NetDataWriter.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void WriteDelta(NetDataWriter writer) {
// The mask byte goes first, and each flagged field follows in bit order. For example, a mask of 2
// writes the byte and then only the ratio. ReadDelta and ReadDeltaTracking depend on this layout.
byte dirtyMask = _dirtyMask;
writer.Put(dirtyMask);
if ((_dirtyMask & 1) != 0) {
_weatherFormId.Serialize(writer);
}
if ((_dirtyMask & 2) != 0) {
writer.Put(_transitionRatio);
}
    }
    /// <summary>
    /// Reads and applies only the dirty fields from a NetDataReader.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ReadDelta(NetDataReader reader) {
// Presence is decided by the received mask, not the local one. Applied fields pass through the
// setters, so any real change also sets them dirty locally.
byte dirtyMask = reader.GetByte();
if ((dirtyMask & 1) != 0) {
{ var _tmp = new FormId(); _tmp.Deserialize(reader); WeatherFormId = _tmp; };
}
if ((dirtyMask & 2) != 0) {
{ var _tmp = 0f; _tmp = reader.GetFloat(); TransitionRatio = _tmp; };
}
    }
    /// <summary>
    /// Reads and applies only the dirty fields from a NetDataReader.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ReadDeltaTracking(NetDataReader reader, int id) {
// Two gates work together here: the received mask decides whether a field's bytes are present at
// all, and the timestamp check decides whether those bytes are applied.
byte dirtyMask = reader.GetByte();
if ((dirtyMask & 1) != 0) {
if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).WeatherFormIdLastChanged ?? 0)) {
                { var _tmp = new FormId(); _tmp.Deserialize(reader); WeatherFormId = _tmp; };
                if (ComponentWriteContext.Current.ConflictResolver != null) {
                    ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).WeatherFormIdLastChanged = ComponentWriteContext.Current.LastObservedTime;
                }
            } else {
                { var _tmp = new FormId(); _tmp.Deserialize(reader); }
            }
}
if ((dirtyMask & 2) != 0) {
if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).TransitionRatioLastChanged ?? 0)) {
                { var _tmp = 0f; _tmp = reader.GetFloat(); TransitionRatio = _tmp; };
                if (ComponentWriteContext.Current.ConflictResolver != null) {
                    ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).TransitionRatioLastChanged = ComponentWriteContext.Current.LastObservedTime;
                }
            } else {
                { var _tmp = 0f; _tmp = reader.GetFloat(); }
            }
}
    }
    /// <summary>
    /// Clears the dirty flag by setting it to 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining), EditorBrowsable(EditorBrowsableState.Never)]
    public void ClearDirty() => _dirtyMask = 0;
    /// <summary>
    /// Returns true if any field is dirty.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool IsDirty => _dirtyMask != 0;
    /// <summary>
    /// Clears the dirty flag for a specific field.
    /// </summary>
    /// <param name="field">Bit position of the field.</param>
    [MethodImpl(MethodImplOptions.AggressiveInlining), EditorBrowsable(EditorBrowsableState.Never)]
    public void ClearDirty(int @field) => _dirtyMask &= (byte)~(1 << @field);
    /// <summary>
    /// Copies through the setters, so the equality and 0.1 rules still apply. A source ratio within
    /// 0.1 of the current one is not copied, and only fields that really change become dirty.
    /// </summary>
    internal void Assign(in WeatherComponent value) {
WeatherFormId = value.WeatherFormId;
TransitionRatio = value.TransitionRatio;
    }
}
}
