// Stand-in for Xilium.CefGlue.CefRuntime and its settings: loading CEF only records where it was loaded from; the scheme
// handler factories it registers are what the stand-in frames ask for content.
namespace Xilium.CefGlue;

public static class CefRuntime
{
    private static readonly Dictionary<string, CefSchemeHandlerFactory> Factories = new(StringComparer.OrdinalIgnoreCase);

    /// <summary>The directory CEF was loaded from, or null.</summary>
    public static string? LoadedFrom { get; private set; }

    public static bool IsInitialized { get; private set; }

    public static bool MultiThreadedMessageLoop { get; private set; }

    public static void Load(string path) => LoadedFrom = path;

    public static bool Initialize(CefMainArgs args, CefSettings settings, CefApp? application, IntPtr windowsSandboxInfo)
    {
        MultiThreadedMessageLoop = settings.MultiThreadedMessageLoop;
        return IsInitialized = true;
    }

    public static bool RegisterSchemeHandlerFactory(string schemeName, string? domainName, CefSchemeHandlerFactory factory)
    {
        lock (Factories)
            Factories[schemeName] = factory;
        return true;
    }

    internal static CefSchemeHandlerFactory? FactoryFor(string schemeName)
    {
        lock (Factories)
            return Factories.GetValueOrDefault(schemeName);
    }
}

public sealed class CefMainArgs(string[] args)
{
    public string[] Args { get; } = args;
}

public sealed class CefSettings
{
    public bool MultiThreadedMessageLoop { get; set; }

    public bool WindowlessRenderingEnabled { get; set; }
}

public abstract class CefApp;

public enum CefProcessId
{
    Browser,
    Renderer,
}
