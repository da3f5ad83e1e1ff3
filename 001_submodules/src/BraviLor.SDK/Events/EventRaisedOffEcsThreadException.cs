namespace BraviLor.SDK.Events;

/// <summary>
/// Thrown when a networked event is raised on a thread other than the ECS thread.
/// </summary>
public sealed class EventRaisedOffEcsThreadException : InvalidOperationException
{
    internal EventRaisedOffEcsThreadException(Type networkEvent) : base(
        $"{networkEvent.Name} was raised on thread {CurrentThread()}, which is not the ECS thread. " +
        "Schedule the raise onto the ECS thread first.")
    {
    }

    private static string CurrentThread()
    {
        Thread current = Thread.CurrentThread;
        string name = current.Name;
        return string.IsNullOrEmpty(name) ? $"#{current.ManagedThreadId}" : $"'{name}'";
    }
}
