using System.ComponentModel;
using System.Runtime.CompilerServices;
using BraviLor.SDK.Services;

namespace OblivionMP.SDK.Serverside.Events;

partial class HorseEventsHandler
{
    private readonly ServiceSwitch _switch;

    #region Service wiring
    public bool Enabled => _switch.On;
    ServiceSwitch IService.Switch { get => _switch; }
    void IService.Switched(bool enabled) { }
    #endregion

    #region Module Registration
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

            ServiceRegistry.Hold<HorseEventsHandler>();
        }
    }
    #endregion
}
