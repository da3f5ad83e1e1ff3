#nullable enable
namespace OblivionMP.SDK.Serverside.Generated;

internal sealed class TimeChangeEventHandlers : global::BraviLor.SDK.Events.INetworkedEventHandlers<global::OblivionMP.SDK.Common.Events.TimeChangeEvent>
{
    private global::OblivionMP.SDK.Serverside.Events.AreaEventsHandler _areaEventsHandler;

    public TimeChangeEventHandlers(global::OblivionMP.SDK.Serverside.Events.AreaEventsHandler areaEventsHandler)
    {
        _areaEventsHandler = areaEventsHandler;
        After = global::System.Array.Empty<global::System.String>();
    }

    public global::System.String Mod => "OblivionMP.SDK.Serverside";

    public global::System.Collections.Generic.IReadOnlyList<global::System.String> After { get; }

    public void Run(global::BraviLor.SDK.Attributes.Stage stage, ref global::OblivionMP.SDK.Common.Events.TimeChangeEvent networkEvent, global::BraviLor.SDK.Events.EventContext context)
    {
        if (stage == global::BraviLor.SDK.Attributes.Stage.Apply)
        {
            _areaEventsHandler.OnTimeChange(in networkEvent);
            return;
        }
    }
}
