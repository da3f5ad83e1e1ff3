#nullable enable
namespace OblivionMP.SDK.Serverside.Generated;

internal sealed class ScriptButtonChosenEventHandlers : global::BraviLor.SDK.Events.INetworkedEventHandlers<global::OblivionMP.SDK.Common.Events.ScriptButtonChosenEvent>
{
    private global::OblivionMP.SDK.Serverside.Events.ScriptEventsHandler _scriptEventsHandler;

    public ScriptButtonChosenEventHandlers(global::OblivionMP.SDK.Serverside.Events.ScriptEventsHandler scriptEventsHandler)
    {
        _scriptEventsHandler = scriptEventsHandler;
        After = global::System.Array.Empty<global::System.String>();
    }

    public global::System.String Mod => "OblivionMP.SDK.Serverside";

    public global::System.Collections.Generic.IReadOnlyList<global::System.String> After { get; }

    public void Run(global::BraviLor.SDK.Attributes.Stage stage, ref global::OblivionMP.SDK.Common.Events.ScriptButtonChosenEvent networkEvent, global::BraviLor.SDK.Events.EventContext context)
    {
        switch (stage)
        {
            case global::BraviLor.SDK.Attributes.Stage.Validate:
                _scriptEventsHandler.OnScriptButtonChosenValidate(in networkEvent, context);
                return;
            case global::BraviLor.SDK.Attributes.Stage.Apply:
                _scriptEventsHandler.OnScriptButtonChosen(in networkEvent, context);
                return;
        }
    }
}
