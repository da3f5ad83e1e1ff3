// Stand-in for BraviLor.Native.Logging.NativeLogging: the logger the native library reports through.
using Microsoft.Extensions.Logging;

namespace BraviLor.Native.Logging;

public static class NativeLogging
{
    public static ILogger? Logger { get; set; }
}
