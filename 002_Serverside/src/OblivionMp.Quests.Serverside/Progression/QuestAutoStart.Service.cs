using System.ComponentModel;
using System.Runtime.CompilerServices;
using BraviLor.SDK.Services;

namespace OblivionMp.Quests.Serverside.Progression;

// Written by hand in the generator's place, in the shape of DialogueProjection: the service's switch, start and
// registration. It reacts to signals only, so it is held rather than ticked.
internal sealed partial class QuestAutoStart : IService, IStartedService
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

    void IStartedService.Start()
    {
        if (_started)
            return;

        _started = true;

        if (_switch.On)
            OnEnabled();
    }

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

            ServiceRegistry.Hold<QuestAutoStart>();
        }
    }
}
