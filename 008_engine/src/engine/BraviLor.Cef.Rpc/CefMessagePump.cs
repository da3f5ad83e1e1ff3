using Microsoft.Extensions.Logging;

namespace BraviLor.Cef.Rpc;

/// <summary>
/// <para>Drains the game-thread queue on the game thread.</para>
/// </summary>
/// <remarks>
/// <para>
/// One throwing action never starves the ones behind it, and only the actions already queued are run, so work
/// added meanwhile waits for the next frame.
/// </para>
/// </remarks>
internal sealed class CefMessagePump
{
    private readonly GameThreadQueue _queue;
    private readonly ILogger<CefMessagePump> _logger;

    public CefMessagePump(GameThreadQueue queue, ILogger<CefMessagePump> logger)
    {
        _queue = queue;
        _logger = logger;
    }

    /// <summary>
    /// <para>Runs everything queued when the pump starts. Called on the game thread.</para>
    /// </summary>
    public void Pump()
    {
        // Bound to the queue as it stands now, so a message that enqueues more does not
        // keep this call alive indefinitely and the rest run on the next frame.
        int count = _queue.Count;
        while (count-- > 0 && _queue.TryTake(out Action? action))
        {
            try
            {
                action();
            }
            catch (Exception ex)
            {
#pragma warning disable CA1848
                _logger.LogError(ex, "A page message handler threw. The remaining messages still run.");
#pragma warning restore CA1848
            }
        }
    }
}
