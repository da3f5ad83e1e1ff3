/*
 * Follows one snippet call until it finishes, holding either a ready result or a task that runs on
 * a pumped synchronization context. Callers poll Step repeatedly, and each call pumps the context
 * once so queued continuations can run. When the task has completed, Complete turns its outcome
 * into a SnippetCallResult that is stored once. IsComplete and Result then read that stored value,
 * so Result throws until a Step has seen the task finish.
 */
using Microsoft.Extensions.Logging;
using BraviLor.Utils.Async;

namespace OblivionMpCSharpMod.SnippetRuntime;

internal sealed class ManagedSnippetExecution
{
    private readonly string _name;
    private readonly PumpedSynchronizationContext? _context;
    private readonly Task? _task;
    private readonly ReturnKind _kind;
    private readonly SnippetType _resultType;
    private readonly ILogger? _logger;
    private SnippetCallResult? _result;

    public static ManagedSnippetExecution Completed(SnippetCallResult result) => new(result);

    /// <summary>
    /// An already-finished execution has no context or task, so Step returns at once and Result is
    /// available immediately.
    /// </summary>
    private ManagedSnippetExecution(SnippetCallResult result)
    {
        _result = result;
        _name = string.Empty;
    }

    internal ManagedSnippetExecution(
        string name,
        PumpedSynchronizationContext context,
        Task task,
        ReturnKind kind,
        SnippetType resultType,
        ILogger? logger)
    {
        _name = name;
        _context = context;
        _task = task;
        _kind = kind;
        _resultType = resultType;
        _logger = logger;
    }

    public bool IsComplete => _result is not null;

    public SnippetCallResult Result => _result ?? throw new InvalidOperationException("snippet execution is not complete yet");

    public void Step()
    {
        if (_result is not null || _context is null || _task is null)
            return;

        // Pumping comes before the completion check so that work queued in this step can finish
        // the task within the same call.
        _context.Pump();
        if (_task.IsCompleted)
            _result = Complete(_task);
    }

    private SnippetCallResult Complete(Task task)
    {
        // Cancellation is tested before faults, so a cancelled task reports as cancelled and not
        // as an exception.
        if (task.IsCanceled)
            return SnippetCallResult.Failure($"snippet '{_name}' was cancelled");

        if (task.IsFaulted)
        {
            var exception = task.Exception?.GetBaseException() ?? new InvalidOperationException("snippet faulted");
            _logger?.LogWarning(exception, "Snippet '{Name}' threw", _name);
            return SnippetCallResult.Failure($"snippet threw: {exception.Message}");
        }

        if (_kind == ReturnKind.AsyncVoid)
            return SnippetCallResult.Success(null);

        // The task is read by reflection because its generic result type is not known statically;
        // Task<int> only supplies the property name.
        var value = task.GetType().GetProperty(nameof(Task<int>.Result))!.GetValue(task);
        return SnippetCallResult.Success(new SnippetArgValue(_resultType, value));
    }
}
