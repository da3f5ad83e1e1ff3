/*
 * Keeps a process-wide list of declared services and, once they start, the ticked ones sorted for
 * updating. The shared lists are touched only under Gate, while creating and ticking services run
 * outside it on snapshots. Each type is declared once, created through the container as a
 * singleton on the first StartAll after its declaration, and started there if it is an
 * IStartedService.
 */
using BraviLor.Api.DI;

namespace BraviLor.SDK.Services;

/// <summary>
/// Services that mods' module initializers declare. <see cref="StartAll"/> creates each through the container and
/// starts it; <see cref="UpdateAll"/> then ticks the updating ones by their order.
/// </summary>
public static class ServiceRegistry
{
    private static readonly object Gate = new();
    private static readonly List<Entry> Declared = new();
    private static readonly List<(Entry Entry, IUpdatingService Service)> Updating = new();

    /// <summary>Declares a service that is created and started but not ticked.</summary>
    public static void Hold<T>() where T : class, IService => Add<T>(0, null, null, ticked: false);

    /// <summary>Declares a service ticked by ascending <paramref name="order"/>, after / before another service type.</summary>
    public static void Register<T>(int order, Type? after, Type? before) where T : class, IUpdatingService =>
        Add<T>(order, after, before, ticked: true);

    /// <summary>Creates and starts every declared service not started yet; returns how many were started.</summary>
    public static int StartAll(IDependencyContainer container)
    {
        Entry[] pending;
        lock (Gate)
        {
            // Entries are claimed and marked started inside the lock, so no later or concurrent
            // StartAll creates the same service again.
            pending = Declared.Where(entry => !entry.Started).ToArray();
            foreach (Entry entry in pending)
                entry.Started = true;
        }

        foreach (Entry entry in pending)
        {
            IService service = entry.Create(container);
            if (service is IStartedService started)
                started.Start();
            if (entry.Ticked)
            {
                lock (Gate)
                {
                    Updating.Add((entry, (IUpdatingService)service));
                    // The whole list is sorted again after each addition, so the tick order holds
                    // whatever order services were started in.
                    Order(Updating);
                }
            }
        }

        return pending.Length;
    }

    /// <summary>Ticks the started updating services that are switched on.</summary>
    public static void UpdateAll(in UpdateTime time)
    {
        IUpdatingService[] services;
        lock (Gate)
            services = Updating.Select(updating => updating.Service).ToArray();

        foreach (IUpdatingService service in services)
        {
            if (service.Switch.On)
                service.Update(time);
        }
    }

    private static void Add<T>(int order, Type? after, Type? before, bool ticked) where T : class, IService
    {
        lock (Gate)
        {
            // A repeated declaration is ignored, so the first call's order and neighbours stand.
            if (Declared.Any(entry => entry.Type == typeof(T)))
                return;

            // Declared.Count becomes the entry's Index, which breaks ties between equal orders by
            // declaration order.
            Declared.Add(new Entry(typeof(T), order, after, before, ticked, Declared.Count, container =>
            {
                container.RegisterSingleton<T>();
                return container.Resolve<T>();
            }));
        }
    }

    private static void Order(List<(Entry Entry, IUpdatingService Service)> updating)
    {
        updating.Sort((a, b) => a.Entry.Order != b.Entry.Order
            ? a.Entry.Order.CompareTo(b.Entry.Order)
            : a.Entry.Index.CompareTo(b.Entry.Index));

        // Each entry with After or Before is then moved next to that type; After wins when both
        // are set, and an entry already on the right side stays put. Example: A (order 0) and B
        // (order 10, Before A) sort to A, B. B sits at 1, which is not before A at 0, so B is
        // removed and inserted at A's index 0, giving B, A.
        foreach (var item in updating.ToArray())
        {
            int target = updating.FindIndex(other => other.Entry.Type == (item.Entry.After ?? item.Entry.Before));
            int index = updating.IndexOf(item);
            if (target < 0 || (item.Entry.After != null ? index > target : index < target))
                continue;

            updating.RemoveAt(index);
            target = updating.FindIndex(other => other.Entry.Type == (item.Entry.After ?? item.Entry.Before));
            updating.Insert(item.Entry.After != null ? target + 1 : target, item);
        }
    }

    private sealed class Entry(
        Type type, int order, Type? after, Type? before, bool ticked, int index, Func<IDependencyContainer, IService> create)
    {
        public Type Type { get; } = type;
        public int Order { get; } = order;
        public Type? After { get; } = after;
        public Type? Before { get; } = before;
        public bool Ticked { get; } = ticked;
        public int Index { get; } = index;
        public Func<IDependencyContainer, IService> Create { get; } = create;
        public bool Started { get; set; }
    }
}
