/*
 * Serverside mod entry: the host builds it with a dependency container and a logger, then drives
 * it through IModEntry to set its directory and run Init, which registers services and logs
 * startup.
 */
using Microsoft.Extensions.Logging;
using OblivionMP.SDK.Serverside.Items;
using OblivionMP.SDK.Serverside.Spawners;
using OblivionMP.SDK.Serverside.World;
using BraviLor.Api.DI;
using BraviLor.SDK.Attributes;
using BraviLor.SDK.Mods;
using BraviLor.SDK.Server.Entities;

namespace OblivionMP.SDK.Serverside;

[ModEntry]
sealed partial class Mod : IModEntry
{
    private readonly IDependencyContainer _services;
    private readonly ILogger _logger;

    public string ModDirectory { get; private set; }

    public Mod(IDependencyContainer services, ILogger logger)
    {
        _services = services;
        _logger = logger;
        // Empty until SetModDirectory runs, so an early reader gets an empty string, not null.
        ModDirectory = string.Empty;
    }

    private void Init()
    {
        RegisterServices();
        _logger.LogInformation("OblivionMp serverside SDK initialized");
    }

    /// <summary>
    /// Explicit implementations make both members reachable only through IModEntry, not through a
    /// Mod reference.
    /// </summary>
    void IModEntry.SetModDirectory(string directory) => ModDirectory = directory;
    void IModEntry.Init() => Init();
}
