// Stand-in for BraviLor.Api.RDebug: reports a state the framework's own code should never reach.
namespace BraviLor.Api;

public static class RDebug
{
    public static void InternalInvalidState(string message) => throw new InvalidOperationException($"Internal invalid state: {message}");
}
