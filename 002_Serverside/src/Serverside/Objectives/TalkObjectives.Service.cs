using System.ComponentModel;
using System.Runtime.CompilerServices;

using BraviLor.SDK.Services;

namespace OblivionMp.Quests.Serverside.Objectives;

// Written by hand in the generator's place, in the shape of DialogueProjection: the service's switch, tick and registration.
internal sealed partial class TalkObjectives
{
  private readonly ServiceSwitch _switch = new();

  ServiceSwitch IService.Switch => _switch;

  void IService.Switched(bool enabled)
  {
  }

  void IUpdatingService.Update(in UpdateTime time)
  {
    if (!_switch.On)
      return;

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

      ServiceRegistry.Register<TalkObjectives>(100, null, null);
    }
  }
}
