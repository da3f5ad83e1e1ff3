using BraviLor.Native.Container;
using Friflo.Engine.ECS;
using OblivionMpCSharpMod.Interpolation;

namespace OblivionMpCSharpMod.Interpolation
{
    /// <summary>A value of a component at the local time it was received.</summary>
    internal struct InterpolationSnapshot<T> where T : unmanaged
    {
        public double Timestamp;
        public T Value;
    }

    /// <summary>
    /// The values of a component received for an entity: the pending ones not yet timed, and the snapshots on the
    /// local timeline, oldest first.
    /// </summary>
    internal struct InterpolationBuffer<T> : IDisposable where T : unmanaged
    {
        private NativeList<T> _pending;
        private NativeList<InterpolationSnapshot<T>> _snapshots;

        public readonly int PendingCount => _pending.Count;

        public readonly int SnapshotCount => _snapshots.Count;

        public readonly T GetPending(int index) => _pending[index];

        public void PushPending(in T value)
        {
            _pending.TryCreate();
            _pending.Add(value);
        }

        public readonly void ClearPending() => _pending.Clear();

        public readonly InterpolationSnapshot<T> GetSnapshot(int index) => _snapshots[index];

        public readonly InterpolationSnapshot<T> NewestSnapshot() => _snapshots[_snapshots.Count - 1];

        public void PushSnapshot(double timestamp, in T value)
        {
            _snapshots.TryCreate();
            _snapshots.Add(new InterpolationSnapshot<T> { Timestamp = timestamp, Value = value });
        }

        public readonly void PopFrontSnapshot() => _snapshots.RemoveAt(0);

        public readonly void ClearSnapshot() => _snapshots.Clear();

        public void Dispose()
        {
            _pending.Dispose();
            _snapshots.Dispose();
        }
    }
}

namespace OblivionMpCSharpMod.ECS.Components
{
    /// <summary>
    /// The interpolated value of a networked component of a remote entity, which the game shows, with the values
    /// received for it.
    /// </summary>
    internal struct LocalInterpolationComponent<T> : IComponent, IDisposable where T : unmanaged
    {
        public InterpolationBuffer<T> Interpolation;

        public T Current;

        public void Dispose() => Interpolation.Dispose();
    }
}
