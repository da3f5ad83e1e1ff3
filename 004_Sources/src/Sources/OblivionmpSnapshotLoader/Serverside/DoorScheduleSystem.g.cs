using System.ComponentModel;
using System.Runtime.CompilerServices;
using BraviLor.SDK.Services;

namespace OblivionMp.SnapshotLoader.Serverside;

partial class DoorScheduleSystem : IStartedService
{
    private readonly ServiceSwitch _switch = new();
    private bool _started;

    public bool Enabled => _switch.On;

    ServiceSwitch IService.Switch => _switch;

    void IService.Switched(bool enabled)
    {
    }

    private UpdateTime Time { get; set; }

    void IStartedService.Start()
    {
        if (_started)
            return;

        _started = true;
        Start();
    }

    void IUpdatingService.Update(in UpdateTime time)
    {
        if (!Enabled)
            return;

        Time = time;
        Update();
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
            ServiceRegistry.Register<DoorScheduleSystem>(0, null, null);
        }
    }
}
