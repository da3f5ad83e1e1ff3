// Stand-in for BraviLor.Native.Logging.NativeLogLevel: how much a native container logs about itself.
namespace BraviLor.Native.Logging;

public enum NativeLogLevel
{
    None = 0,
    Off = 0,
    OFF = 0,
    Trace,
    Info
}
