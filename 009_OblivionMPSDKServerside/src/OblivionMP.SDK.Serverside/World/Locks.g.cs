using System.ComponentModel;
using System.Runtime.CompilerServices;
using BraviLor.SDK.Services;

namespace OblivionMP.SDK.Serverside.World;

partial class Locks : IService, IStartedService, IDisposable
{
    private readonly ServiceSwitch _switch = new();
    private bool _started;

    public bool Enabled => _switch.On;

    ServiceSwitch IService.Switch => _switch;

    void IService.Switched(bool enabled)
    {
    }

    void IStartedService.Start()
    {
        if (_started)
            return;

        _started = true;
        Start();
    }

    void IDisposable.Dispose() => Stop();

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
            ServiceRegistry.Hold<Locks>();
        }
    }
}
