/*
 * Adds throwing by-key reads over the component's five dictionaries: each getter asks TryGetValue
 * and returns the stored value, or throws KeyNotFoundException naming the missing key, so callers
 * that cannot be sure a key exists should test first.
 */
using System.Numerics;
using BraviLor.Native.Container;

namespace BraviLor.Relay.Common.Oblivion.ECS.Components;

// The by-key getters of the dictionaries (the generated accessors 006's AppearanceAccessors call).
public partial struct AppearanceComponent
{
    public float GetFaceMorph(in NativeString256 key) =>
        _faceMorph.TryGetValue(in key, out float value) ? value : throw new KeyNotFoundException($"No face morph {key}.");

    public float GetSkinParam(in NativeString256 key) =>
        _skinParam.TryGetValue(in key, out float value) ? value : throw new KeyNotFoundException($"No skin parameter {key}.");

    public Vector4 GetSkinColor(in NativeString256 key) =>
        _skinColor.TryGetValue(in key, out Vector4 value) ? value : throw new KeyNotFoundException($"No skin color {key}.");

    public float GetBoneScaling(in NativeString256 key) =>
        _boneScaling.TryGetValue(in key, out float value) ? value : throw new KeyNotFoundException($"No bone scaling {key}.");

    /// <summary>
    /// The stored value is itself a NativeString256, returned as is.
    /// </summary>
    public NativeString256 GetFaceMatOverride(in NativeString256 key) =>
        _faceMatOverride.TryGetValue(in key, out NativeString256 value) ? value : throw new KeyNotFoundException($"No face material override {key}.");
}
