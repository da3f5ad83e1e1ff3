using System.Runtime.CompilerServices;
using System.Text;
using BraviLor.Cef;
using BraviLor.Cef.Messaging;
using BraviLor.Cef.Rpc;
using BraviLor.SDK.Attributes;
using BraviLor.SDK.Mods;
using BraviLor.SDK.Services;
using Microsoft.Extensions.Logging;

namespace OblivionMp.Ui.Example;

/// <summary>
/// The example's entry. While the client starts it serves its page under bravilor://example/ and registers its page
/// message handler, <see cref="EchoHandler"/>; <see cref="ExamplePage"/> shows the page once the game is up.
/// </summary>
[ModEntry]
internal sealed class Mod(CefConfiguration cef, CefRpcHandlerRegistry handlers) : IModEntry
{
    public string ModDirectory { get; private set; } = string.Empty;

    void IModEntry.SetModDirectory(string directory) => ModDirectory = directory;

    void IModEntry.Init()
    {
        cef.RegisterFolder("example", Path.Combine(ModDirectory, "page"));
        handlers.Register(new EchoHandler());
    }

    internal static class Registration
    {
        [ModuleInitializer]
        public static void Register() => ModEntryRegistry.Declare<Mod>();
    }
}

/// <summary>Answers the page's "example.echo" with "example.echoed" and the same text.</summary>
internal sealed class EchoHandler : ICefRpcHandler
{
    public void BindRpc(PageMessaging messaging, PageMessageCallbackRegistry callbacks, ILogger logger) =>
        callbacks.Register("example.echo", (page, requestId, kind, payload) =>
        {
            string text = Encoding.UTF8.GetString(payload);
            logger.LogInformation("{Page} says '{Text}'", page, text);
            messaging.Reply(page, requestId, "example.echoed", text);
        });
}

/// <summary>Shows the example's page in a viewport once the game is up (services start at its Unreal initialization).</summary>
[Service]
internal sealed class ExamplePage(CefHost cef) : IService, IStartedService
{
    private readonly ServiceSwitch _switch = new();

    ServiceSwitch IService.Switch => _switch;

    void IService.Switched(bool enabled)
    {
    }

    void IStartedService.Start()
    {
        ViewportHandle viewport = cef.CreateViewport(0);
        cef.Assign(viewport, cef.CreateBrowser("bravilor://example/index.html").Handle);
        cef.SetVisible(viewport, true);
    }

    internal static class Registration
    {
        [ModuleInitializer]
        public static void Register() => ServiceRegistry.Hold<ExamplePage>();
    }
}
