using System.ComponentModel;
using System.Runtime.CompilerServices;
using BraviLor.SDK.Services;

namespace OblivionMP.SDK.Serverside.World;

partial class Presences : IService
{
    private readonly ServiceSwitch _switch = new();

    #region IService Implementation

    public bool Enabled => _switch.On;

    ServiceSwitch IService.Switch => _switch;

    void IService.Switched(bool enabled) { }

    #endregion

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
            ServiceRegistry.Hold<Presences>();
        }
    }
}
