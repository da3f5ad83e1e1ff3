/*
 * For each entity with an interpolation buffer and a component T, produces the value to show in
 * interpComp.Current. Owned entities, or all entities when interpolation is disabled, get the
 * incoming value as is. Otherwise pending updates are stamped with a local clock and appended as
 * snapshots. A large jump between the last two snapshots snaps the value at once. Old snapshots
 * are pruned, and the result is blended between the two snapshots around a render time set a fixed
 * delay behind the clock.
 */
using System;
using Friflo.Engine.ECS;
using Friflo.Engine.ECS.Systems;
using Microsoft.Extensions.Logging;
using OblivionMpCSharpMod.ECS.Components;
using OblivionMpCSharpMod.Interpolation;
using OblivionMpCSharpMod.Logging;
using BraviLor.Api.Multiplayer.ECS.Components;
using BraviLor.Relay.Client.State;
using BraviLor.Native.LowLevel;

namespace OblivionMpCSharpMod.ECS.Systems;

/// <summary>
/// ECS system that interpolates between authoritative network snapshots each frame.
///
/// For owned entities, passes through directly (no interpolation).
/// For remote entities, interpolates between snapshots with a configurable render delay.
/// </summary>
internal class InterpolationSystem<T>
    (InterpolationSettings settings, ClientOwnershipManager ownership, IValueInterpolation<T> valueInterp)
    : QuerySystem<MetadataComponent, LocalInterpolationComponent<T>, T>
    where T : unmanaged, IComponent
{
    /// <summary>
    /// Sum of Tick.deltaTime over all updates; both the snapshot stamps and the render time use
    /// this clock.
    /// </summary>
    double _nowSeconds;

    ulong _frameCount;

    protected override void OnUpdate()
    {
        _nowSeconds += Tick.deltaTime;

        // Logs on frame 0 and then every 1000th frame.
        if (_frameCount % 1000 == 0)
            Logging.Logging.LogDebug($"[INTERP] delta={(int)(Tick.deltaTime * 1000)} ms frame={_frameCount}");

        _frameCount++;

        Query.ForEachEntity((ref metaComp, ref interpComp, ref inComp, entity) =>
        {
            ref var interp = ref interpComp.Interpolation;

            // Local player: pass through directly, no delay
            if (ownership.OwnsEntity(metaComp.NetId) || !settings.InterpolationEnabled)
            {
                // This path never drains pending data, so nothing from it enters the snapshot
                // history.
                interpComp.Current = inComp;
                return;
            }

            ConsumePendingData(ref interpComp);

            // With no snapshots yet, Current keeps whatever it held before.
            if (interp.SnapshotCount == 0)
                return;

            if (DetectTeleport(entity, in inComp, ref interpComp))
                return;

            // With the clock at 10.0 s and a delay of 0.1 s, the render time is 9.9 s.
            double renderTime = _nowSeconds - settings.InterpolationDelaySeconds;

            PruneSnapshots(ref interpComp, renderTime);

            // After pruning, a single snapshot is simply held, since there is nothing to blend
            // with.
            if (interp.SnapshotCount == 1)
            {
                InterpolationSnapshot<T> snap = interp.GetSnapshot(0);
                interpComp.Current = snap.Value;
                return;
            }

            // If no pair brackets the render time, the first two snapshots are used.
            var fromIndex = 0;
            var toIndex = 1;
            for (int i = 0; i < interp.SnapshotCount - 1; i++)
            {
                if (interp.GetSnapshot(i).Timestamp <= renderTime && interp.GetSnapshot(i + 1).Timestamp >= renderTime)
                {
                    fromIndex = i;
                    toIndex = i + 1;
                    break;
                }
            }

            var fromSnap = interp.GetSnapshot(fromIndex);
            var toSnap = interp.GetSnapshot(toIndex);

            // At or past the later snapshot the newest value is shown; values are never
            // extrapolated.
            if (renderTime >= toSnap.Timestamp)
            {
                InterpolationSnapshot<T> newest = interp.NewestSnapshot();
                interpComp.Current = newest.Value;
                return;
            }

            double segmentLength = toSnap.Timestamp - fromSnap.Timestamp;
            // With from at 9.8 s, to at 10.0 s and render time 9.9 s, t is 0.5. Segments shorter
            // than 0.0001 s use t = 0 to avoid dividing by a near-zero length.
            double t = segmentLength > 0.0001 ? (renderTime - fromSnap.Timestamp) / segmentLength : 0;
            t = Math.Clamp(t, 0, 1);

            T result = fromSnap.Value;
            valueInterp.Interpolate(ref result, toSnap.Value, t);
            interpComp.Current = result;
        });
    }

    /// <summary>
    /// Drains all pending data from the interpolation buffer into the snapshot history.
    /// </summary>
    void ConsumePendingData(ref LocalInterpolationComponent<T> interpComp)
    {
        ref var interp = ref interpComp.Interpolation;

        if (interp.PendingCount <= 0)
            return;

        for (int i = 0; i < interp.PendingCount; i++)
        {
            var data = interp.GetPending(i);
            // All pending entries arrive in the same frame, so each is offset by 1 ms to keep
            // stamps increasing: three entries at 5.0 s get 5.000, 5.001 and 5.002.
            var timestamp = _nowSeconds + (i * 0.001);
            interp.PushSnapshot(timestamp, in data);
        }
        // Clearing after the copy stops the same entries from being pushed again next frame.
        interp.ClearPending();
    }

    /// <summary>
    /// Detects large jumps between consecutive snapshots (e.g. cell transitions)
    /// and snaps current state to the newest snapshot immediately.
    /// </summary>
    /// <returns><c>true</c> when a snap occurred.</returns>
    bool DetectTeleport(Entity entity, in T comp, ref LocalInterpolationComponent<T> interpComp)
    {
        ref var interp = ref interpComp.Interpolation;

        if (interp.SnapshotCount < 2)
            return false;

        var last = interp.GetSnapshot(interp.SnapshotCount - 2);
        var newest = interp.NewestSnapshot();

        // Only the last two snapshots are compared; a jump exactly at the threshold is not a
        // teleport.
        var jump = valueInterp.GetDistance(last.Value, newest.Value);
        if (jump <= settings.TeleportDistanceThreshold)
            return false;

        Logging.Logging.LogInformation("[INTERP] Teleport detected for entity={Entity} dist={Distance:F1}, snapping.",
            entity, jump);
        interpComp.Current = newest.Value;
        // The history is reset to the newest snapshot alone, so the value holds there until more
        // snapshots arrive.
        interp.ClearSnapshot();
        interp.PushSnapshot(newest.Timestamp, in newest.Value);
        return true;
    }

    /// <summary>
    /// Removes snapshots older than <paramref name="renderTime"/>, keeping at least 2
    /// (the oldest still relevant + one more for continuity).
    /// </summary>
    static void PruneSnapshots(ref LocalInterpolationComponent<T> interpComp, double renderTime)
    {
        ref var interp = ref interpComp.Interpolation;

        // Pops the oldest snapshot while the next one is already at or before render time. With
        // stamps 1, 2, 3, 4 and render time 2.5, only 1 is removed, leaving 2 before the render
        // time and 3 after it.
        while (interp.SnapshotCount > 2 && interp.GetSnapshot(1).Timestamp <= renderTime)
            interp.PopFrontSnapshot();
    }
}
