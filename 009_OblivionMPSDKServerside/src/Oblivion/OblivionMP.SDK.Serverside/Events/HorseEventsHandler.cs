using OblivionMP.SDK.Common.Events;
using OblivionMP.SDK.Serverside.World;
using BraviLor.SDK.Attributes;
using BraviLor.SDK.Events;
using BraviLor.SDK.Services;

namespace OblivionMP.SDK.Serverside.Events;

/// Horse mounts and dismounts, judged and carried out by HorseRides.
[Service]
[Events]
internal sealed partial class HorseEventsHandler : IService
{
    private readonly HorseRides _horseRides;

    public HorseEventsHandler(HorseRides horseRides)
    {
        _horseRides = horseRides;
        _switch = new ServiceSwitch();
    }

    /// Refuses a mount that HorseRides rules out.
    [EventHandler(Stage.Validate)]
    public void OnHorseMountRequestedValidate(in HorseMountRequestedEvent ev, EventContext ctx)
    {
        if (!_horseRides.CanMount(ev.Horse, ev.Rider, ctx.Origin))
        {
            ctx.Cancel(HorseMountReject.Occupied);
        }
    }

    /// Carries out a mount that passed validation.
    [EventHandler(Stage.Apply)]
    public void OnHorseMountRequested(in HorseMountRequestedEvent ev, EventContext ctx)
    {
        _horseRides.Mount(ev.Horse, ev.Rider, ctx.Origin);
    }

    /// Dismounts by the horse, not by the rider.
    [EventHandler(Stage.Apply)]
    public void OnHorseDismounted(in HorseDismountedEvent ev, EventContext ctx)
    {
        _horseRides.Dismount(ev.Horse, ctx.Origin);
    }
}
