/*
 * Sets a default level-scaling policy when a world is created. Once started, the service
 * subscribes to world creation. On each event it keeps any policy other than Unset, and otherwise
 * calls SetToMidLevel, which sets a 0.5 blend and the blended policy, then logs the choice.
 * Registration hands the type to the service registry when the module loads.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

using Microsoft.Extensions.Logging;

using OblivionMP.SDK.Common.Archetypes;
using OblivionMP.SDK.Common.Archetypes.Mixins;

using BraviLor.Relay.Common.Oblivion.ECS.Values;
using BraviLor.SDK.Attributes;
using BraviLor.SDK.Archetypes.Core;
using BraviLor.SDK.Entities;
using BraviLor.SDK.Server.Entities;
using BraviLor.SDK.Server.Events;
using BraviLor.SDK.Services;

namespace OblivionMP.SDK.Serverside;

/// <summary>
/// Pins the session scaling default on world creation - the middle of the least and most advanced main
/// characters - unless a mod already picked a policy.
/// </summary>
[Service]
internal sealed class SessionScalingDefault(
    SessionScaling scaling,
    IEntities entities,
    IServerEvents events,
    ILogger logger
) : IService, IStartedService, IDisposable
{
    public bool Enabled => _switch.On;

    ServiceSwitch IService.Switch => _switch;

    void IService.Switched(bool enabled)
    {
    }

    void IStartedService.Start()
    {
        // Without this guard a second Start would add the handler twice, and each world creation
        // would run OnWorldCreated twice.
        if (_started)
            return;

        _started = true;
        Start();
    }

    private void Start()
    {
        events.OnWorldCreated += OnWorldCreated;
    }

    void IDisposable.Dispose() => Stop();

    private void Stop()
    {
        events.OnWorldCreated -= OnWorldCreated;
    }

    private void OnWorldCreated(BraviLor.SDK.Archetypes.Core.World world)
    {
        // Reads the policy from the entities' World rather than from the world argument.
        if (entities.World.Policy != ScalingPolicy.Unset)
            return;

        scaling.SetToMidLevel();
        logger.LogInformation("Session scaling set to the mid level by default, no mod picked a policy");
    }

    private readonly ServiceSwitch _switch = new();
    private bool _started;

    [EditorBrowsable(EditorBrowsableState.Never)]
    internal static class Registration
    {
        private static bool _registered;

        /// <summary>
        /// Runs when the module loads; the flag lets only the first call reach Hold.
        /// </summary>
        [ModuleInitializer]
        public static void Register()
        {
            if (_registered)
                return;

            _registered = true;
            ServiceRegistry.Hold<SessionScalingDefault>();
        }
    }
}
