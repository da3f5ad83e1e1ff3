#nullable enable
namespace OblivionMP.SDK.Serverside.Generated;

internal sealed class WeatherChangeEventHandlers : global::BraviLor.SDK.Events.INetworkedEventHandlers<global::OblivionMP.SDK.Common.Events.WeatherChangeEvent>
{
    private global::OblivionMP.SDK.Serverside.Events.AreaEventsHandler _areaEventsHandler;

    public WeatherChangeEventHandlers(global::OblivionMP.SDK.Serverside.Events.AreaEventsHandler areaEventsHandler)
    {
        _areaEventsHandler = areaEventsHandler;
        After = global::System.Array.Empty<global::System.String>();
    }

    public global::System.String Mod => "OblivionMP.SDK.Serverside";

    public global::System.Collections.Generic.IReadOnlyList<global::System.String> After { get; }

    public void Run(global::BraviLor.SDK.Attributes.Stage stage, ref global::OblivionMP.SDK.Common.Events.WeatherChangeEvent networkEvent, global::BraviLor.SDK.Events.EventContext context)
    {
        if (stage == global::BraviLor.SDK.Attributes.Stage.Apply)
        {
            _areaEventsHandler.OnWeatherChange(in networkEvent);
            return;
        }
    }
}
