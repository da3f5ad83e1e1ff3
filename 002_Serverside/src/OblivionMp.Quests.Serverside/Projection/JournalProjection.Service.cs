/*
 * Gives JournalProjection a switch whose changes call OnEnabled or OnDisabled, a start that
 * enables it once, a tick that runs Update, and a module initializer that declares it as ticked at
 * order 100.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using BraviLor.SDK.Services;

namespace OblivionMp.Quests.Serverside.Projection;

// Written by hand in the generator's place, in the shape of DialogueProjection: the service's switch, start, tick and
// registration.
internal sealed partial class JournalProjection : IStartedService
{
    private readonly ServiceSwitch _switch = new();

    private bool _started;

    ServiceSwitch IService.Switch => _switch;

    void IService.Switched(bool enabled)
    {
        if (enabled)
        {
            OnEnabled();
            return;
        }

        OnDisabled();
    }

    void IUpdatingService.Update(in UpdateTime time)
    {
        // The switch is checked here too, so a direct call through the interface also does nothing
        // while the service is off.
        if (!_switch.On)
            return;

        Update();
    }

    void IStartedService.Start()
    {
        // Start runs only once, and calls OnEnabled only if the switch is still on.
        if (_started)
            return;

        _started = true;

        if (_switch.On)
            OnEnabled();
    }

    /// <summary>
    /// Update is a partial method, so if no declaration implements it, the call in the tick
    /// compiles away.
    /// </summary>
    partial void Update();

    [EditorBrowsable(EditorBrowsableState.Never)]
    internal static class Registration
    {
        private static bool _registered;

        [ModuleInitializer]
        public static void Register()
        {
            if (_registered)
                return;

            _registered = true;

            ServiceRegistry.Register<JournalProjection>(100, null, null);
        }
    }
}
