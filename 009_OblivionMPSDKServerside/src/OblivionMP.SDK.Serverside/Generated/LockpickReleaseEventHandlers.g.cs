#nullable enable
namespace OblivionMP.SDK.Serverside.Generated;

internal sealed class LockpickReleaseEventHandlers : global::BraviLor.SDK.Events.INetworkedEventHandlers<global::OblivionMP.SDK.Common.Events.LockpickReleaseEvent>
{
    private global::OblivionMP.SDK.Serverside.Events.LockEventsHandler _lockEventsHandler;

    public LockpickReleaseEventHandlers(global::OblivionMP.SDK.Serverside.Events.LockEventsHandler lockEventsHandler)
    {
        _lockEventsHandler = lockEventsHandler;
        After = global::System.Array.Empty<global::System.String>();
    }

    public global::System.String Mod => "OblivionMP.SDK.Serverside";

    public global::System.Collections.Generic.IReadOnlyList<global::System.String> After { get; }

    public void Run(global::BraviLor.SDK.Attributes.Stage stage, ref global::OblivionMP.SDK.Common.Events.LockpickReleaseEvent networkEvent, global::BraviLor.SDK.Events.EventContext context)
    {
        if (stage == global::BraviLor.SDK.Attributes.Stage.Apply)
        {
            _lockEventsHandler.OnLockpickRelease(in networkEvent, context);
            return;
        }
    }
}
